using System;
using System.Collections.Generic;
using System.Linq;
using Xamarin.Forms;

namespace DorsaTra.AlexMobile
{
	/// <summary>
	/// The app's root: MenuPage is the side menu (Master) and a NavigationPage of PG_* pages is the
	/// Detail. PG_Home is always the bottom of the Detail stack; pages opened from the menu or the
	/// app go on top of it.
	/// </summary>
	public class RootPage : MasterDetailPage
	{
		static RootPage instance;

		public static RootPage getInstance()
		{
			if (instance == null)
			{
				instance = new RootPage();
			}
			return instance;
		}

		/// <summary>
		/// Until Salesforce is initialised the menu is built for the stored user and Home shows only
		/// the splash.
		/// </summary>
		RootPage()
		{
			Master = new MenuPage();
			Detail = new NavigationPage(new PG_Home(new Dictionary<string, object> { { "doDisplay", "false" }, { "splashScreen", "true" } }));
		}

		/// <summary>
		/// Builds menu.TargetType with the parameters and shows it on top of the Detail (PG_Home
		/// becomes the new bottom instead), highlights row menuItemIndex and closes the menu.
		/// The scan entries (PG_Scan, PG_Update without parameters) start the scanner instead,
		/// through PG_ScanInstructions when the ScanBarcodeInstructions setting is "true".
		/// autoStopCamera: the scanner is its own activity that finishes itself, so nothing is left
		/// to stop here.
		/// </summary>
		public void NavigateTo(MenuItem menu, Dictionary<string, object> parameters = null, bool autoStopCamera = true, int menuItemIndex = -1, bool inventoryESR = false, bool showNavigationBack = true, bool animated = true)
		{
			Type target = menu.TargetType;
			IsPresented = false;
			(Master as MenuPage)?.HighlighMenuItem(menuItemIndex);

			// The ESR Pick-up/Deliver entry is PG_Sell; any other menu entry starts a flow without it.
			if (target == typeof(PG_Sell))
			{
				App.Session.esrPickup = App.Session.GetUserType() == ALCUserType.ALC_ESR_User;
			}
			else if (menuItemIndex >= 0)
			{
				App.Session.esrPickup = false;
			}

			// The ESR Sell entry (PG_Order without a site) picks the customer first, as Home's New Order does.
			if (target == typeof(PG_Order) && parameters == null && App.Session.GetUserType() == ALCUserType.ALC_ESR_User)
			{
				target = typeof(PG_SelectCustomer);
			}

			if (target == typeof(PG_Home))
			{
				ShowHome(parameters);
				return;
			}

			if (target == typeof(PG_Scan) || (target == typeof(PG_Update) && parameters == null))
			{
				Type scanTarget = target == typeof(PG_Scan) ? typeof(PG_BarcodeDetail) : typeof(PG_Update);
				if (DependencyService.Get<IApp>().GetSettings("ScanBarcodeInstructions") == "true")
				{
					Push(new PG_ScanInstructions(scanTarget), showNavigationBack, animated);
				}
				else
				{
					App.Session.StartScan(scanTarget == typeof(PG_Update), scanTarget);
				}
				return;
			}

			if (inventoryESR || (target == typeof(PG_Login) && (parameters == null || !parameters.ContainsKey("webUrl"))))
			{
				parameters = parameters == null ? new Dictionary<string, object>() : new Dictionary<string, object>(parameters);
				if (inventoryESR)
				{
					parameters["inventoryESR"] = true;
				}
				if (target == typeof(PG_Login) && !parameters.ContainsKey("webUrl"))
				{
					parameters["webUrl"] = App.Session.appModeIsProduction ? App.Session.mainAppUrlProduction : App.Session.mainAppUrlSandbox;
				}
			}

			Page page = parameters == null && target.GetConstructor(Type.EmptyTypes) != null
				? (Page)Activator.CreateInstance(target)
				: (Page)Activator.CreateInstance(target, new object[] { parameters });
			Push(page, showNavigationBack, animated);
		}

		void Push(Page page, bool showNavigationBack, bool animated)
		{
			NavigationPage.SetHasBackButton(page, showNavigationBack);
			Detail.Navigation.PushAsync(page, animated);
		}

