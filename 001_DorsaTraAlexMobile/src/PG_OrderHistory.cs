/*
 * Shows the signed-in user's past orders as a list of cards, newest first. The constructor shows
 * the loading panel and starts App.Session.RetrieveOrderHistory on a background task, passing the
 * page itself. DisplayOrderHistory takes the list and builds the whole layout on the main thread.
 * With no orders it shows a single message. Otherwise each card has a header with identifiers and
 * a conditional Clone button, a date and taker row, and one row per line item. Clone copies the
 * order into the GlobalOrder and GlobalLineItems singletons, then opens the order page.
 */
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Linq;
using System.Threading.Tasks;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Plugin.Settings;
using Plugin.Settings.Abstractions;
using Plugin.Media;
using Plugin.Media.Abstractions;

namespace DorsaTra.AlexMobile
{
	public class PG_OrderHistory : ALCBasePage
	{
		/// <summary>
		/// Orders last passed to DisplayOrderHistory, re-sorted newest first; it is set only on the
		/// main thread.
		/// </summary>
		private List<ALCOrder> _orderHistoryList;
		#region Constructors

		public PG_OrderHistory(object parameters = null) : base()
		{
			Title = Definitions.Translation("TR-00106");
			Icon = "iconOrderHistory.png";
			BackgroundColor = Color.FromHex("FFFFFF");

			// Show Loading Panel
			IsBusyLoading(true);

			// Launch the retrieval of The last orders
			Task.Run(() => { App.Session.RetrieveOrderHistory(this); });
		}

		#endregion

		#region Methods

