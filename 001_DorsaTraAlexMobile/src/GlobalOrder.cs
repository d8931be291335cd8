using System.Collections.Generic;

namespace DorsaTra.AlexMobile
{
	/// <summary>
	/// The order being built across PG_Order, PG_OrderDetails and PG_OrderSummary; reset once the
	/// order is placed and refilled from an old order for a reorder.
	/// </summary>
	public class GlobalOrder
	{
		static GlobalOrder instance;

		public ALCSite site;
		public string comments;
		public string paymentMethodId;
		public string paymentMethodLabel;
		public string poNumber;
		public string requestedDeliveryDate;
		public string shipmentMethodId;
		public string shipmentMethodLabel;
		public string warehouse;

		public static GlobalOrder getInstance()
		{
			return instance ?? (instance = new GlobalOrder());
		}

		public static void resetInstance()
		{
			instance = new GlobalOrder();
		}
	}

	/// <summary>
	/// The cart of the order being built, keyed by item Name.
	/// </summary>
	public class GlobalLineItems
	{
		static GlobalLineItems instance;

		public Dictionary<string, ALCOrderLineItem> savedLineItems = new Dictionary<string, ALCOrderLineItem>();

		public static GlobalLineItems getInstance()
		{
			return instance ?? (instance = new GlobalLineItems());
		}

		public static void resetInstance()
		{
			instance = new GlobalLineItems();
		}
	}
}