		/// <summary>
		/// A fresh PG_Home, given the parameters, becomes the only page of the Detail.
		/// </summary>
		void ShowHome(Dictionary<string, object> parameters = null)
		{
			Detail = new NavigationPage(new PG_Home(parameters));
			IsPresented = false;
			(Master as MenuPage)?.HighlighMenuItem(0);
		}

		public void NavigateBack()
		{
			if (GetNavigationCount() > 1)
			{
				Detail.Navigation.PopAsync();
			}
		}

		public void GoToHomePage()
		{
			ShowHome();
		}

		/// <summary>
		/// Leaves the current page on top with Home right under it, so Back returns Home.
		/// </summary>
		public void DisplayHomeInBg()
		{
			var navigation = Detail.Navigation;
			var stack = navigation.NavigationStack.ToList();
			if (stack.Count < 2)
			{
				return;
			}
			Page top = stack[stack.Count - 1];
			Page home = stack[0] as PG_Home;
			if (home == null)
			{
				home = new PG_Home();
				navigation.InsertPageBefore(home, stack[0]);
			}
			foreach (var page in stack)
			{
				if (page != home && page != top)
				{
					navigation.RemovePage(page);
				}
			}
		}

		/// <summary>
		/// Rebuilds the menu for the session's current user type (after login, logout or a role
		/// change). With parameters, Home is shown with them (PG_OrderSummary's order-placed modal).
		/// </summary>
		public void refreshMaster(Dictionary<string, object> parameters = null)
		{
			bool presented = IsPresented;
			Master = new MenuPage();
			IsPresented = presented;
			if (parameters != null)
			{
				ShowHome(parameters);
			}
		}

		/// <summary>
		/// End of CurrentSession.InitializeSalesforce (on a worker thread): the menu and Home are
		/// built for the user, then the order page opens for a notification (goToOrder) or for a
		/// prefilled-cart link the app was started with (Session.openCartFromNotification).
		/// </summary>
		public void SalesforceInitialized(bool goToOrder, string siteId)
		{
			Device.BeginInvokeOnMainThread(() =>
			{
				refreshMaster();
				ShowHome();
				if (App.Session.openCartFromNotification)
				{
					App.Session.openCartFromNotification = false;
					if (App.Session.GetUserType() == ALCUserType.Guest_User || App.Session.GetUserType() == ALCUserType.NotLoggedIn)
					{
						DisplayAlert(Definitions.Translation("TR-00030"), Definitions.Translation("TR-00301"), "OK");
						return;
					}
					goToOrder = true;
					siteId = App.Session.openCartFromNotificationId;
				}
				if (goToOrder)
				{
					NavigateTo(new MenuItem { Title = "Order", IconSource = "iconUpdate.png", TargetType = typeof(PG_Order) },
						new Dictionary<string, object> { { "notificationOrder", "true" }, { "siteId", siteId } }, true);
				}
			});
		}

		/// <summary>
		/// Store-version nag (TR-00296: Upgrade / Not now). Either answer ends it for this run, so
		/// Home does not ask again on each rebuild.
		/// </summary>
		public void DisplayVersionUpgradePrompt()
		{
			Device.BeginInvokeOnMainThread(async () =>
			{
				App.Session.ShowVersionUpgradePopup = false;
				if (await DisplayAlert("", Definitions.Translation("TR-00296"), Definitions.Translation("TR-00297"), Definitions.Translation("TR-00298")))
				{
					// The app's store page (the package name of the Android manifest).
					Device.OpenUri(new Uri("market://details?id=ca.dorsatra.alex"));
				}
			});
		}

		public void ShowMenu()
		{
			IsPresented = true;
		}

		/// <summary>
		/// false opens PG_Call (the phone icon, the Call toolbar items); true closes it (its Cancel).
		/// </summary>
		public void CallPhone(bool close)
		{
			IsPresented = false;
			var modals = Navigation.ModalStack;
			if (close)
			{
				if (modals.Count > 0 && modals[modals.Count - 1] is PG_Call)
				{
					Navigation.PopModalAsync();
				}
				return;
			}
			Navigation.PushModalAsync(new PG_Call());
		}

		public int GetNavigationCount()
		{
			return Detail.Navigation.NavigationStack.Count;
		}

		/// <summary>
		/// Busy state on the page on top while the scanner starts.
		/// </summary>
		public void StartLoading()
		{
			IsPresented = false;
			((Detail as NavigationPage)?.CurrentPage as ALCBasePage)?.IsBusyLoading(true);
		}
	}
}
