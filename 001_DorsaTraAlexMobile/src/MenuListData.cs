/*
 * Builds the ordered list of side-menu entries for one user type. Each MenuItem pairs a translated
 * title and an icon with the page type to open, optional navigation parameters and an automation
 * id. Entries are appended in display order: home first, then role-specific entries, then shared
 * entries for signed-in users, then the two store-locator entries, and last a log-out or log-in
 * entry. MenuPage and MenuListView read the list by position, so the order of the Add calls is the
 * order and index each entry gets on screen.
 */
using System.Collections.Generic;

namespace DorsaTra.AlexMobile
{
	/// <summary>
	/// Derives from List&lt;MenuItem&gt; so an instance can be iterated, indexed by position and
	/// bound directly as an items source.
	/// </summary>
	public class MenuListData : List<MenuItem>
	{
		/// <summary>
		/// Besides userType, the constructor reads session state: the current user record, the
		/// accessible sites and the log-in status. For signed-in roles that state must be populated
		/// before this runs.
		/// </summary>
		public MenuListData(ALCUserType userType)
		{
			// Home is always added first, so index 0 always exists; MenuPage never highlights
			// index 0 and MenuListView preselects it.
			Add(new MenuItem() { Title = Definitions.Translation( "TR-00053", "default" ), IconSource = "iconHome.png", TargetType = typeof(PG_Home ), AutomationId = "home_menuItem" });
			// Every role except NotLoggedIn gets the scan entry, guests included.
			if(userType != ALCUserType.NotLoggedIn)
			{
				Add(new MenuItem() { Title = Definitions.Translation( "TR-00055", "default" ), IconSource = "iconScan.png", TargetType = typeof(PG_Scan), AutomationId = "scan_menuItem" });
			}

			if(userType == ALCUserType.End_User)
			{
				Add(new MenuItem() { Title = Definitions.Translation( "TR-00022", "default" ), IconSource = "iconUpdate.png", TargetType = typeof(PG_Update), AutomationId = "update_menuItem" });
				// The order entry appears when Can_Order__c is non-null and its string form is
				// anything other than "false".
				if(CurrentSession.Instance().CurrentUser["Can_Order__c"] != null && CurrentSession.Instance().CurrentUser["Can_Order__c"].ToString () != "false")
				{
					Add(new MenuItem() { Title = Definitions.Translation( "TR-00057", "default" ), IconSource = "iconOrder.png", TargetType = typeof(PG_Order), AutomationId = "order_menuItem" });
				}
				Add(new MenuItem() { Title = Definitions.Translation( "TR-00060", "default" ), IconSource = "iconInventory.png", TargetType = typeof(PG_Inventory), AutomationId = "inventory_menuItem" });
			    // Here the value is cast to string and must equal "true" exactly, so a value of
			    // "True" adds the order entry above but no history entry.
			    if(App.Session.CurrentUser["Can_Order__c"] != null && ((string)App.Session.CurrentUser["Can_Order__c"]) == "true")
			    {
			        Add(new MenuItem() { Title = Definitions.Translation( "TR-00106", "default" ), IconSource = "iconOrderHistory.png", TargetType = typeof(PG_OrderHistory), AutomationId = "order_history_menuItem" });
			    }

			}

			// Depot clerks get a sell page, a sales report and inventory instead of update and
			// order, with the same exact-"true" rule for order history.
			if(userType == ALCUserType.DepotClerk_User)
			{
				Add(new MenuItem() { Title = Definitions.Translation( "TR-00142", "default" ), IconSource = "iconOrder.png", TargetType = typeof(PG_Sell), AutomationId = "sell_menuItem" });
				Add(new MenuItem() { Title = Definitions.Translation( "TR-00262", "default" ), IconSource = "iconOrder.png", TargetType = typeof(PG_DepotSalesReport), AutomationId = "depotsalesreport_menuItem" });
				Add(new MenuItem() { Title = Definitions.Translation( "TR-00158", "default" ), IconSource = "iconInventory.png", TargetType = typeof(PG_Inventory), AutomationId = "inventory_menuItem" });
			    if(App.Session.CurrentUser["Can_Order__c"] != null && ((string)App.Session.CurrentUser["Can_Order__c"]) == "true")
			    {
			        Add(new MenuItem() { Title = Definitions.Translation( "TR-00106", "default" ), IconSource = "iconOrderHistory.png", TargetType = typeof(PG_OrderHistory), AutomationId = "order_history_menuItem" });
			    }
			}

			// ESR users get order, pick-up/delivery on PG_Sell, POD and order history with no
			// Can_Order__c check.
			if(userType == ALCUserType.ALC_ESR_User)
			{
				Add(new MenuItem() { Title = Definitions.Translation( "TR-00142", "default" ), IconSource = "iconOrder.png", TargetType = typeof(PG_Order), AutomationId = "order_menuItem" });
				Add(new MenuItem() { Title = Definitions.Translation( "TR-00270", "default" ), IconSource = "iconOrder.png", TargetType = typeof(PG_Sell), AutomationId = "pickupDeliver_menuItem" });
				Add(new MenuItem() { Title = "POD", IconSource = "iconOrder.png", TargetType = typeof(PG_POD), AutomationId = "POD_menuItem" });
				// The inventoryESR flag travels in Parameters; the MenuItem.inventoryESR property
				// stays false.
				Dictionary<string, object> paramObj = new Dictionary<string, object>();
				paramObj.Add("inventoryESR",true);
				Add(new MenuItem() { Title = Definitions.Translation( "TR-00060", "default" ), IconSource = "iconInventory.png", TargetType = typeof(PG_SelectCustomer), Parameters = paramObj, AutomationId = "select_customer_menuItem" });
				Add(new MenuItem() { Title = Definitions.Translation( "TR-00106", "default" ), IconSource = "iconOrderHistory.png", TargetType = typeof(PG_OrderHistory), AutomationId = "order_history_menuItem" });
			}

			// Only users who are actually signed in, that is neither guest nor NotLoggedIn, get My
			// List and the issue-logging entry.
			if(userType != ALCUserType.NotLoggedIn && userType != ALCUserType.Guest_User)
			{
				Add(new MenuItem() { Title = Definitions.Translation( "TR-00065", "default" ), IconSource = "iconMyList.png", TargetType = typeof(PG_MyList), AutomationId = "my_list_menuItem" });
			}

			if(userType != ALCUserType.NotLoggedIn && userType != ALCUserType.Guest_User)
			{
				var paramObj = new Dictionary<string,object>();

				// With exactly one accessible site, the issue page opens directly for that site.
				// With zero or several sites, or when the session's own user type is ESR, the
				// entry opens customer selection first.
				var accessibleSites = App.Session.RetrieveAccessibleSites();

				if ( (accessibleSites.Count == 1) && ( App.Session.GetUserType() != ALCUserType.ALC_ESR_User ) )
				{
					paramObj.Add("siteObj", accessibleSites[0]);

					Add (new MenuItem {
						Title = Definitions.Translation ("TR-00247", "default"),
						IconSource = "iconMyList.png",
						TargetType = typeof(PG_LogAnIssue),
						Parameters = paramObj,
						AutomationId = "log_an_issue_menuItem"
					});
				}
				else
				{
					// These three flags set up the shared PG_SelectCustomer page for this entry,
					// with runSearch off.
					paramObj.Add("logAnIssue",true);
					paramObj.Add("inventoryESR",true);
					paramObj.Add("runSearch",false);

					Add (new MenuItem {
						Title = Definitions.Translation ("TR-00247", "default"),
						IconSource = "iconMyList.png",
						TargetType = typeof(PG_SelectCustomer),
						Parameters = paramObj,
						AutomationId = "log_an_issue_menuItem"
					});
				}
			}

			// Both store-locator entries open PG_StoreLocator and share one automation id. The
			// second one carries a title, a web link and the type "link" in its parameters; the
			// first carries no parameters.
			Add(new MenuItem() { Title = Definitions.Translation( "TR-00145", "default" ), IconSource = "iconStoreLocator.png", TargetType = typeof(PG_StoreLocator), AutomationId = "store_locator_menuItem" });

		    var storeLocatorParams = new Dictionary<string, object> { { "title", Definitions.Translation("TR-00197") }, { "webUrl", "https://portal.example/s?browsingInApp=true" }, { "webType", "link" } };
		    Add(new MenuItem { Title = Definitions.Translation("TR-00197"), IconSource = "iconStoreLocator.png", TargetType = typeof(PG_StoreLocator), Parameters = storeLocatorParams, AutomationId = "store_locator_menuItem" });

		    // Log out is offered only when the session reports a log-in and the role is a
		    // signed-in role; every other case gets a log-in entry. Both entries keep the same
		    // automation id, so the last slot's id stays the same either way.
		    if ( App.Session.UserIsLoggedIn () && ( userType != ALCUserType.Guest_User && userType != ALCUserType.NotLoggedIn ) )
			{
				Add (new MenuItem {
					Title = Definitions.Translation ("TR-00064", "default"),
					IconSource = "iconLogOut.png",
					TargetType = typeof(PG_LogOut),
					AutomationId = "logout_menuItem"
				});
			}
			else
			{
				Add (new MenuItem {
					Title = Definitions.Translation ("TR-00160", "default"),
					IconSource = "iconLogOut.png",
					TargetType = typeof(PG_Login),
					AutomationId = "logout_menuItem"
				});
			}
		}
	}
}