		/// <summary>
		/// Safe to call from a background thread, because all view work is queued to the main
		/// thread; each call rebuilds Content from scratch.
		/// </summary>
		public void DisplayOrderHistory(List<ALCOrder> orderHistoryList)
		{
            DependencyService.Get<IApp>().WriteToConsole("[PG_OrderHistory] DisplayOrderHistory start.");
			DependencyService.Get<IApp>().WriteToConsole("[PG_OrderHistory] DisplayOrderHistory orderHistoryList.Count [" + orderHistoryList.Count + "]");

			// Xamarin.Forms views must be created and assigned on the main thread, and the caller
			// may be on the task started in the constructor.
			Device.BeginInvokeOnMainThread(() =>
			{
				_orderHistoryList = orderHistoryList;

				// OrderDate is a string in a fixed-width format, so text order matches time order;
				// for example "2019-11-02T…" sorts above "2019-09-30T…".
				_orderHistoryList = _orderHistoryList.OrderByDescending(o => o.OrderDate).ToList();

				BackgroundColor = Definitions.ALCPageBackground250;

				// An empty list returns early with only a translated message under the top menu,
				// so no cards or separators are built.
				if (_orderHistoryList.Count == 0)
				{
					var stkEmpty = new StackLayout
					{
						HorizontalOptions = LayoutOptions.Center, 
						Padding = new Thickness(0, 10, 0, 0)
					};
					stkEmpty.Children.Add(new Label
					{
						TextColor = Color.FromHex("333333"),
						Text = Definitions.Translation("TR-00166"), 
						FontAttributes = FontAttributes.Bold
					});
					var pageLayout = new ALCTopMenu(this, stkEmpty, Title);
					Content = pageLayout.layoutBase;
					return;
				}

				StackLayout stkListBase = new StackLayout
				{
					HorizontalOptions = LayoutOptions.Fill, 
					Padding = new Thickness(0, 0, 0, 10), 
					Spacing=0
				};
				Definitions.AddHorizontalSeparator(stkListBase, 15);

				foreach (var order in _orderHistoryList)
				{
					// The flag becomes true when any line has OrderedQuantity above zero, and
					// stays false when LineItems is null; it gates the Clone button below.
					bool inErrorShippingOrder=false;
					if (order.LineItems != null) {
						foreach (var item in order.LineItems) {
							if (item.Value.OrderedQuantity > 0 ) {
								inErrorShippingOrder=true;
							}
						}
					}

						// Each order gets its own container on stkListBase; its Canvas then
						// receives the header, footer and line panels in that order.
						ALCContainer oContainer = new ALCContainer(stkListBase);

						//Part 1 - Header
						StackLayout stkHead = new StackLayout()
						{
							Orientation = StackOrientation.Horizontal,
							HorizontalOptions = LayoutOptions.FillAndExpand,
							BackgroundColor = Definitions.Color220,
							Padding = new Thickness(5, 5, 5, 5)
						};

						//Sub Parte 1a
						StackLayout stk12_1A = new StackLayout
						{
							HorizontalOptions = LayoutOptions.CenterAndExpand
						};
						stkHead.Children.Add(stk12_1A);

						// The Clone button always goes into this stack, but the stack joins the
						// header only for users whose Community_Role__c is "End User" and whose
						// order passed the check above.
						var stk12_1BisButClone = new StackLayout
						{
							HorizontalOptions = LayoutOptions.End
						};

						//Display Clone button for end users

						if ((App.Session.CurrentUser["Community_Role__c"] as string) == "End User" && inErrorShippingOrder) {
							stkHead.Children.Add(stk12_1BisButClone);
						}

						var btn1Bis = new ALCButton{ Text = "Clone" };
						stk12_1BisButClone.Children.Add(btn1Bis);
						btn1Bis.Clicked += (object sender, EventArgs e) =>
						{
							foreach (var item in order.LineItems)
							{
								// Line types are rebuilt from the item: "CG" becomes Gas and every
								// other value becomes HardGoods.
								item.Value.ItemType = (item.Value.ItemObject.ItemType == "CG") ? ALCOrderLineItemType.Gas : ALCOrderLineItemType.HardGoods;
							}
							GlobalOrder.getInstance().site = new ALCSite() { id = order.Site, Name = order.SiteName, Number = order.SiteNumber };
							GlobalOrder.getInstance().comments = order.Comment;
							GlobalOrder.getInstance().paymentMethodLabel = order.PaymentMethod;
							GlobalOrder.getInstance().poNumber = order.PO;
							// The past order date becomes the requested delivery date of the new
							// order.
							GlobalOrder.getInstance().requestedDeliveryDate = order.OrderDate;
							GlobalOrder.getInstance().shipmentMethodLabel = order.ShipmentMethod;
							GlobalOrder.getInstance().warehouse = order.Warehouse;
							GlobalLineItems.getInstance().savedLineItems = order.LineItems;
							var menuItem = new MenuItem
                    	        {
                        	        Title = Definitions.Translation("TR-00142"),
                            	    IconSource = "iconOrder.png",
                                	TargetType = typeof(PG_Order),
									AutomationId = "order_menuItem"
                    	        };
							// Navigates through a MenuItem whose target is PG_Order, so that page
							// opens with the global order state filled in just above.
							RootPage.getInstance().NavigateTo(menuItem, null);
							RootPage.getInstance().DisplayHomeInBg();
						};

						//Part 2 - Footer - Lines
						StackLayout stkFoot = new StackLayout()
						{
							Orientation = StackOrientation.Horizontal,
							HorizontalOptions = LayoutOptions.FillAndExpand,
							BackgroundColor = Definitions.Color230,
							Padding = new Thickness(5, 5, 5, 5)
						};
						//Sub Part 2A - Meta
						StackLayout stk12_2A = new StackLayout()
						{
							Orientation = StackOrientation.Vertical,
							HorizontalOptions = LayoutOptions.StartAndExpand,
							Padding = new Thickness(5, 0, 0, 0)
						};
						stkFoot.Children.Add(stk12_2A);

						var stk12_2B = new StackLayout()
						{
							Orientation = StackOrientation.Vertical,
							HorizontalOptions = LayoutOptions.EndAndExpand,
							Padding = new Thickness(0, 0, 15, 0)
						};
						stkFoot.Children.Add(stk12_2B);

						var stk12_3C = new StackLayout()
						{
							Orientation = StackOrientation.Horizontal,
							HorizontalOptions = LayoutOptions.EndAndExpand
						};
						stk12_2B.Children.Add(stk12_3C);

						oContainer.Canvas.Children.Add(stkHead);
						oContainer.Canvas.Children.Add(stkFoot);
						var stkFoot2 = new StackLayout()
						{
							Orientation = StackOrientation.Vertical,
							HorizontalOptions = LayoutOptions.FillAndExpand,
							BackgroundColor = Definitions.Color245
						};
						var stkFoot2sub1 = new StackLayout()
						{
							Orientation = StackOrientation.Vertical,
							HorizontalOptions = LayoutOptions.FillAndExpand,
							Padding = new Thickness(20, 5, 10, 5)
						};
						stkFoot2.Children.Add(stkFoot2sub1);
						oContainer.Canvas.Children.Add(stkFoot2);


						//Order Name / Order Number
						var txt1 = order.Name + " : " + order.DocumentNumber;
						var lblColumn1Row1 = new Label
						{
							HorizontalOptions = LayoutOptions.CenterAndExpand,
							TextColor = Color.FromHex("333333"),
							Text = txt1,
							FontSize = 12d
						};
						//Account Number / Site Number
						txt1 = order.AccountNumber + " - " + order.SiteNumber;
						var lblColumn1Row2 = new Label
						{
							HorizontalOptions = LayoutOptions.CenterAndExpand,
							TextColor = Color.FromHex("333333"),
							Text = txt1,
							FontSize = 12d
						};
						stk12_1A.Children.Add(lblColumn1Row1);
						stk12_1A.Children.Add(lblColumn1Row2);

						//Order Date
						var lblRequestedDelivery = new Label { TextColor = Color.FromHex("333333"),Text = Definitions.Translation("TR-00110"), FontAttributes = FontAttributes.Bold, FontSize = 12d };
						stk12_2A.Children.Add(lblRequestedDelivery);
						// The string must match the format exactly, with milliseconds and a
						// trailing Z, or ParseExact throws a FormatException, which aborts the
						// whole list.
						DateTime requestedDate = DateTime.ParseExact(order.OrderDate, "yyyy-MM-ddTHH:mm:ss.fffZ", System.Globalization.CultureInfo.InvariantCulture).ToUniversalTime();
						// "dd MMMM yyyy" uses the current culture, so the month name appears in
						// the device language.
						var txtOrderDateValue = new Label
						{
							TextColor = Color.FromHex("333333"),
							Text = requestedDate.ToString("dd MMMM yyyy"),
							FontSize = 12d
						};
						stk12_2A.Children.Add(txtOrderDateValue);

						//Order Taken By
						var lblOrderTakenByHeader = new Label { TextColor = Color.FromHex("333333"), Text = Definitions.Translation("TR-00109"), FontAttributes = FontAttributes.Bold, FontSize = 12d };
						stk12_3C.Children.Add(lblOrderTakenByHeader);

						var lblOrderTakenBy = new Label
						{
							TextColor = Color.FromHex("333333"),
							Text = order.OrderTakenByName,
							FontSize = 12d
						};
						// The taker's name goes into stk12_2B, under the stk12_3C row that holds
						// the translated header.
						stk12_2B.Children.Add(lblOrderTakenBy);

						// Orders without line items still show their header and footer, with an
						// empty lines panel.
						if (order.LineItems != null)
						{
							foreach (var item in order.LineItems)
							{

								var ali = item.Value;
								var stkLine = new StackLayout()
								{
									Orientation = StackOrientation.Horizontal,
									HorizontalOptions = LayoutOptions.FillAndExpand
								};

								var stkLine_1 = new StackLayout()
								{
									HorizontalOptions = LayoutOptions.FillAndExpand,
									WidthRequest = 250d
								};
								var lblLine_1_text = new Label
								{
									TextColor = Color.FromHex("333333"),
									Text = ali.ItemObject.ItemBoth,
									FontAttributes = FontAttributes.Bold,
									FontSize = 12d
								};
								stkLine_1.Children.Add(lblLine_1_text);
								stkLine.Children.Add(stkLine_1);

								var stkLine_2 = new StackLayout()
								{
									VerticalOptions = LayoutOptions.FillAndExpand,
									WidthRequest = 70d,
									Orientation = StackOrientation.Horizontal
								};
								var lblLine_2_text = new Label
								{
									TextColor = Color.FromHex("333333"),
									Text = ali.ReturnedQuantity > 0? (ali.ReturnedQuantity*-1).ToString(): ali.OrderedQuantity.ToString(),
									FontAttributes = FontAttributes.Bold,
									FontSize = 12d
								};
								stkLine_2.Children.Add(lblLine_2_text);
								stkLine.Children.Add(stkLine_2);

								stkFoot2sub1.Children.Add(stkLine);

							}
						}

						// A grey rule and a 15-unit gap separate each card from the next one.
						Definitions.AddHorizontalSeparatorLine(stkListBase, Color.FromRgba(200, 200, 200, 255));
						Definitions.AddHorizontalSeparator(stkListBase, 15);
					}

					// The finished list is wrapped in the top menu under the page title and
					// replaces the page content.
					var pageLayout1 = new ALCTopMenu(this, stkListBase, Title);
					Content = pageLayout1.layoutBase;
				});
			
		}
		#endregion

	}
}
