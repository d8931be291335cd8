/*
 * Holds the choices made while placing an order (site, department, PO number, payment and shipment
 * methods, comments, signature, warehouse) together with values filled in after submission.
 * IsValid and GetValidationMessage run the same checks in the same order. A caller can test with
 * IsValid and, on false, show the message for the first failed check. The constructor starts with
 * a non-null site object so the checks go on to its individual fields.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Net.Http.Headers;
using Xamarin.Forms;
using Dalvotra.SalesforceConnect;
using DorsaTra.AlexMobile;
using Newtonsoft.Json;

namespace DorsaTra.AlexMobile
{
	public class ALCOrderSummaryData
	{
		public Dictionary<string, ALCOrderLineItem> OrderedItems {get;set;}
		public ALCSite SiteObject {get;set;}
		public string ReturnSiteId {get;set;}
		public string SelectedDepartmentId {get;set;}
		public string PO_Number {get;set;}
		public string Comments {get;set;}
		public string PaymentMethodLabel {get;set;}
		public string PaymentMethod {get;set;}
		public string ShipmentMethodLabel {get;set;}
		public string ShipmentMethod {get;set;}
		public string Signature {get;set;}
		public ALCWarehouseLocation Warehouse {get;set;}
		public string EndUserDate {get;set;}
		public ALCUserType userType {get;set;}
		public string NewOrderId { get; set; }
		public bool NotificationSuccess { get; set; }
		public bool DidHaveWhoToNotify { get; set; }
		/// <summary>
		/// When true, IsValid and GetValidationMessage require a non-empty PO_Number; when false,
		/// PO_Number is not checked at all.
		/// </summary>
		public bool POisMandatory { get; set; }
		public string PrintName {get;set;}

		/// <summary>
		/// Returns false at the first missing required value. The site is checked first: the
		/// object, then its id, number, account number, name and address. Then the PO number when
		/// it is mandatory, then both payment strings and both shipment strings.
		/// </summary>
		public bool IsValid()
		{
			if (SiteObject == null)
				return false;
			if (string.IsNullOrEmpty (SiteObject.id))
				return false;
			if (string.IsNullOrEmpty (SiteObject.Number))
				return false;
			if (string.IsNullOrEmpty (SiteObject.AccountNumber))
				return false;
			if (string.IsNullOrEmpty (SiteObject.Name))
				return false;
			if (string.IsNullOrEmpty (SiteObject.Address))
				return false;
			if (POisMandatory && string.IsNullOrEmpty (PO_Number))
				return false;
			if (string.IsNullOrEmpty (PaymentMethodLabel))
				return false;
			if (string.IsNullOrEmpty (PaymentMethod))
				return false;
			if (string.IsNullOrEmpty (ShipmentMethodLabel))
				return false;
			if (string.IsNullOrEmpty (ShipmentMethod))
				return false;
			// Depot clerks paying by anything other than the exact string "On account" must put at
			// least one digit in Comments. For example "ref A12" passes, while "none" or null
			// fails.
			if (userType == ALCUserType.DepotClerk_User && PaymentMethod != "On account" && (Comments == null || !Comments.ToCharArray ().Any(Char.IsDigit)) )
				return false;
			return true;
		}

		/// <summary>
		/// Returns the message for the first failing check, mirroring IsValid step by step. The six
		/// site checks share TR-00102 and differ only in the suffix [1] to [6]. If every check
		/// passes it returns "Unknown error."
		/// </summary>
		public string GetValidationMessage()
		{
			if (SiteObject == null)
				return Definitions.Translation ("TR-00102") + " [1]";
			if (string.IsNullOrEmpty (SiteObject.id))
				return Definitions.Translation ("TR-00102") + " [2]";
			if (string.IsNullOrEmpty (SiteObject.Number))
				return Definitions.Translation ("TR-00102") + " [3]";
			if (string.IsNullOrEmpty (SiteObject.AccountNumber))
				return Definitions.Translation ("TR-00102") + " [4]";
			if (string.IsNullOrEmpty (SiteObject.Name))
				return Definitions.Translation ("TR-00102") + " [5]";
			if (string.IsNullOrEmpty (SiteObject.Address))
				return Definitions.Translation ("TR-00102") + " [6]";
			if (POisMandatory && string.IsNullOrEmpty (PO_Number))
				return Definitions.Translation ("TR-00103");
			if (string.IsNullOrEmpty (PaymentMethodLabel))
				return Definitions.Translation ("TR-00104");
			if (string.IsNullOrEmpty (PaymentMethod))
				return Definitions.Translation ("TR-00104");
			if (string.IsNullOrEmpty (ShipmentMethodLabel))
				return Definitions.Translation ("TR-00105");
			if (string.IsNullOrEmpty (ShipmentMethod))
				return Definitions.Translation ("TR-00105");
			// Depot clerk check comes last, as in IsValid; null Comments count as having no
			// digit.
			if (userType == ALCUserType.DepotClerk_User && PaymentMethod != "On account" && (Comments == null || !Comments.ToCharArray ().Any(Char.IsDigit)) )
				return Definitions.Translation ("TR-00304");
			return "Unknown error.";
		}

		public ALCOrderSummaryData ()
		{
			SiteObject = new ALCSite ();
		}
	}
}
