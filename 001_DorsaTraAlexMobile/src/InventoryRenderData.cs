/*
 * Carries untyped inventory data together with a level and site, department and item identifiers.
 */
using System;

namespace DorsaTra.AlexMobile
{
    public class InventoryRenderData
    {
        public object inventoryData { get; set; }
        public int inventoryLevel { get; set; } = 0;
        /// <summary>
        /// The identifiers default to the text "null", not a null reference.
        /// </summary>
        public String siteId { get; set; } = "null";
        public String departmentId { get; set; } = "null";
        public String itemId { get; set; } = "null";

    }
}
