/*
 * Builds a confirmation page from an ALCOrderSummaryData passed to the constructor. The page shows
 * a heading, a notification status line, an optional receipt for the new order, and a button that
 * pops the modal stack. The constructor scans the summary's ordered items, and when any item is a
 * Return or Sold line it calls NewTransactionDisplay. That method loads the stored line item
 * records for NewOrderId from App.Session and lays them out as grids, with negative-quantity and
 * positive-quantity lines in separate sections. The tax, subtotal, fee and total rows are derived
 * from the first record's order-level amounts.
 */
using Xamarin.Forms;
using System;
using System.Threading.Tasks;
using System.Collections.Generic;

namespace DorsaTra.AlexMobile
{
	/// <summary>
	/// All content is built once in the constructor and never rebuilt, so the receipt reflects the
	/// session records as they were when the page was created.
	/// </summary>
	public class PG_Confirmation : ContentPage
	{
        public static string displayOrederInfo = "";
		/// <summary>
		/// Set from the constructor argument; the constructor reads the notification flags, ordered
		/// items and new order id from it.
		/// </summary>
		ALCOrderSummaryData _orderSummaryData;
		/// <summary>
		/// Copied from the summary so that NewTransactionDisplay can consult it when deciding
		/// whether to fill the price columns.
		/// </summary>
		ALCUserType _userType;

		/// <summary>
		/// parameters is expected to be an ALCOrderSummaryData, and every later step reads from
		/// _orderSummaryData.
		/// </summary>
		public PG_Confirmation (Object parameters = null)
		{
			// Title and icon come from the translation table and an image resource, so the page
			// can appear as a titled, iconed entry in a navigation container.
			Title = Definitions.Translation("TR-00026");
			Icon = "iconConfirmation.png";
			BackgroundColor = Definitions.ALCPageBackground250;

			if (parameters != null)
			{
				_orderSummaryData = parameters as ALCOrderSummaryData;
				_userType = _orderSummaryData.userType;
			}

			// Outer centered column; children are appended in display order: heading, notification
			// line, optional receipt block, then the continue button.
			var mainLayout = new StackLayout
			{
				HorizontalOptions = LayoutOptions.Center,
				VerticalOptions = LayoutOptions.Center,
			};


			// Heading label, placed first in the column.
			Label label_ThankYou = new Label
			{
				TextColor = Color.FromHex("333333"),
				Text = Definitions.Translation("TR-00033"),
				VerticalOptions = LayoutOptions.Center,
				HorizontalOptions = LayoutOptions.CenterAndExpand,
				FontAttributes = FontAttributes.Bold
			};

            // Starts with the success text; the checks below may replace that text or blank it.
            Label label_NotifiedSuccess = new Label
            {
                TextColor = Color.FromHex("333333"),
                Text = Definitions.Translation("TR-00035"),				
                FontAttributes = FontAttributes.Bold,
			};
			// Three outcomes: if someone was to be notified and it worked, the default text stays;
			// if it failed, TR-00171 is shown in red; if nobody was to be notified, the label is
			// blanked.
			if (_orderSummaryData.DidHaveWhoToNotify)
			{ 
			    if (!_orderSummaryData.NotificationSuccess)
			    {	
				   label_NotifiedSuccess.Text = Definitions.Translation("TR-00171");
				   label_NotifiedSuccess.TextColor = Color.Red;
			    }
			  
			}
			else
			{
				// The label is still added to the layout below, only with empty text.
				label_NotifiedSuccess.Text = "";
			}
			mainLayout.Children.Add(label_ThankYou);
			mainLayout.Children.Add(label_NotifiedSuccess);

            // Both flags start at Gas as a neutral value and change to Return or Sold only when a
            // matching item is found, so after the loop they tell whether any item of each type
            // exists.
            ALCOrderLineItemType retordtyp = ALCOrderLineItemType.Gas;
            ALCOrderLineItemType soldordtyp = ALCOrderLineItemType.Gas;
            // OrderedItems is enumerated as key/value pairs, and only each value's ItemType is
            // read.
            foreach (var kp in _orderSummaryData.OrderedItems)
            {
                ALCOrderLineItem item = kp.Value;
                if (item.ItemType == ALCOrderLineItemType.Return)
                {
                    retordtyp = ALCOrderLineItemType.Return;
                }
                if (item.ItemType == ALCOrderLineItemType.Sold)
                {
                    soldordtyp = ALCOrderLineItemType.Sold;
                }
            }
            // The receipt block is added once when at least one item is a Return or Sold line; an
            // order with neither gets no receipt section.
            if (retordtyp == ALCOrderLineItemType.Return)
            {
                mainLayout.Children.Add(NewTransactionDisplay(_orderSummaryData));
            }
            else if (soldordtyp == ALCOrderLineItemType.Sold)
            {
                mainLayout.Children.Add(NewTransactionDisplay(_orderSummaryData));
            }
            else if (retordtyp == ALCOrderLineItemType.Return && soldordtyp == ALCOrderLineItemType.Sold)
            {
                mainLayout.Children.Add(NewTransactionDisplay(_orderSummaryData));
            }

            // This needs to be the last item set
 
			var btnContinue = new ALCButton()
			{
				Text = " " + Definitions.Translation("TR-00032") + " ",
				HorizontalOptions = LayoutOptions.Fill,
                BorderRadius=15                
			};

			// The analytics event runs on a thread pool task that is not awaited, so navigation
			// proceeds at once. PopModalAsync closes this page, so the page has to sit on the
			// modal navigation stack.
			btnContinue.Clicked += async (object sender, EventArgs args) =>
			{
                Task.Run(() =>
                {
                    GASConnect.Track_App_Event("Navigation", "Click", "Commande_OK", 40);
                });
				// Go back
				await Navigation.PopModalAsync();
			};

            // Added after any receipt block, so the button is always the last child of the column.
            mainLayout.Children.Add (btnContinue);

            // Recorded each time the page is constructed, separately from the click event above.
            GASConnect.Track_App_Event("Navigation", "Affichage", "Commande_Merci", 0);
			Content = mainLayout;
		}
        /// <summary>
        /// Builds the receipt block for parameters.NewOrderId by reading line item records from
        /// App.Session synchronously. When the id is empty, no records come back, or the first
        /// record has an error message or no total, it returns a layout holding only the
        /// TR-00312/TR-00313 message.
        /// </summary>
        public StackLayout NewTransactionDisplay(ALCOrderSummaryData parameters)
        {
            // Container returned to the caller; the bottom margin separates it from the button
            // that follows it in the page column.
            var mainLayout = new StackLayout
            {
                HorizontalOptions = LayoutOptions.CenterAndExpand,
                VerticalOptions = LayoutOptions.CenterAndExpand,
                Margin = new Thickness(0, 0, 0, 20),
                Padding = new Thickness(5, 0, 5, 0)
            };

            // Added first as a placeholder; every branch below clears mainLayout before adding its
            // own content.
            var activityIndi = new ActivityIndicator
            {
                Color = Color.Black,
                IsRunning = true,
                HeightRequest = 30

            };

            mainLayout.Children.Add(activityIndi);


            // An empty NewOrderId skips the session lookup and goes to the fallback branch at the
            // end.
            if (!String.IsNullOrEmpty(parameters.NewOrderId))
            {
                mainLayout.Children.Clear();

                // ...gets the data
                List<ALCOrderLineItem> data = App.Session.GetOrderLineItemRecords(parameters.NewOrderId);

                // Each record is one line of the order. Order-level fields such as payment method,
                // name, document number, site, subtotal and total are read from data[0] only.
                if (data.Count > 0)
                {
                    // The full receipt is built only when the first record has no error message
                    // and its total text is non-empty; otherwise the else branch shows the
                    // fallback message.
                    if (String.IsNullOrEmpty(data[0].OracleErrorMessage.ToString()) && !String.IsNullOrEmpty(data[0].OrderOracleTotal.ToString()))
                    {
                        // The payment method string is compared with "On account" further down to
                        // decide whether prices and totals are shown.
                        var payment = data[0].OrderPaymentMethod;
                        // Totals start at zero. Only subtotal grows inside the loop; tax and
                        // oraclefees are derived from data[0] after it.
                        Decimal total = Convert.ToDecimal("0.00");
                        Decimal tax = Convert.ToDecimal("0.00");
                        Decimal subtotal = Convert.ToDecimal("0.00");
                        Decimal oraclefees = Convert.ToDecimal("0.00");

                        mainLayout.Children.Add(new Label
                        {
                            Text = Definitions.Translation("TR-00318"),
                            Margin = new Thickness(0, 0, 0, 0),
                            VerticalOptions = LayoutOptions.Center,
                            HorizontalOptions = LayoutOptions.CenterAndExpand,
                            FontAttributes = FontAttributes.Bold
                        });
                        // A 1-unit black BoxView acts as a horizontal rule, and the negative
                        // bottom margin pulls the next child up against it.
                        mainLayout.Children.Add(new BoxView { BackgroundColor = Color.Black, HeightRequest = 1, Margin = new Thickness(0, 0, 0, -5) });
                        // Holds topStack so that the item sections and totals scroll, while the
                        // heading, customer block and closing label stay outside it.
                        ScrollView scrollview = new ScrollView();
                        StackLayout vertlayout = new StackLayout() { VerticalOptions = LayoutOptions.FillAndExpand, HorizontalOptions = LayoutOptions.FillAndExpand };
                        // Customer block: the two translated captions, then the order and site
                        // lines, stacked in vertlayout.
                        Label receiptLabel = new Label { Text = Definitions.Translation("TR-00309") + "\n\n" + Definitions.Translation("TR-00112"), BackgroundColor = Color.FromHex("e6e6e6"), TextColor = Color.FromHex("333333"), FontAttributes = FontAttributes.Bold, FontSize = 14 };
                        // Order name with the document number in parentheses and no space: a name
                        // "Name" with number 1234 gives "Name(1234)".
                        Label receiptLabelname = new Label { Text = data[0].OrderName + "(" + data[0].OrderDocumentNumber + ")" };
                        Label receiptLabelnum = new Label { Text = data[0].OrderSiteAccountOracleNumber + "- " + data[0].OrderSiteName };
                        vertlayout.Children.Add(receiptLabel);
                        vertlayout.Children.Add(receiptLabelname);
                        vertlayout.Children.Add(receiptLabelnum);
                        mainLayout.Children.Add(vertlayout);
                        mainLayout.Children.Add(new BoxView { BackgroundColor = Color.Black, HeightRequest = 1, Margin = new Thickness(0, 0, 0, -5) });
                        // topStack holds the negative-quantity section (thead), a rule, the
                        // positive-quantity section (hitem), and then the totals rows.
                        StackLayout topStack = new StackLayout() { VerticalOptions = LayoutOptions.FillAndExpand, HorizontalOptions = LayoutOptions.FillAndExpand };
                        StackLayout thead = new StackLayout { VerticalOptions = LayoutOptions.FillAndExpand, HorizontalOptions = LayoutOptions.FillAndExpand };
                        StackLayout row = new StackLayout { VerticalOptions = LayoutOptions.FillAndExpand, HorizontalOptions = LayoutOptions.FillAndExpand, BackgroundColor = Color.FromHex("3c5e97") };
                        Label label = new Label { Text = Definitions.Translation("TR-00113"), BackgroundColor = Color.FromHex("e6e6e6"), TextColor = Color.FromHex("333333"), FontAttributes = FontAttributes.Bold, FontSize = 14 };
                        // Header grid: Item sits in column 0 and grid1 spans columns 1 and 2. Each
                        // data row uses the same placement for labeltitle and lgridspec, so the
                        // headers line up with the values.
                        Grid cgrid = new Grid
                        {
                            HorizontalOptions = LayoutOptions.FillAndExpand,
                            VerticalOptions = LayoutOptions.FillAndExpand,
                            ColumnSpacing = 0,
                            RowSpacing = 0
                        };
                        cgrid.Children.Add(new Label { Text = "Item", TextColor = Color.FromHex("ffffff"), HorizontalOptions = LayoutOptions.CenterAndExpand, VerticalOptions = LayoutOptions.CenterAndExpand, VerticalTextAlignment = TextAlignment.Center, HorizontalTextAlignment = TextAlignment.Center, FontAttributes = FontAttributes.Bold, FontSize = 14 }, 0, 0);
                        Grid grid1 = new Grid { HorizontalOptions = LayoutOptions.FillAndExpand, VerticalOptions = LayoutOptions.FillAndExpand, ColumnSpacing = 0, RowSpacing = 0 };
                        grid1.Children.Add(new Label { Text = "Qty", TextColor = Color.FromHex("ffffff"), HorizontalOptions = LayoutOptions.FillAndExpand, VerticalOptions = LayoutOptions.FillAndExpand, VerticalTextAlignment = TextAlignment.Center, HorizontalTextAlignment = TextAlignment.Center, FontAttributes = FontAttributes.Bold, FontSize = 14 }, 0, 0);
                        // Zero-size BoxViews occupy columns 1 and 2 so that grid1 has three
                        // columns like each row's lgridspec, which keeps the Qty header over the
                        // quantity column.
                        grid1.Children.Add(new BoxView { WidthRequest = 0, HeightRequest = 0 }, 1, 0);
                        grid1.Children.Add(new BoxView { WidthRequest = 0, HeightRequest = 0 }, 2, 0);
                        cgrid.Children.Add(grid1, 1, 0);
                        Grid.SetColumnSpan(grid1, 2);
                        // Placeholder text for the first section; it is hidden as soon as a
                        // negative-quantity line is added.
                        Label label1 = new Label { Text = Definitions.Translation("TR-00114"), TextColor = Color.FromHex("333333") };
                        row.Children.Add(label);
                        row.Children.Add(cgrid);
                        thead.Children.Add(row);
                        thead.Children.Add(label1);
                        StackLayout hitem = new StackLayout { VerticalOptions = LayoutOptions.FillAndExpand, HorizontalOptions = LayoutOptions.FillAndExpand };
                        StackLayout itemrow = new StackLayout { VerticalOptions = LayoutOptions.FillAndExpand, HorizontalOptions = LayoutOptions.FillAndExpand, BackgroundColor = Color.FromHex("3c5e97") };
                        Label label2 = new Label { Text = Definitions.Translation("TR-00115"), BackgroundColor = Color.FromHex("e6e6e6"), TextColor = Color.FromHex("333333"), FontAttributes = FontAttributes.Bold, FontSize = 14 };
                        // Header for the second section, built with the same Item / nested
                        // three-column layout as the first.
                        Grid itemlistcgrid = new Grid
                        {
                            HorizontalOptions = LayoutOptions.FillAndExpand,
                            VerticalOptions = LayoutOptions.FillAndExpand,
                            ColumnSpacing = 0,
                            RowSpacing = 0
                        };
                        itemlistcgrid.Children.Add(new Label { Text = "Item", TextColor = Color.FromHex("ffffff"), HorizontalOptions = LayoutOptions.FillAndExpand, VerticalOptions = LayoutOptions.FillAndExpand, VerticalTextAlignment = TextAlignment.Center, HorizontalTextAlignment = TextAlignment.Center, FontAttributes = FontAttributes.Bold, FontSize = 14 }, 0, 0);
                        Grid itemlistgrid = new Grid
                        {
                            HorizontalOptions = LayoutOptions.FillAndExpand,
                            VerticalOptions = LayoutOptions.FillAndExpand,
                            ColumnSpacing = 0,
                            RowSpacing = 0
                        };
                        itemlistgrid.Children.Add(new Label { Text = "Qty", TextColor = Color.FromHex("ffffff"), HorizontalOptions = LayoutOptions.FillAndExpand, VerticalOptions = LayoutOptions.FillAndExpand, VerticalTextAlignment = TextAlignment.Center, HorizontalTextAlignment = TextAlignment.Center, FontAttributes = FontAttributes.Bold, FontSize = 14 }, 0, 0);
                        // Unit and line price headers appear only when the payment method is not
                        // "On account". Otherwise empty labels hold columns 1 and 2, so the column
                        // count stays the same.
                        if ((_userType != ALCUserType.DepotClerk_User || _userType == ALCUserType.DepotClerk_User) && payment != "On account")
                        {
                            itemlistgrid.Children.Add(new Label { Text = "Unit Pice", TextColor = Color.FromHex("ffffff"), HorizontalOptions = LayoutOptions.FillAndExpand, VerticalOptions = LayoutOptions.FillAndExpand, VerticalTextAlignment = TextAlignment.Center, HorizontalTextAlignment = TextAlignment.Center, FontAttributes = FontAttributes.Bold, FontSize = 14 }, 1, 0);
                            itemlistgrid.Children.Add(new Label { Text = "Line Pice", TextColor = Color.FromHex("ffffff"), HorizontalOptions = LayoutOptions.FillAndExpand, VerticalOptions = LayoutOptions.FillAndExpand, VerticalTextAlignment = TextAlignment.Center, HorizontalTextAlignment = TextAlignment.Center, FontAttributes = FontAttributes.Bold, FontSize = 14 }, 2, 0);
                        }
                        else
                        {
                            itemlistgrid.Children.Add(new Label(), 1, 0);
                            itemlistgrid.Children.Add(new Label(), 2, 0);
                        }
                        itemlistcgrid.Children.Add(itemlistgrid, 1, 0);
                        Grid.SetColumnSpan(itemlistgrid, 2);
                        // Placeholder for the second section; it is hidden once a
                        // positive-quantity line is added.
                        Label label4 = new Label { Text = Definitions.Translation("TR-00116"), TextColor = Color.FromHex("333333") };
                        itemrow.Children.Add(label2);
                        itemrow.Children.Add(itemlistcgrid);
                        hitem.Children.Add(itemrow);
                        hitem.Children.Add(label4);
                        topStack.Children.Add(thead);
                        topStack.Children.Add(new BoxView { BackgroundColor = Color.Black, HeightRequest = 1, Margin = new Thickness(0, 0, 0, -5), HorizontalOptions = LayoutOptions.FillAndExpand });
                        topStack.Children.Add(hitem);
                        // Each record is routed by the sign of its quantity: negative goes into
                        // thead, positive goes into hitem and the subtotal, and zero is skipped.
                        foreach (ALCOrderLineItem item in data)
                        {
                            // Empty strings become 0.00. Non-empty values go through
                            // Convert.ToDecimal, which parses using the current culture.
                            Decimal localEP = !String.IsNullOrEmpty(item.ExtendedPrice) ? Convert.ToDecimal(item.ExtendedPrice) : Convert.ToDecimal("0.00");
                            Decimal volume = !String.IsNullOrEmpty(item.Volume) ? Convert.ToDecimal(item.Volume) : Convert.ToDecimal("0.00");
                            Decimal upice = !String.IsNullOrEmpty(item.UnitPrice) ? Convert.ToDecimal(item.UnitPrice) : Convert.ToDecimal("0.00");
                            Decimal qty = !String.IsNullOrEmpty(item.Quantity) ? Convert.ToDecimal(item.Quantity) : Convert.ToDecimal("0.00");
                            // With a non-zero volume, the displayed unit price is recomputed as
                            // extended price divided by volume, replacing UnitPrice: ExtendedPrice
                            // 90 and Volume 3 give 30. A zero volume keeps UnitPrice and avoids
                            // dividing by zero.
                            if (!String.IsNullOrEmpty(item.Volume))
                            {
                                if (volume != 0)
                                {
                                    upice = Convert.ToDecimal(localEP / volume);
                                }
                            }
                            if (qty < 0)
                            {
                                if (!String.IsNullOrEmpty(item.Quantity))
                                {
                                    // Hides the first section's placeholder because a real row now
                                    // exists.
                                    label1.IsVisible = false;
                                    // Row layout mirrors the header: item name in column 0 and a
                                    // three-column spec grid spanning columns 1–2.
                                    Grid lgrid = new Grid
                                    {

                                        HorizontalOptions = LayoutOptions.FillAndExpand,
                                        VerticalOptions = LayoutOptions.FillAndExpand,
                                        Margin = new Thickness(0, 0, 0, 1),
                                        RowSpacing = 0,
                                        ColumnSpacing = 0
                                    };
                                    Label labeltitle = new Label
                                    {
                                        Text = item.Item,
                                        VerticalOptions = LayoutOptions.FillAndExpand,
                                        HorizontalOptions = LayoutOptions.FillAndExpand,
                                        HorizontalTextAlignment = TextAlignment.Center,
                                        VerticalTextAlignment = TextAlignment.Center,
                                        LineBreakMode = LineBreakMode.WordWrap
                                    };
                                    Grid lgridspec = new Grid
                                    {
                                        HorizontalOptions = LayoutOptions.FillAndExpand,
                                        VerticalOptions = LayoutOptions.FillAndExpand,
                                        RowSpacing = 0,
                                        ColumnSpacing = 0
                                    };
                                    Label labelqty = new Label
                                    {
                                        VerticalOptions = LayoutOptions.CenterAndExpand,
                                        HorizontalOptions = LayoutOptions.Center,
                                        HorizontalTextAlignment = TextAlignment.Center,
                                        VerticalTextAlignment = TextAlignment.Center
                                    };
                                    // Shown as a positive number: Quantity "-2" parses to -2, is
                                    // negated, and prints "2".
                                    String label1res = !String.IsNullOrEmpty(item.Quantity) ? (-double.Parse(item.Quantity)).ToString() : "0";
                                    if (!String.IsNullOrEmpty(item.Volume))
                                    {
                                        // Volume is appended only when it is positive; quantity
                                        // "-2" with volume 1.5 prints "2(1.5 M3)".
                                        if (volume > Convert.ToDecimal(0) && volume != Convert.ToDecimal(0))
                                        {
                                            label1res += "(" + volume + " M3)";
                                        }
                                    }
                                    labelqty.Text = label1res;
                                    lgridspec.Children.Add(labelqty, 0, 0);
                                    // Empty BoxViews fill the price columns of these rows, which
                                    // never show prices.
                                    lgridspec.Children.Add(new BoxView(), 1, 0);
                                    lgridspec.Children.Add(new BoxView(), 2, 0);
                                    lgrid.Children.Add(labeltitle, 0, 0);
                                    lgrid.Children.Add(lgridspec, 1, 0);
                                    Grid.SetColumnSpan(lgridspec, 2);
                                    // Rows are appended to thead after its header and placeholder,
                                    // so they appear in record order.
                                    thead.Children.Add(lgrid);
                                }

                            }
                            else if (qty > 0)
                            {
                                // subtotal sums the extended prices of positive-quantity lines
                                // only; negative-quantity lines do not reduce it. Lines of 40.00
                                // and 10.00 give 50.00.
                                subtotal = subtotal + localEP;
                                // Hides the second section's placeholder once a positive line
                                // exists.
                                label4.IsVisible = false;
                                Grid lgrid = new Grid
                                {
                                    HorizontalOptions = LayoutOptions.FillAndExpand,
                                    VerticalOptions = LayoutOptions.FillAndExpand,
                                    Margin = new Thickness(0, 0, 0, 1),
                                    ColumnSpacing = 0,
                                    RowSpacing = 0
                                };
                                Label labeltitle = new Label
                                {
                                    Text = item.Item,
                                    VerticalOptions = LayoutOptions.FillAndExpand,
                                    HorizontalOptions = LayoutOptions.FillAndExpand,
                                    VerticalTextAlignment = TextAlignment.Center,
                                    HorizontalTextAlignment = TextAlignment.Center,
                                    LineBreakMode = LineBreakMode.WordWrap
                                };
                                lgrid.Children.Add(labeltitle, 0, 0);
                                Grid lgridspec = new Grid
                                {
                                    HorizontalOptions = LayoutOptions.FillAndExpand,
                                    VerticalOptions = LayoutOptions.FillAndExpand,
                                    ColumnSpacing = 0,
                                    RowSpacing = 0
                                };
                                Label labelqty = new Label
                                {
                                    VerticalOptions = LayoutOptions.FillAndExpand,
                                    HorizontalOptions = LayoutOptions.FillAndExpand,
                                    VerticalTextAlignment = TextAlignment.Center,
                                    HorizontalTextAlignment = TextAlignment.Center,
                                };
                                // Printed without negation; quantity "3" with volume 2 prints "3(2
                                // M3)".
                                String label1res = !String.IsNullOrEmpty(item.Quantity) ? double.Parse(item.Quantity).ToString() : "0";
                                if (!String.IsNullOrEmpty(item.Volume))
                                {
                                    if (volume > Convert.ToDecimal(0) && volume != Convert.ToDecimal(0))
                                    {
                                        label1res += "(" + volume + " M3)";
                                    }
                                }
                                labelqty.Text = label1res;
                                lgridspec.Children.Add(labelqty, 0, 0);
                                // Price labels are filled only when the payment method is not "On
                                // account". Both other paths insert empty labels so that columns 1
                                // and 2 stay occupied and stay aligned with the header.
                                if (_userType != ALCUserType.DepotClerk_User || _userType == ALCUserType.DepotClerk_User)
                                {
                                    if (payment != "On account")
                                    {
                                        // Unit price is upice, which is either UnitPrice or
                                        // ExtendedPrice/Volume from above. The line price is the
                                        // stored extended price.
                                        Label labelprice = new Label
                                        {
                                            VerticalOptions = LayoutOptions.FillAndExpand,
                                            HorizontalOptions = LayoutOptions.FillAndExpand,
                                            Text = "$" + (Convert.ToDecimal(upice)).ToString(),
                                            VerticalTextAlignment = TextAlignment.Center,
                                            HorizontalTextAlignment = TextAlignment.Center
                                        };
                                        lgridspec.Children.Add(labelprice, 1, 0);
                                        Label labelprice1 = new Label
                                        {
                                            VerticalOptions = LayoutOptions.FillAndExpand,
                                            HorizontalOptions = LayoutOptions.FillAndExpand,
                                            Text = "$" + localEP.ToString(),
                                            VerticalTextAlignment = TextAlignment.Center,
                                            HorizontalTextAlignment = TextAlignment.Center
                                        };
                                        lgridspec.Children.Add(labelprice1, 2, 0);
                                    }
                                    else
                                    {
                                        lgridspec.Children.Add(new Label(), 1, 0);
                                        lgridspec.Children.Add(new Label(), 2, 0);
                                    }
                                }
                                else
                                {
                                    lgridspec.Children.Add(new Label(), 1, 0);
                                    lgridspec.Children.Add(new Label(), 2, 0);
                                }
                                lgrid.Children.Add(lgridspec, 1, 0);
                                Grid.SetColumnSpan(lgridspec, 2);
                                // Appended to hitem after its header and placeholder, in record
                                // order.
                                hitem.Children.Add(lgrid);
                            }
                        }
                        // Closing rule under the item sections, added whatever the payment method.
                        topStack.Children.Add(new BoxView { BackgroundColor = Color.Black, HeightRequest = 1, HorizontalOptions = LayoutOptions.FillAndExpand });
                        // Tax is the amount by which the order subtotal exceeds the summed line
                        // prices: OrderSubTotal 56.50 minus subtotal 50.00 gives 6.50. It is
                        // computed for every payment method but shown only when the payment method
                        // is not On account.
                        tax = Convert.ToDecimal(data[0].OrderSubTotal) - subtotal;
                        // Totals rows are shown only when the payment method is not "On account";
                        // on-account receipts end after the item sections.
                        if (payment != "On account")
                        {
                            // Each totals row puts the caption in column 0 and the amount in
                            // column 3. The grid therefore creates four star-sized columns, and
                            // the amount sits in the last one.
                            Grid tgrid = new Grid { HorizontalOptions = LayoutOptions.FillAndExpand };
                            Label label2tx = new Label { Text = Definitions.Translation("TR-00314"), VerticalOptions = LayoutOptions.FillAndExpand, HorizontalOptions = LayoutOptions.FillAndExpand, VerticalTextAlignment = TextAlignment.Center, HorizontalTextAlignment = TextAlignment.Start };
                            // A difference whose text is exactly "0", such as 50 minus 50, is
                            // shown as 0.00. Results that keep a decimal scale, such as 56.50
                            // minus 56.50, already print as 0.00.
                            Label label2tx1 = new Label { Text = "$" + ((tax.ToString() == "0") ? "0.00" : tax.ToString()), VerticalOptions = LayoutOptions.FillAndExpand, HorizontalOptions = LayoutOptions.FillAndExpand, VerticalTextAlignment = TextAlignment.Center, HorizontalTextAlignment = TextAlignment.Center };
                            tgrid.Children.Add(label2tx, 0, 0);
                            tgrid.Children.Add(label2tx1, 3, 0);
                            Grid stgrid = new Grid { HorizontalOptions = LayoutOptions.FillAndExpand };
                            Label label2stx = new Label { Text = Definitions.Translation("TR-00317"), VerticalOptions = LayoutOptions.FillAndExpand, HorizontalOptions = LayoutOptions.FillAndExpand, VerticalTextAlignment = TextAlignment.Center, HorizontalTextAlignment = TextAlignment.Start };
                            // The subtotal is printed from the raw OrderSubTotal string, not from
                            // the computed decimals.
                            Label label2stx1 = new Label { Text = "$" + (data[0].OrderSubTotal), VerticalOptions = LayoutOptions.FillAndExpand, HorizontalOptions = LayoutOptions.FillAndExpand, VerticalTextAlignment = TextAlignment.Center, HorizontalTextAlignment = TextAlignment.Center };
                            stgrid.Children.Add(label2stx, 0, 0);
                            stgrid.Children.Add(label2stx1, 3, 0);
                            // Fees are the gap between the order total and the subtotal: 60.00
                            // minus 56.50 gives 3.50.
                            oraclefees = Convert.ToDecimal(data[0].OrderOracleTotal) - Convert.ToDecimal(data[0].OrderSubTotal);
                            Grid ttgrid = new Grid { HorizontalOptions = LayoutOptions.FillAndExpand };
                            Label label2ttx = new Label { Text = Definitions.Translation("TR-00316"), VerticalOptions = LayoutOptions.FillAndExpand, HorizontalOptions = LayoutOptions.FillAndExpand, VerticalTextAlignment = TextAlignment.Center, HorizontalTextAlignment = TextAlignment.Start };
                            Label label2ttx1 = new Label { Text = "$" + ((oraclefees.ToString() == "0") ? "0.00" : oraclefees.ToString()), VerticalOptions = LayoutOptions.FillAndExpand, HorizontalOptions = LayoutOptions.FillAndExpand, VerticalTextAlignment = TextAlignment.Center, HorizontalTextAlignment = TextAlignment.Center };

                            ttgrid.Children.Add(label2ttx, 0, 0);
                            ttgrid.Children.Add(label2ttx1, 3, 0);

                            Grid fgrid = new Grid { HorizontalOptions = LayoutOptions.FillAndExpand };
                            Label label2tx2 = new Label { Text = Definitions.Translation("TR-00315"), VerticalOptions = LayoutOptions.FillAndExpand, HorizontalOptions = LayoutOptions.FillAndExpand, VerticalTextAlignment = TextAlignment.Center, HorizontalTextAlignment = TextAlignment.Start };
                            // The total is printed from the raw OrderOracleTotal string.
                            Label label2tx3 = new Label { Text = "$" + (data[0].OrderOracleTotal), VerticalOptions = LayoutOptions.FillAndExpand, HorizontalOptions = LayoutOptions.FillAndExpand, VerticalTextAlignment = TextAlignment.Center, HorizontalTextAlignment = TextAlignment.Center };
                            fgrid.Children.Add(label2tx2, 0, 0);
                            fgrid.Children.Add(label2tx3, 3, 0);

                            // Rows are added in the order tax, subtotal, fees, total.
                            topStack.Children.Add(tgrid);
                            topStack.Children.Add(stgrid);
                            topStack.Children.Add(ttgrid);
                            topStack.Children.Add(fgrid);
                        }
                        // Everything in topStack scrolls together inside the receipt area.
                        scrollview.Content = topStack;
                        mainLayout.Children.Add(scrollview);
                        // Closing message below the scrolled receipt, shown only when the receipt
                        // was built.
                        mainLayout.Children.Add(new Label { Text = "\n" + Definitions.Translation("TR-00311"), VerticalOptions = LayoutOptions.Center, HorizontalOptions = LayoutOptions.CenterAndExpand, FontAttributes = FontAttributes.Bold });
                    }
                    else
                    {
                        // Reached when the first record has an error message or an empty total;
                        // this shows the same message text as the other fallbacks, without a fixed
                        // width.
                        Label label2 = new Label { Text = Definitions.Translation("TR-00312") + "\n\n" + Definitions.Translation("TR-00313"), VerticalOptions = LayoutOptions.Center, HorizontalOptions = LayoutOptions.CenterAndExpand, FontAttributes = FontAttributes.Bold };
                        mainLayout.Children.Add(label2);
                    }
                }
                else if (data.Count == 0)
                {
                    // The lookup returned no records, so the fallback message is shown with a
                    // fixed width of 300.
                    mainLayout.Children.Clear();
                    Label lableq = new Label { Text = Definitions.Translation("TR-00312") + "\n\n" + Definitions.Translation("TR-00313"), WidthRequest = 300, HorizontalOptions = LayoutOptions.Center, VerticalOptions = LayoutOptions.Center, FontAttributes = FontAttributes.Bold };
                    mainLayout.Children.Add(lableq);
                }
            }
            else
            {
                // No order id, so App.Session is never queried.
                mainLayout.Children.Clear();
                Label lableq = new Label { Text = Definitions.Translation("TR-00312") + "\n\n" + Definitions.Translation("TR-00313"), WidthRequest = 300, HorizontalOptions = LayoutOptions.Center, VerticalOptions = LayoutOptions.Center, FontAttributes = FontAttributes.Bold };
                mainLayout.Children.Add(lableq);
            }

            // The constructor appends this layout to the page column just before the continue
            // button.
            return mainLayout;
        }
    }
}
