/*
 * Builds and drives an order summary page from an ALCOrderSummaryData object. The constructor
 * sorts the ordered lines into four lists by item type on a background task. DisplaySummary then
 * builds the whole layout on the main thread: either gas and hard-goods sections or returned and
 * sold sections, chosen from the user type and session flags, followed by order details, an
 * optional print-name and signature area, a notify-contact picker and a continue button. The
 * button checks the name and signature, may record a PO, and hands the data and the chosen contact
 * id to ProcessOrder. The public result methods then either reset the global order state or
 * restore the page, and hand the outcome to the root page. The methods share _orderSummaryData,
 * selectedContactId, the signature fields and the saved previous content.
 */
using System;
using System.Collections.Generic;
using Xamarin.Forms;
using Newtonsoft.Json;
using System.Threading.Tasks;

namespace DorsaTra.AlexMobile
{
	public class PG_OrderSummary : ALCBasePage
	{
		/// <summary>
		/// Set from the constructor argument by an `as` cast and read by every later step;
		/// ProcessOrder and the result methods write the signature, print name, order id and
		/// notification fields back into it.
		/// </summary>
		public ALCOrderSummaryData _orderSummaryData;
		/// <summary>
		/// Becomes true only when the current user's dictionary holds a true value for the
		/// contact-creation key; while true, the picker gets a trailing entry that opens contact
		/// creation instead of selecting someone.
		/// </summary>
		bool allowCreateUser = false;
		/// <summary>
		/// Mirrors the last state passed to NotificationStatus and is copied into
		/// NotificationSuccess there.
		/// </summary>
		bool notificationSent = false;

		/// <summary>
		/// Static, so one value is shared by every instance of the page. This page only reads it: a
		/// PO record is created on continue only when it equals "Recurring" and the order has a PO
		/// number.
		/// </summary>
		public static string POToInsert = "";

		/// <summary>
		/// Backing field for gasesList; the getter creates it on first use, so the constructor loop
		/// can Add without initialising it first.
		/// </summary>
		List<ALCOrderLineItem> _gasesList;
		/// <summary>
		/// Lazily created list of Gas lines. Assigning null through the setter is harmless, because
		/// the next get replaces it with a new empty list.
		/// </summary>
		public List<ALCOrderLineItem> gasesList
		{
			get
			{
				if (_gasesList == null)
				{
					_gasesList = new List<ALCOrderLineItem>();
				}
				return _gasesList;
			}
			set
			{
				_gasesList = value;
			}
		}

		/// <summary>
		/// Backing field for hardgoodsList, created on first read by the getter below.
		/// </summary>
		public List<ALCOrderLineItem> _hardgoodsList;
		/// <summary>
		/// Lazily created list of HardGoods lines, filled by the constructor and read by the
		/// hard-goods section.
		/// </summary>
		public List<ALCOrderLineItem> hardgoodsList
		{
			get
			{
				if (_hardgoodsList == null)
				{
					_hardgoodsList = new List<ALCOrderLineItem>();
				}
				return _hardgoodsList;
			}
			set
			{
				_hardgoodsList = value;
			}
		}

		/// <summary>
		/// Backing field for returnList, created on first read.
		/// </summary>
		List<ALCOrderLineItem> _returnList;
		/// <summary>
		/// Lazily created list of Return lines, shown in the returns section, where each line's
		/// ReturnedQuantity may be raised.
		/// </summary>
		public List<ALCOrderLineItem> returnList
		{
			get
			{
				if (_returnList == null)
				{
					_returnList = new List<ALCOrderLineItem>();
				}
				return _returnList;
			}
			set
			{
				_returnList = value;
			}
		}

		/// <summary>
		/// Backing field for soldList, created on first read.
		/// </summary>
		public List<ALCOrderLineItem> _soldList;
		/// <summary>
		/// Lazily created list of Sold lines, shown in the sold section, where each line's
		/// OrderedQuantity may be raised.
		/// </summary>
		public List<ALCOrderLineItem> soldList
		{
			get
			{
				if (_soldList == null)
				{
					_soldList = new List<ALCOrderLineItem>();
				}
				return _soldList;
			}
			set
			{
				_soldList = value;
			}
		}

		/// <summary>
		/// Copied from the summary data in the constructor. Together with the session flags it
		/// decides which sections, fields and checks apply.
		/// </summary>
		public ALCUserType _userType;
		/// <summary>
		/// Replaced in DisplaySummary by the session's current-user dictionary. ResetNotifyPicker
		/// reads its "OFD_ContactId" entry for end users, so that key must be present for them.
		/// </summary>
		public Dictionary<string, string> currentUser = new Dictionary<string, string>();

		/// <summary>
		/// Set to true only by ProcessSignature. The continue handler blocks or warns while it is
		/// still false.
		/// </summary>
		bool _orderSigned = false;

		Picker notifyPicker;
		/// <summary>
		/// Contacts offered in the picker, loaded in DisplaySummary; CreatedContact appends to it.
		/// </summary>
		List<ALCNotifies> notifiesList;
		/// <summary>
		/// Id of the contact to notify. Null or empty means nobody is chosen, which
		/// OrderPlacementResult turns into DidHaveWhoToNotify = false.
		/// </summary>
		string selectedContactId;

		/// <summary>
		/// Root stack that each section container and the details stack are built on; it is wrapped
		/// by the top menu before it becomes the page content.
		/// </summary>
		public StackLayout layout;

		/// <summary>
		/// Created only for depot clerk and ESR users. ProcessSignature needs it, together with
		/// layoutSignature, to exist.
		/// </summary>
		Image signatureImage;
		/// <summary>
		/// Created only for depot clerk and ESR users, so ProcessOrder checks it for null before
		/// reading its text.
		/// </summary>
		Entry entry_PrintName;

		StackLayout layoutSignature;
		/// <summary>
		/// Stays empty until a signature arrives; ProcessOrder copies it into the order's Signature
		/// either way.
		/// </summary>
		String base64encodedSignature = "";

		/// <summary>
		/// Saved by the continue handler before the busy state is shown, and put back by the
		/// failure branch of OrderPlacementResult.
		/// </summary>
		View previousContent;
		/// <summary>
		/// Kept so the failure branch can enable the button again after the click handler disabled
		/// it.
		/// </summary>
		ALCButton btnContinue;

		/// <summary>
		/// Sets the title, icon and background right away, then does the list sorting and the
		/// layout on a background task, so the page starts with no content. The parameters argument
		/// is expected to be an ALCOrderSummaryData; DisplaySummary is called even when it is null.
		/// </summary>
		public PG_OrderSummary(object parameters = null)
		{

			this.Title = Definitions.Translation("TR-00112");
			this.Icon = "iconOrderSummary.png";
			this.BackgroundColor = Definitions.ALCPageBackground250;

			// The lists are filled before DisplaySummary runs inside the same task, so every
			// section sees the complete lists.
			Task.Run(delegate
			{
				if (parameters != null)
				{
					_orderSummaryData = parameters as ALCOrderSummaryData;
					_userType = _orderSummaryData.userType;

					// Only the dictionary values are used. The four checks are independent, so a
					// line lands in at most one list, and lines of any other item type are not
					// shown in the sections.
					foreach (var keyval in _orderSummaryData.OrderedItems)
					{
						ALCOrderLineItem _orderLine = keyval.Value;

						if (_orderLine.ItemType == ALCOrderLineItemType.Gas)
						{
							gasesList.Add(_orderLine);
						}

						if (_orderLine.ItemType == ALCOrderLineItemType.HardGoods)
						{
							hardgoodsList.Add(_orderLine);
						}

						if (_orderLine.ItemType == ALCOrderLineItemType.Return)
						{
							returnList.Add(_orderLine);
						}

						if (_orderLine.ItemType == ALCOrderLineItemType.Sold)
						{
							soldList.Add(_orderLine);
						}
					}
				}

				// Runs on the background thread; DisplaySummary moves the actual view work to the
				// main thread itself.
				DisplaySummary();
			});
		}

		/// <summary>
		/// Logs the page view on the calling thread, then builds every view inside
		/// BeginInvokeOnMainThread, because the views are created and assigned to Content there.
		/// Content is replaced only at the very end, so nothing is shown until the whole tree is
		/// ready.
		/// </summary>
		public void DisplaySummary()
		{
			GASConnect.Track_App_Page("Commande_Sommaire");

			Device.BeginInvokeOnMainThread(() =>
			{
				layout = new StackLayout
				{
					HorizontalOptions = LayoutOptions.Fill,
					BackgroundColor = Definitions.Color245,
					Spacing = 0
				};

				// Gas and hard-goods sections appear for end users, ESR users or a depot
				// replenishment or hard-goods order, but not during an ESR pickup. Checked case by
				// case, this condition and the returns/sold condition below are never both true,
				// and both are false for other user types with no flags set.
				if (this._userType == ALCUserType.End_User || this._userType == ALCUserType.ALC_ESR_User || App.Session.replenishingDepot || App.Session.orderHardGoods)
				{
					if (!App.Session.esrPickup)
					{
						// Each section is a separate container on layout. Its rows go into the
						// container's Canvas in the order they are added here.
						ALCContainer container = new ALCContainer(layout);


						StackLayout lastheader = new StackLayout
						{
							Orientation = StackOrientation.Horizontal,
							HorizontalOptions = LayoutOptions.FillAndExpand,
							BackgroundColor = Color.FromHex("e6e6e6"),
							HeightRequest = 50
						};
						Label lbCyllTitle = new Label
						{
							TextColor = Color.FromHex("333333"),
							Text = Definitions.Translation("TR-00066"),
							FontAttributes = FontAttributes.Bold,
							FontSize = 16,
							HorizontalOptions = LayoutOptions.Start,
							VerticalOptions = LayoutOptions.Center
						};
						// Sums the ordered quantities of all gas lines for the header; lines of 2
						// and 3 give "5" followed by the TR-00067 text, and an empty list gives
						// "0".
						double TotalQty = 0;
						foreach (ALCOrderLineItem line in gasesList)
						{
							TotalQty = TotalQty + line.OrderedQuantity;
						}
						string qtyStr2 = TotalQty + " " + Definitions.Translation("TR-00067");
						Label lastqtyBlueLabel = new Label
						{
							TextColor = Color.FromHex("333333"),
							Text = qtyStr2,
							FontAttributes = FontAttributes.Bold,
							FontSize = 14,
							HorizontalOptions = LayoutOptions.End,
							VerticalOptions = LayoutOptions.Center
						};
						lastheader.Children.Add(new BoxView { WidthRequest = 10 });
						lastheader.Children.Add(lbCyllTitle);
						lastheader.Children.Add(new BoxView { WidthRequest = 10, HorizontalOptions = LayoutOptions.CenterAndExpand });
						lastheader.Children.Add(lastqtyBlueLabel);
						lastheader.Children.Add(new BoxView { WidthRequest = 10 });
						// A black line opens and closes each section (see the end of the gas
						// block), while gray lines separate the header from each row.
						Definitions.AddHorizontalSeparatorLine(container.Canvas, Color.Black, 1);
						container.Canvas.Children.Add(lastheader);

						// Each gas row holds a spacer, the cylinder icon, a title and description
						// column, and a quantity badge on the right.
						foreach (ALCOrderLineItem line in gasesList)
						{
							Definitions.AddHorizontalSeparatorLine(container.Canvas, Color.Gray, 1);

							StackLayout lindeRow = new StackLayout
							{
								Orientation = StackOrientation.Horizontal,
								HorizontalOptions = LayoutOptions.FillAndExpand,
								HeightRequest = 50

							};



							lindeRow.Children.Add(new BoxView { WidthRequest = 10 });
							// The icon is chosen from the item's cylinder picture and colour; its
							// size and alignment are then forced so the rows line up.
							Image tankImg = Definitions.GetCylinderIcon(line.ItemObject.ItemCylinderPicture, line.ItemObject.ItemCylinderColor);
							tankImg.HorizontalOptions = LayoutOptions.Start;
							tankImg.VerticalOptions = LayoutOptions.End;
							tankImg.WidthRequest = 30;
							tankImg.HeightRequest = 50;
							lindeRow.Children.Add(new BoxView { WidthRequest = 15 });
							lindeRow.Children.Add(tankImg);
							lindeRow.Children.Add(new BoxView { WidthRequest = 15 });
							StackLayout descStack = new StackLayout
							{
								HorizontalOptions = LayoutOptions.StartAndExpand,
								MinimumWidthRequest = 170
							};
							Label titlelbl = new Label
							{
								TextColor = Color.FromHex("333333"),
								Text = line.ItemObject.ItemBoth,
								FontAttributes = FontAttributes.Bold,
								FontSize = 14,
								VerticalOptions = LayoutOptions.Center
							};
							descStack.Children.Add(titlelbl);
							Label descriptionlbl = new Label
							{
								TextColor = Color.FromHex("333333"),
								Text = line.ItemObject.ItemShortDescription + " - " + (line.ItemObject.PrimaryUOM != null ? line.ItemObject.PrimaryUOM : ""),
								FontSize = 12,
								VerticalOptions = LayoutOptions.Center
							};
							descStack.Children.Add(descriptionlbl);
							lindeRow.Children.Add(descStack);

							StackLayout amountStack = new StackLayout
							{
								HorizontalOptions = LayoutOptions.End,
								VerticalOptions = LayoutOptions.FillAndExpand,
								WidthRequest = 80,
								HeightRequest = 50
							};

							AbsoluteLayout tAL = new AbsoluteLayout
							{
								WidthRequest = 80,
								HeightRequest = 50
							};

							RelativeLayout tRL = new RelativeLayout
							{
								WidthRequest = 80,
								HeightRequest = 50
							};

							// Badge background; the quantity label placed below sits on top of it.
							Image TqBgImg = new Image
							{
								Source = Xamarin.Forms.ImageSource.FromResource("DorsaTra.AlexMobile.Images.qtyBg.png"),
								WidthRequest = 40,
								HeightRequest = 40,
								Aspect = Aspect.AspectFit,
								HorizontalOptions = LayoutOptions.Center,
								VerticalOptions = LayoutOptions.Center
							};
							amountStack.Children.Add(tAL);
							// The image and the quantity label get the same absolute bounds, and
							// the label is added afterwards, so the number is drawn centred over
							// the badge image.
							AbsoluteLayout.SetLayoutBounds(TqBgImg, new Rectangle(20, 5, 50, 50));
							AbsoluteLayout.SetLayoutFlags(TqBgImg, AbsoluteLayoutFlags.None);
							tAL.Children.Add(TqBgImg);

							Label TBlbl = new Label
							{
								TextColor = Definitions.ColorBrandBlue,
								Text = line.OrderedQuantity.ToString(),
								FontAttributes = FontAttributes.Bold,
								FontSize = 18,
								HorizontalOptions = LayoutOptions.Center,
								VerticalOptions = LayoutOptions.Center,
								WidthRequest = 40,
								HeightRequest = 40,
								HorizontalTextAlignment = TextAlignment.Center,
								VerticalTextAlignment = TextAlignment.Center
							};
							AbsoluteLayout.SetLayoutBounds(TBlbl, new Rectangle(20, 5, 50, 50));
							AbsoluteLayout.SetLayoutFlags(TBlbl, AbsoluteLayoutFlags.None);
							tAL.Children.Add(TBlbl);

							lindeRow.Children.Add(amountStack);

							// Gas rows get a 5-unit spacer both before and after them; the
							// hard-goods rows below only get one before.
							Definitions.AddHorizontalSeparator(container.Canvas, 5);
							container.Canvas.Children.Add(lindeRow);
							Definitions.AddHorizontalSeparator(container.Canvas, 5);
						}

						// When there are no gas lines, a single row with the TR-00083 text
						// replaces the item rows under the header.
						if (gasesList.Count == 0)
						{
							Definitions.AddHorizontalSeparatorLine(container.Canvas, Color.Gray, 1);

							StackLayout noneLabel = new StackLayout
							{
								Orientation = StackOrientation.Horizontal,
								HorizontalOptions = LayoutOptions.FillAndExpand,
								HeightRequest = 30
							};

							Label emptyLabel = new Label
							{
								TextColor = Color.FromHex("333333"),
								Text = Definitions.Translation("TR-00083"),
								FontSize = 14,
								HorizontalOptions = LayoutOptions.Start,
								VerticalOptions = LayoutOptions.CenterAndExpand
							};
							noneLabel.Children.Add(new BoxView { WidthRequest = 10 });
							noneLabel.Children.Add(emptyLabel);
							container.Canvas.Children.Add(noneLabel);
						}
						Definitions.AddHorizontalSeparatorLine(container.Canvas, Color.Black, 1);

						// The hard-goods section repeats the gas layout with its own title, unit
						// text and empty text.
						ALCContainer goodsContainer = new ALCContainer(layout);


						StackLayout goodsheader = new StackLayout
						{
							Orientation = StackOrientation.Horizontal,
							HorizontalOptions = LayoutOptions.FillAndExpand,
							BackgroundColor = Color.FromHex("e6e6e6"),
							HeightRequest = 50
						};
						Label lbHeaderTitle = new Label
						{
							TextColor = Color.FromHex("333333"),
							Text = Definitions.Translation("TR-00068"),
							FontAttributes = FontAttributes.Bold,
							FontSize = 16,
							HorizontalOptions = LayoutOptions.Start,
							VerticalOptions = LayoutOptions.Center
						};

						// Total of ordered hard-goods quantities for the header, summed the same
						// way as the gas total.
						double TotalHGoodsQty = 0;
						foreach (ALCOrderLineItem line in hardgoodsList)
						{
							TotalHGoodsQty = TotalHGoodsQty + line.OrderedQuantity;
						}

						string qtyStr = TotalHGoodsQty + " " + Definitions.Translation("TR-00063");

						Label qtyBlueLabel = new Label
						{
							TextColor = Color.FromHex("333333"),
							Text = qtyStr,
							FontAttributes = FontAttributes.Bold,
							FontSize = 14,
							HorizontalOptions = LayoutOptions.End,
							VerticalOptions = LayoutOptions.Center
						};
						goodsheader.Children.Add(new BoxView { WidthRequest = 10 });
						goodsheader.Children.Add(lbHeaderTitle);
						goodsheader.Children.Add(new BoxView { WidthRequest = 10, HorizontalOptions = LayoutOptions.CenterAndExpand });
						goodsheader.Children.Add(qtyBlueLabel);
						goodsheader.Children.Add(new BoxView { WidthRequest = 10 });
						Definitions.AddHorizontalSeparatorLine(goodsContainer.Canvas, Color.Black, 1);
						goodsContainer.Canvas.Children.Add(goodsheader);

						foreach (ALCOrderLineItem line in hardgoodsList)
						{
							Definitions.AddHorizontalSeparatorLine(goodsContainer.Canvas, Color.Gray, 1);

							StackLayout lindeRow = new StackLayout
							{
								Orientation = StackOrientation.Horizontal,
								HorizontalOptions = LayoutOptions.FillAndExpand,
								HeightRequest = 50

							};



							lindeRow.Children.Add(new BoxView { WidthRequest = 10 });
							Image tankImg = Definitions.GetCylinderIcon(line.ItemObject.ItemCylinderPicture, line.ItemObject.ItemCylinderColor);
							tankImg.HorizontalOptions = LayoutOptions.Start;
							tankImg.VerticalOptions = LayoutOptions.End;
							tankImg.WidthRequest = 30;
							tankImg.HeightRequest = 50;
							lindeRow.Children.Add(new BoxView { WidthRequest = 15 });
							lindeRow.Children.Add(tankImg);
							lindeRow.Children.Add(new BoxView { WidthRequest = 15 });
							// Unlike the gas rows, the description column here has a fixed 170
							// width request and fills the row.
							StackLayout descStack = new StackLayout
							{
								HorizontalOptions = LayoutOptions.FillAndExpand,
								WidthRequest = 170
							};
							Label titlelbl = new Label
							{
								TextColor = Color.FromHex("333333"),
								Text = line.ItemObject.ItemBoth,
								FontAttributes = FontAttributes.Bold,
								FontSize = 14,
								VerticalOptions = LayoutOptions.Center
							};
							descStack.Children.Add(titlelbl);
							Label descriptionlbl = new Label
							{
								TextColor = Color.FromHex("333333"),
								Text = line.ItemObject.ItemShortDescription + " - " + (line.ItemObject.PrimaryUOM != null ? line.ItemObject.PrimaryUOM : ""),
								FontSize = 12,
								VerticalOptions = LayoutOptions.Center
							};
							descStack.Children.Add(descriptionlbl);
							lindeRow.Children.Add(descStack);

							StackLayout amountStack = new StackLayout
							{
								HorizontalOptions = LayoutOptions.End,
								VerticalOptions = LayoutOptions.FillAndExpand,
								WidthRequest = 80,
								HeightRequest = 50
							};

							AbsoluteLayout tAL = new AbsoluteLayout
							{
								WidthRequest = 80,
								HeightRequest = 50
							};

							RelativeLayout tRL = new RelativeLayout
							{
								WidthRequest = 80,
								HeightRequest = 50
							};

							Image TqBgImg = new Image
							{
								Source = Xamarin.Forms.ImageSource.FromResource("DorsaTra.AlexMobile.Images.qtyBg.png"),
								WidthRequest = 40,
								HeightRequest = 40,
								Aspect = Aspect.AspectFit,
								HorizontalOptions = LayoutOptions.Center,
								VerticalOptions = LayoutOptions.Center
							};
							amountStack.Children.Add(tAL);
							// The badge here sits at y 0 rather than 5 as in the gas rows, and the
							// label at 478 matches it so the two still overlap.
							AbsoluteLayout.SetLayoutBounds(TqBgImg, new Rectangle(20, 0, 50, 50));
							AbsoluteLayout.SetLayoutFlags(TqBgImg, AbsoluteLayoutFlags.None);
							tAL.Children.Add(TqBgImg);

							Label TBlbl = new Label
							{
								TextColor = Definitions.ColorBrandBlue,
								Text = line.OrderedQuantity.ToString(),
								FontAttributes = FontAttributes.Bold,
								FontSize = 18,
								HorizontalOptions = LayoutOptions.Center,
								VerticalOptions = LayoutOptions.Center,
								WidthRequest = 40,
								HeightRequest = 40,
								HorizontalTextAlignment = TextAlignment.Center,
								VerticalTextAlignment = TextAlignment.Center
							};
							AbsoluteLayout.SetLayoutBounds(TBlbl, new Rectangle(20, 0, 50, 50));
							AbsoluteLayout.SetLayoutFlags(TBlbl, AbsoluteLayoutFlags.None);
							tAL.Children.Add(TBlbl);

							lindeRow.Children.Add(amountStack);

							Definitions.AddHorizontalSeparator(goodsContainer.Canvas, 5);
							goodsContainer.Canvas.Children.Add(lindeRow);
						}

						// Placeholder row with the TR-00088 text when the hard-goods list is
						// empty.
						if (hardgoodsList.Count == 0)
						{
							Definitions.AddHorizontalSeparatorLine(goodsContainer.Canvas, Color.Gray, 1);

							StackLayout noneLabel = new StackLayout
							{
								Orientation = StackOrientation.Horizontal,
								HorizontalOptions = LayoutOptions.FillAndExpand,
								HeightRequest = 30
							};

							Label emptyLabel = new Label
							{
								TextColor = Color.FromHex("333333"),
								Text = Definitions.Translation("TR-00088"),
								FontSize = 14,
								HorizontalOptions = LayoutOptions.Start,
								VerticalOptions = LayoutOptions.CenterAndExpand
							};
							noneLabel.Children.Add(new BoxView { WidthRequest = 10 });
							noneLabel.Children.Add(emptyLabel);
							goodsContainer.Canvas.Children.Add(noneLabel);
						}
						Definitions.AddHorizontalSeparatorLine(goodsContainer.Canvas, Color.Black, 1);
					}
				}

				// The returns and sold sections appear for a depot clerk outside replenishment and
				// hard-goods ordering, or for any ESR pickup.
				if ((this._userType == ALCUserType.DepotClerk_User && !App.Session.replenishingDepot && !App.Session.orderHardGoods) || App.Session.esrPickup)
				{
					ALCContainer returnContainer = new ALCContainer(layout);

					StackLayout returnHeader = new StackLayout
					{
						Orientation = StackOrientation.Horizontal,
						HorizontalOptions = LayoutOptions.FillAndExpand,
						BackgroundColor = Color.FromHex("e6e6e6"),
						HeightRequest = 50
					};
					Label lbReturnTitle = new Label
					{
						TextColor = Color.FromHex("333333"),
						Text = Definitions.Translation("TR-00113"),
						FontAttributes = FontAttributes.Bold,
						FontSize = 16,
						HorizontalOptions = LayoutOptions.Start,
						VerticalOptions = LayoutOptions.Center
					};
					// The count in the header is the number of return lines, not the sum of their
					// quantities; two lines of 3 each show "2".
					string qtyStr = returnList.Count + " " + Definitions.Translation("TR-00063");
					Label qtyGrayLabel = new Label
					{
						TextColor = Color.FromHex("333333"),
						Text = qtyStr,
						FontAttributes = FontAttributes.Bold,
						FontSize = 14,
						HorizontalOptions = LayoutOptions.End,
						VerticalOptions = LayoutOptions.Center
					};

					returnHeader.Children.Add(new BoxView { WidthRequest = 10 });
					returnHeader.Children.Add(lbReturnTitle);
					returnHeader.Children.Add(new BoxView { WidthRequest = 10, HorizontalOptions = LayoutOptions.CenterAndExpand });
					returnHeader.Children.Add(qtyGrayLabel);
					returnHeader.Children.Add(new BoxView { WidthRequest = 10 });

					Definitions.AddHorizontalSeparatorLine(returnContainer.Canvas, Color.Gray, 1);
					returnContainer.Canvas.Children.Add(returnHeader);

					foreach (ALCOrderLineItem line in returnList)
					{
						// Raises the displayed quantity to the number of scanned items. A line
						// with ReturnedQuantity 1 and three items becomes 3, and the change is
						// written into the shared line object, so it is also sent with the order.
						if (line.ReturnedQuantity < line.ItemObjectList.Count)
						{
							line.ReturnedQuantity = line.ItemObjectList.Count;
						}

						Definitions.AddHorizontalSeparatorLine(returnContainer.Canvas, Color.Gray, 1);

						StackLayout returnRow = new StackLayout
						{
							Orientation = StackOrientation.Horizontal,
							HorizontalOptions = LayoutOptions.FillAndExpand,
							MinimumHeightRequest = 50

						};

						// The sentinel "[COD_NoBarcode]" is shown as "- NA -"; any other barcode
						// name is shown as it is.
						string barcode = line.ItemObject.BarcodeName;

						if (line.ItemObject.BarcodeName == "[COD_NoBarcode]")
						{
							barcode = "- NA -";
						}
						else
						{
							barcode = line.ItemObject.BarcodeName;
						}

						// If there is more than 1 item in the list then there will be more than 1 barcode selected.
						if (line.ItemObjectList != null && line.ItemObjectList.Count > 1)
						{
							// Example: items with barcodes "A", the sentinel, then "C" build
							// "A,\r\n- NA -,\r\nC", which shows three lines in the 80-wide label.
							barcode = "";
							for (int i = 0; i < line.ItemObjectList.Count; i++)
							{
								// If it's not the first item in the list put a comma and newline before the next barcode.
								string cln = ",\r\n";
								// If it's the first item in the list (i == 0) then just use and emptystring instead of a comma and newline.
								if (i == 0)
								{
									cln = "";
								}

								// Append "- NA -" to the label if the current item has no barcode.
								if (line.ItemObjectList[i].BarcodeName == "[COD_NoBarcode]")
								{
									barcode = barcode + cln + "- NA -";
								}
								else
								{
									barcode = barcode + cln + line.ItemObjectList[i].BarcodeName;
								}
							}
						}

						// The fixed 80 width keeps the barcode column aligned across rows, and
						// multi-barcode text wraps downward inside it.
						Label barcodeLabel = new Label
						{
							TextColor = Color.FromHex("333333"),
							Text = barcode,
							WidthRequest = 80,
							FontSize = 14,
							VerticalOptions = LayoutOptions.CenterAndExpand
						};

						StackLayout descriptionStack = new StackLayout
						{
							HorizontalOptions = LayoutOptions.StartAndExpand,
							WidthRequest = 170
						};

						Label titlelbl = new Label
						{
							TextColor = Color.FromHex("333333"),
							Text = line.Name,
							FontAttributes = FontAttributes.Bold,
							FontSize = 14,
							VerticalOptions = LayoutOptions.Center,
							HorizontalOptions = LayoutOptions.StartAndExpand
						};
						descriptionStack.Children.Add(titlelbl);

						Label descriptionlbl = new Label
						{
							TextColor = Color.FromHex("333333"),
							Text = line.ItemObject.ItemShortDescription + " - " + (line.ItemObject.PrimaryUOM != null ? line.ItemObject.PrimaryUOM : ""),
							FontSize = 12,
							VerticalOptions = LayoutOptions.Center,
							HorizontalOptions = LayoutOptions.StartAndExpand
						};
						descriptionStack.Children.Add(descriptionlbl);

						// Shows the possibly raised ReturnedQuantity from the check at the top of
						// the loop.
						Label qtyLabel = new Label
						{
							TextColor = Color.FromHex("333333"),
							Text = line.ReturnedQuantity.ToString(),
							FontSize = 14,
							VerticalOptions = LayoutOptions.CenterAndExpand,
							HorizontalOptions = LayoutOptions.End
						};

						// Row order: left spacer, barcode, description column, and the quantity
						// pushed to the end.
						returnRow.Children.Add(new BoxView { WidthRequest = 10 });
						returnRow.Children.Add(barcodeLabel);
						returnRow.Children.Add(new BoxView { WidthRequest = 5 });
						returnRow.Children.Add(descriptionStack);
						returnRow.Children.Add(new BoxView { WidthRequest = 5 });
						returnRow.Children.Add(qtyLabel);
						returnRow.Children.Add(new BoxView { WidthRequest = 10 });
						returnContainer.Canvas.Children.Add(returnRow);
					}

					// Placeholder row with the TR-00114 text when there are no return lines.
					if (returnList.Count == 0)
					{
						Definitions.AddHorizontalSeparatorLine(returnContainer.Canvas, Color.Gray, 1);

						StackLayout noneLabel = new StackLayout
						{
							Orientation = StackOrientation.Horizontal,
							HorizontalOptions = LayoutOptions.FillAndExpand,
							HeightRequest = 30
						};

						Label emptyLabel = new Label
						{
							TextColor = Color.FromHex("333333"),
							Text = Definitions.Translation("TR-00114"),
							FontSize = 14,
							HorizontalOptions = LayoutOptions.Start,
							VerticalOptions = LayoutOptions.CenterAndExpand
						};
						noneLabel.Children.Add(new BoxView { WidthRequest = 10 });
						noneLabel.Children.Add(emptyLabel);
						returnContainer.Canvas.Children.Add(noneLabel);
					}
					Definitions.AddHorizontalSeparatorLine(returnContainer.Canvas, Color.Black, 1);

					// The sold section follows the returns section, with the same barcode logic
					// plus an accumulated volume column.
					ALCContainer soldContainer = new ALCContainer(layout);

					StackLayout soldHeader = new StackLayout
					{
						Orientation = StackOrientation.Horizontal,
						HorizontalOptions = LayoutOptions.FillAndExpand,
						BackgroundColor = Color.FromHex("e6e6e6"),
						HeightRequest = 50
					};

					Label lbSoldTitle = new Label
					{
						TextColor = Color.FromHex("333333"),
						Text = Definitions.Translation("TR-00115"),
						FontAttributes = FontAttributes.Bold,
						FontSize = 16,
						HorizontalOptions = LayoutOptions.Start,
						VerticalOptions = LayoutOptions.Center
					};

					// We need this check to see if we should display the [M3] prefix next to the number.
					//  - We only do it when there is at least 1 item in the list.
					//  - We do it only if the item.BarcodeVariableVolume is not null or "0".
					//  - We do it only if the userType is a DepotClerk.
					bool volumeBarcodeUsed = false;
					// The volume check compares text exactly, so only null and the exact string
					// "0" count as no volume; "0.00" or "" would still add the [M3] prefix.
					foreach (ALCOrderLineItem line in soldList)
					{
						if (line.ItemObject.BarcodeVariableVolume != null && line.ItemObject.BarcodeVariableVolume != "0")
						{
							if ((this._userType == ALCUserType.DepotClerk_User && !App.Session.replenishingDepot && !App.Session.orderHardGoods) || App.Session.esrPickup)
							{
								volumeBarcodeUsed = true;
							}
						}
					}

					// Get the total sold items qty for the Summary.
					string soldQtyStr = soldList.Count + " " + Definitions.Translation("TR-00063");
					if (volumeBarcodeUsed)
					{
						// Add the [M3] prefix to the total count.
						soldQtyStr = "[M3] " + soldQtyStr;
					}

					Label qtySoldLabel = new Label
					{
						TextColor = Color.FromHex("333333"),
						Text = soldQtyStr,
						FontAttributes = FontAttributes.Bold,
						FontSize = 14,
						HorizontalOptions = LayoutOptions.End,
						VerticalOptions = LayoutOptions.Center
					};

					soldHeader.Children.Add(new BoxView { WidthRequest = 10 });
					soldHeader.Children.Add(lbSoldTitle);
					soldHeader.Children.Add(new BoxView { WidthRequest = 10, HorizontalOptions = LayoutOptions.CenterAndExpand });
					soldHeader.Children.Add(qtySoldLabel);
					soldHeader.Children.Add(new BoxView { WidthRequest = 10 });

					Definitions.AddHorizontalSeparatorLine(soldContainer.Canvas, Color.Gray, 1);
					soldContainer.Canvas.Children.Add(soldHeader);

					foreach (ALCOrderLineItem line in soldList)
					{
						Definitions.AddHorizontalSeparatorLine(soldContainer.Canvas, Color.Gray, 1);

						StackLayout soldRow = new StackLayout
						{
							Orientation = StackOrientation.Horizontal,
							HorizontalOptions = LayoutOptions.FillAndExpand,
							MinimumHeightRequest = 50

						};

						// Single-barcode text for the row, replaced below by a joined list when
						// the line has several items.
						string barcode = line.ItemObject.BarcodeName;

						if (line.ItemObject.BarcodeName == "[COD_NoBarcode]")
						{
							barcode = "- NA -";
						}
						else
						{
							barcode = line.ItemObject.BarcodeName;
						}

						// If there is more than 1 item in the list then there will be more than 1 barcode selected.
						if (line.ItemObjectList != null && line.ItemObjectList.Count > 1)
						{
							barcode = "";
							for (int i = 0; i < line.ItemObjectList.Count; i++)
							{
								// If it's not the first item in the list put a comma and newline before the next barcode.
								string cln = ",\r\n";
								// If it's the first item in the list (i == 0) then just use and emptystring instead of a comma and newline.
								if (i == 0)
								{
									cln = "";
								}

								// Append "- NA -" to the label if the current item has no barcode.
								if (line.ItemObjectList[i].BarcodeName == "[COD_NoBarcode]")
								{
									barcode = barcode + cln + "- NA -";
								}
								else
								{
									barcode = barcode + cln + line.ItemObjectList[i].BarcodeName;
								}
							}
						}

						// A 75-wide wrapper with a minimum width of 75 that holds the 80-wide
						// barcode label. It keeps the first column's width fixed however long the
						// description text is.
						StackLayout firstItemForcer = new StackLayout
						{
							HorizontalOptions = LayoutOptions.Start,
							WidthRequest = 75,
							MinimumWidthRequest = 75
						};

						Label barcodeLabel = new Label
						{
							TextColor = Color.FromHex("333333"),
							Text = barcode,
							WidthRequest = 80,
							FontSize = 14,
							VerticalOptions = LayoutOptions.CenterAndExpand
						};
						firstItemForcer.Children.Add(barcodeLabel);

						// Zero spacing, padding and margin keep the title and description tight
						// together at the top of the row.
						StackLayout descriptionStack = new StackLayout
						{
							HorizontalOptions = LayoutOptions.StartAndExpand,
							Spacing = 0,
							Padding = 0,
							Margin = new Thickness(0),
							VerticalOptions = LayoutOptions.Start
						};

						Label titlelbl = new Label
						{
							TextColor = Color.FromHex("333333"),
							Text = line.Name,
							FontAttributes = FontAttributes.Bold,
							FontSize = 14,
							VerticalOptions = LayoutOptions.Start,
							Margin = new Thickness(0)
						};
						descriptionStack.Children.Add(titlelbl);

						Label descriptionlbl = new Label
						{
							TextColor = Color.FromHex("333333"),
							Text = line.ItemObject.ItemShortDescription + " - " + (line.ItemObject.PrimaryUOM != null ? line.ItemObject.PrimaryUOM : ""),
							FontSize = 12,
							VerticalOptions = LayoutOptions.StartAndExpand,
							Margin = new Thickness(0)
						};
						descriptionStack.Children.Add(descriptionlbl);

						Label qtyPlusVolumeLabel = new Label
						{
							TextColor = Color.FromHex("333333"),
							FontSize = 14,
							VerticalOptions = LayoutOptions.CenterAndExpand,
							HorizontalOptions = LayoutOptions.EndAndExpand
						};

						// Get the total Accumulative M^3 volume amount for the sold item.
						// Check for barcodeVariableVolume on each barcode selected.
						// Add them up and update the *[44.85] part of the line for the summary.
						decimal accumulativeM3Amount = 0;
						// Adds up the per-item volume text. Decimal.TryParse leaves m3Amount at
						// zero when the text does not parse, so such an item adds nothing. For
						// example, "12.50", "0", null and "32.35" sum to 44.85.
						foreach (ALCItem item in line.ItemObjectList)
						{
							decimal m3Amount = new decimal();
							if (item.BarcodeVariableVolume != null && item.BarcodeVariableVolume != "0")
							{
								Decimal.TryParse(item.BarcodeVariableVolume, out m3Amount);
							}
							accumulativeM3Amount += m3Amount;
						}

						// Formats the sum with two decimals, e.g. 44.85 becomes "[44.85]". A zero
						// sum leaves the label empty rather than showing "[0.00]".
						if (accumulativeM3Amount != 0)
						{
							qtyPlusVolumeLabel.Text = "[" + accumulativeM3Amount.ToString("F2") + "]";
						}

						// Same rule as for returns: OrderedQuantity is raised in place to the
						// number of scanned items before it is displayed.
						if (line.OrderedQuantity < line.ItemObjectList.Count)
						{
							line.OrderedQuantity = line.ItemObjectList.Count;
						}

						Label qtyLabel = new Label
						{
							TextColor = Color.FromHex("333333"),
							Text = line.OrderedQuantity.ToString(),
							FontSize = 14,
							VerticalOptions = LayoutOptions.CenterAndExpand,
							HorizontalOptions = LayoutOptions.End
						};

						soldRow.Children.Add(new BoxView { WidthRequest = 10 });
						soldRow.Children.Add(firstItemForcer); // Add first item that forces a width
						soldRow.Children.Add(new BoxView { WidthRequest = 5 });
						soldRow.Children.Add(descriptionStack);

						// For a depot clerk or a pickup, show the qtyPlusVolumeLabel.
						// We also add a little 5 spacing.
						if ((this._userType == ALCUserType.DepotClerk_User && !App.Session.replenishingDepot && !App.Session.orderHardGoods) || App.Session.esrPickup)
						{
							soldRow.Children.Add(new BoxView { WidthRequest = 5 });
							soldRow.Children.Add(qtyPlusVolumeLabel);
						}
						soldRow.Children.Add(new BoxView { WidthRequest = 5 });
						soldRow.Children.Add(qtyLabel);
						soldRow.Children.Add(new BoxView { WidthRequest = 10 });
						soldContainer.Canvas.Children.Add(soldRow);
					}

					// Placeholder row with the TR-00116 text when there are no sold lines.
					if (soldList.Count == 0)
					{
						Definitions.AddHorizontalSeparatorLine(soldContainer.Canvas, Color.Gray, 1);

						StackLayout noneLabel = new StackLayout
						{
							Orientation = StackOrientation.Horizontal,
							HorizontalOptions = LayoutOptions.FillAndExpand,
							HeightRequest = 30
						};

						Label emptyLabel = new Label
						{
							TextColor = Color.FromHex("333333"),
							Text = Definitions.Translation("TR-00116"),
							FontSize = 14,
							HorizontalOptions = LayoutOptions.Start,
							VerticalOptions = LayoutOptions.CenterAndExpand
						};
						noneLabel.Children.Add(new BoxView { WidthRequest = 10 });
						noneLabel.Children.Add(emptyLabel);
						soldContainer.Canvas.Children.Add(noneLabel);
					}

					Definitions.AddHorizontalSeparatorLine(soldContainer.Canvas, Color.Black, 1);
				}

				// The details block follows whichever sections were built and is shown for every
				// user type.
				StackLayout detailsStack = new StackLayout
				{
					HorizontalOptions = LayoutOptions.Fill,
					Spacing = 0
				};
				layout.Children.Add(detailsStack);

				Definitions.AddHorizontalSeparator(detailsStack, 20);

				StackLayout siteNameStack = new StackLayout
				{
					Orientation = StackOrientation.Vertical,
					HorizontalOptions = LayoutOptions.Fill,
					Padding = new Thickness(10, 7, 10, 7),
					Spacing = 5
				};
				Label siteTitlelbl = new Label
				{
					TextColor = Color.FromHex("333333"),
					Text = Definitions.Translation("TR-00119"),
					FontSize = 16,
					FontAttributes = FontAttributes.Bold
				};
				siteNameStack.Children.Add(siteTitlelbl);
				// The site line reads "account - name"; an empty account drops the prefix, and an
				// empty name falls back to the TR-00120 text. For example, "A1" and "Depot" give
				// "A1 - Depot".
				string newAccountNumber = this._orderSummaryData.SiteObject.AccountNumber;

				Label siteNamelbl = new Label
				{
					TextColor = Color.FromHex("333333"),
					Text = (string.IsNullOrEmpty(newAccountNumber) ? "" : (newAccountNumber + " - ")) + (string.IsNullOrEmpty(this._orderSummaryData.SiteObject.Name) ? Definitions.Translation("TR-00120") : this._orderSummaryData.SiteObject.Name),
					LineBreakMode = LineBreakMode.WordWrap,
					FontSize = 16
				};
				siteNameStack.Children.Add(siteNamelbl);
				detailsStack.Children.Add(siteNameStack);

				StackLayout siteNameStack2 = new StackLayout
				{
					Orientation = StackOrientation.Vertical,
					HorizontalOptions = LayoutOptions.Fill,
					Padding = new Thickness(10, 0, 10, 7),
					Spacing = 5
				};

				// The address gets a fixed 50 height request and word wrapping, so long addresses
				// wrap within that height.
				Label siteNamelbl2 = new Label
				{
					TextColor = Color.FromHex("333333"),
					Text = this._orderSummaryData.SiteObject.Address,
					FontSize = 16,
					HorizontalOptions = LayoutOptions.Fill,
					LineBreakMode = LineBreakMode.WordWrap,
					HeightRequest = 50
				};
				siteNameStack2.Children.Add(siteNamelbl2);
				detailsStack.Children.Add(siteNameStack2);

				// Adds the location id for ESR users; it shows an empty string when the site or
				// its LocationID is missing.
				if (this._orderSummaryData.userType == ALCUserType.ALC_ESR_User)
				{
					StackLayout ESRLocationIDStack = new StackLayout
					{
						Orientation = StackOrientation.Vertical,
						HorizontalOptions = LayoutOptions.Fill,
						Padding = new Thickness(10, 7, 10, 7),
						Spacing = 5
					};
					Label ESRLocationIDTitle = new Label
					{
						TextColor = Color.FromHex("333333"),
						Text = Definitions.Translation("TR-00194"),
						FontSize = 16,
						FontAttributes = FontAttributes.Bold
					};
					ESRLocationIDStack.Children.Add(ESRLocationIDTitle);

					Label ESRLocationID = new Label
					{
						TextColor = Color.FromHex("333333"),
						Text = _orderSummaryData.SiteObject == null ? "" : (string.IsNullOrEmpty(_orderSummaryData.SiteObject.LocationID) ? "" : _orderSummaryData.SiteObject.LocationID),
						LineBreakMode = LineBreakMode.WordWrap,
						FontSize = 14
					};
					ESRLocationIDStack.Children.Add(ESRLocationID);
					detailsStack.Children.Add(ESRLocationIDStack);
				}

				StackLayout poStack = new StackLayout
				{
					Orientation = StackOrientation.Vertical,
					HorizontalOptions = LayoutOptions.Fill,
					Padding = new Thickness(10, 7, 10, 7),
					Spacing = 5
				};
				Label poTitlelbl = new Label
				{
					TextColor = Color.FromHex("333333"),
					Text = Definitions.Translation("TR-00094"),
					FontSize = 16,
					FontAttributes = FontAttributes.Bold
				};
				poStack.Children.Add(poTitlelbl);
				// Shows the PO number, or the TR-00122 text when none was entered.
				Label polbl = new Label
				{
					TextColor = Color.FromHex("333333"),
					Text = string.IsNullOrEmpty(_orderSummaryData.PO_Number) ? Definitions.Translation("TR-00122") : _orderSummaryData.PO_Number,
					LineBreakMode = LineBreakMode.WordWrap,
					FontSize = 14
				};
				poStack.Children.Add(polbl);
				detailsStack.Children.Add(poStack);

				StackLayout commentsStack = new StackLayout
				{
					Orientation = StackOrientation.Vertical,
					HorizontalOptions = LayoutOptions.Fill,
					Padding = new Thickness(10, 7, 10, 7),
					Spacing = 5
				};
				Label commentTitlelbl = new Label
				{
					TextColor = Color.FromHex("333333"),
					Text = Definitions.Translation("TR-00096"),
					FontSize = 16,
					FontAttributes = FontAttributes.Bold
				};
				commentsStack.Children.Add(commentTitlelbl);
				// Comments are shown as they are, with no fallback text when they are empty.
				Label commentslbl = new Label
				{
					TextColor = Color.FromHex("333333"),
					Text = _orderSummaryData.Comments,
					FontSize = 14,
					HorizontalOptions = LayoutOptions.Fill,
					LineBreakMode = LineBreakMode.WordWrap
				};
				commentsStack.Children.Add(commentslbl);
				detailsStack.Children.Add(commentsStack);

				// The next-delivery field is shown to ESR users except during a pickup.
				if (_orderSummaryData.userType == ALCUserType.ALC_ESR_User && !App.Session.esrPickup)
				{
					StackLayout nextDelStack = new StackLayout
					{
						Orientation = StackOrientation.Vertical,
						HorizontalOptions = LayoutOptions.Fill,
						Padding = new Thickness(10, 7, 10, 7),
						Spacing = 5
					};
					Label nextDelTitle = new Label
					{
						TextColor = Color.FromHex("333333"),
						Text = Definitions.Translation("TR-00196"),
						FontSize = 16,
						FontAttributes = FontAttributes.Bold
					};
					nextDelStack.Children.Add(nextDelTitle);

					Label nextDelivery = new Label
					{
						TextColor = Color.FromHex("333333"),
						Text = _orderSummaryData.SiteObject == null ? "" : (string.IsNullOrEmpty(_orderSummaryData.SiteObject.NextDelivery) ? "" : _orderSummaryData.SiteObject.NextDelivery),
						LineBreakMode = LineBreakMode.WordWrap,
						FontSize = 14
					};
					nextDelStack.Children.Add(nextDelivery);
					detailsStack.Children.Add(nextDelStack);
				}

				StackLayout paymentMethodStack = new StackLayout
				{
					Orientation = StackOrientation.Vertical,
					HorizontalOptions = LayoutOptions.Fill,
					Padding = new Thickness(10, 7, 10, 7),
					Spacing = 5
				};
				Label paymentMethodTitle = new Label
				{
					TextColor = Color.FromHex("333333"),
					Text = Definitions.Translation("TR-00099"),
					FontSize = 16,
					FontAttributes = FontAttributes.Bold
				};
				paymentMethodStack.Children.Add(paymentMethodTitle);
				// Shows the payment label, or the TR-00123 text when it is empty.
				Label paymentMethodlbl = new Label
				{
					TextColor = Color.FromHex("333333"),
					Text = string.IsNullOrEmpty(_orderSummaryData.PaymentMethodLabel) ? Definitions.Translation("TR-00123") : _orderSummaryData.PaymentMethodLabel,
					LineBreakMode = LineBreakMode.WordWrap,
					FontSize = 14
				};
				paymentMethodStack.Children.Add(paymentMethodlbl);
				detailsStack.Children.Add(paymentMethodStack);

				StackLayout shipmentMethodStack = new StackLayout
				{
					Orientation = StackOrientation.Vertical,
					HorizontalOptions = LayoutOptions.Fill,
					Padding = new Thickness(10, 7, 10, 7),
					Spacing = 5
				};
				Label shipmentMethodTitle = new Label
				{
					TextColor = Color.FromHex("333333"),
					Text = Definitions.Translation("TR-00097"),
					FontSize = 16,
					FontAttributes = FontAttributes.Bold
				};
				shipmentMethodStack.Children.Add(shipmentMethodTitle);
				// Shows the shipment label, or the TR-00124 text when it is empty.
				Label shipmentMethodlbl = new Label
				{
					TextColor = Color.FromHex("333333"),
					Text = string.IsNullOrEmpty(_orderSummaryData.ShipmentMethodLabel) ? Definitions.Translation("TR-00124") : _orderSummaryData.ShipmentMethodLabel,
					LineBreakMode = LineBreakMode.WordWrap,
					FontSize = 14
				};
				shipmentMethodStack.Children.Add(shipmentMethodlbl);
				detailsStack.Children.Add(shipmentMethodStack);

				if (this._userType == ALCUserType.End_User || App.Session.replenishingDepot || App.Session.orderHardGoods)
				{
					// This is an exact, case-sensitive string match against ShipmentMethod, not
					// against the shown label; only then are the warehouse and pickup date added.
					if (this._orderSummaryData.ShipmentMethod == "Customer Pickup")
					{
						StackLayout warehouseStack = new StackLayout
						{
							Orientation = StackOrientation.Vertical,
							HorizontalOptions = LayoutOptions.Fill,
							Padding = new Thickness(10, 7, 10, 7),
							Spacing = 5
						};
						Label warehouseIdlbl = new Label
						{
							TextColor = Color.FromHex("333333"),
							Text = Definitions.Translation("TR-00229"),
							FontSize = 16,
							FontAttributes = FontAttributes.Bold
						};
						warehouseStack.Children.Add(warehouseIdlbl);

						// An empty warehouse short name falls back to the same TR-00124 text used
						// for the shipment method.
						Label warehouseIdlbl2 = new Label
						{
							TextColor = Color.FromHex("333333"),
							Text = string.IsNullOrEmpty(_orderSummaryData.Warehouse.ShortName) ? Definitions.Translation("TR-00124") : _orderSummaryData.Warehouse.ShortName,
							LineBreakMode = LineBreakMode.WordWrap,
							FontSize = 14
						};
						warehouseStack.Children.Add(warehouseIdlbl2);

						// Joins the address parts, putting ", " before each later part unless that
						// part already starts with a comma. For example, "A", "B", ",C" and "D"
						// give "A, B,C, D". An empty address with city "B" gives ", B".
						string addressBuilderString = "";
						addressBuilderString += string.IsNullOrEmpty(_orderSummaryData.Warehouse.Address) ? "" : _orderSummaryData.Warehouse.Address;
						addressBuilderString += string.IsNullOrEmpty(_orderSummaryData.Warehouse.City) ? "" : _orderSummaryData.Warehouse.City.Substring(0, 1) == "," ? _orderSummaryData.Warehouse.City : ", " + _orderSummaryData.Warehouse.City;
						addressBuilderString += string.IsNullOrEmpty(_orderSummaryData.Warehouse.Province) ? "" : _orderSummaryData.Warehouse.Province.Substring(0, 1) == "," ? _orderSummaryData.Warehouse.Province : ", " + _orderSummaryData.Warehouse.Province;
						addressBuilderString += string.IsNullOrEmpty(_orderSummaryData.Warehouse.Zipcode) ? "" : _orderSummaryData.Warehouse.Zipcode.Substring(0, 1) == "," ? _orderSummaryData.Warehouse.Zipcode : ", " + _orderSummaryData.Warehouse.Zipcode;

						Label wAddresslbl = new Label
						{
							TextColor = Color.FromHex("333333"),
							Text = addressBuilderString,
							LineBreakMode = LineBreakMode.WordWrap,
							FontSize = 14
						};
						warehouseStack.Children.Add(wAddresslbl);
						detailsStack.Children.Add(warehouseStack);

						StackLayout customerPickupDate = new StackLayout
						{
							Orientation = StackOrientation.Vertical,
							HorizontalOptions = LayoutOptions.Fill,
							Padding = new Thickness(10, 7, 10, 7),
							Spacing = 5
						};
						Label customerPickupDateTitle = new Label
						{
							TextColor = Color.FromHex("333333"),
							Text = Definitions.Translation("TR-00230"),
							FontSize = 16,
							FontAttributes = FontAttributes.Bold
						};
						customerPickupDate.Children.Add(customerPickupDateTitle);
						// The pickup date is shown as the stored text, and as an empty string when
						// missing.
						Label customerPickupDateValue = new Label
						{
							TextColor = Color.FromHex("333333"),
							Text = string.IsNullOrEmpty(_orderSummaryData.EndUserDate) ? "" : _orderSummaryData.EndUserDate,
							LineBreakMode = LineBreakMode.WordWrap,
							FontSize = 14,
						};
						customerPickupDate.Children.Add(customerPickupDateValue);
						detailsStack.Children.Add(customerPickupDate);
					}
				}

				// The print-name field and the signature area are built only for depot clerks and
				// ESR users, matching the checks in the continue handler.
				if (this._userType == ALCUserType.DepotClerk_User || this._userType == ALCUserType.ALC_ESR_User)
				{
					// Custom stack Layout to group together and get better control of the spacing.
					StackLayout printNameStack = new StackLayout
					{
						Orientation = StackOrientation.Vertical,
						HorizontalOptions = LayoutOptions.Fill,
						Padding = new Thickness(10, 7, 10, 7),
						Spacing = 5
					};
					// We add the stack to the detailsStack.
					detailsStack.Children.Add(printNameStack);

					Label printNameLabel = new Label
					{
						TextColor = Color.FromHex("333333"),
						Text = Definitions.Translation("TR-00305"),
						FontAttributes = FontAttributes.Bold,
						FontSize = 14
					};
					printNameStack.Children.Add(printNameLabel);

					// Its text is checked by the continue handler and copied into PrintName by
					// ProcessOrder.
					entry_PrintName = new Entry();

					printNameStack.Children.Add(entry_PrintName);

					Label addSignatureLabel = new Label
					{
						TextColor = Color.FromHex("333333"),
						Text = Definitions.Translation("TR-00125"),
						FontAttributes = FontAttributes.Bold,
						FontSize = 14
					};
					printNameStack.Children.Add(addSignatureLabel);

					ALCContainer SigContainer = new ALCContainer(printNameStack);

					Definitions.AddHorizontalSeparatorLine(SigContainer.Canvas, Color.Black, 1);

					// The tappable gray signature box; ProcessSignature later resizes it to fit
					// the captured image.
					layoutSignature = new StackLayout { BackgroundColor = Definitions.Color200, HeightRequest = 50 };

					SigContainer.Canvas.Children.Add(layoutSignature);

					Definitions.AddHorizontalSeparatorLine(SigContainer.Canvas, Color.Black, 1);

					signatureImage = new Image { Aspect = Aspect.AspectFit };
					// Create a TapGestureRecognizer
					var tapGestureRecognizer = new TapGestureRecognizer();

					tapGestureRecognizer.Tapped += (s, e) =>
					{
						// Asks the platform's IApp implementation to start signature capture and
						// passes this page along with the request.
						DependencyService.Get<IApp>().StartSignatureCapture(this);
					};

					layoutSignature.GestureRecognizers.Add(tapGestureRecognizer);

					layoutSignature.Children.Add(signatureImage);

				}

				StackLayout notificationStack = new StackLayout
				{
					Orientation = StackOrientation.Vertical,
					HorizontalOptions = LayoutOptions.Fill,
					Padding = new Thickness(10, 7, 10, 7),
					Spacing = 5
				};

				// The user dictionary is read before the picker is filled, because allowCreateUser
				// decides whether the create entry is added.
				currentUser = App.Session.RetrieveCurrentUserDictionary();

				if (currentUser != null)
				{
					if (currentUser.ContainsKey("OFD_Allow_Create_Contact__c"))
					{
						string createContactVal = currentUser["OFD_Allow_Create_Contact__c"];

						// Only these three spellings of true enable creation; any other value sets
						// it false, and a missing key leaves the current value, which is false for
						// a new page.
						if (createContactVal == "true" || createContactVal == "True" || createContactVal == "TRUE")
						{
							this.allowCreateUser = true;
						}
						else
						{
							this.allowCreateUser = false;
						}
					}
				}

				// Contacts are loaded for the return site, the selected department and the site
				// id; ResetNotifyPicker reads this list, so it has to be loaded first.
				notifiesList = App.Session.RetrieveNotifiesList(_orderSummaryData.ReturnSiteId, _orderSummaryData.SelectedDepartmentId, _orderSummaryData.SiteObject.id);
				Label notifyLabel = new Label
				{
					TextColor = Color.FromHex("333333"),
					Text = Definitions.Translation("TR-00027"),
					FontAttributes = FontAttributes.Bold
				};
				notificationStack.Children.Add(notifyLabel);
				notifyPicker = new Picker
				{
					Title = Definitions.Translation("TR-00028"),
					VerticalOptions = LayoutOptions.StartAndExpand
				};

				// Called before the SelectedIndexChanged handler is attached, so the first
				// preselection does not run the handler; ResetNotifyPicker sets selectedContactId
				// itself.
				this.ResetNotifyPicker();

				// Index 0 is the placeholder entry. When creation is allowed, the last index is
				// the create entry. For example, with placeholder, "A", "B" and create, index 3
				// opens the creation page, and indexes 1 and 2 pick a contact by name.
				notifyPicker.SelectedIndexChanged += async (sender, args) =>
				{
					Page newPage;
					// Programmatic clears, such as the -1 set just below and the one in
					// ResetNotifyPicker, re-enter this handler; returning here keeps them from
					// being read as a choice.
					if(notifyPicker.SelectedIndex == -1)
					{
						return;
					}

					if (notifyPicker.SelectedIndex == 0)
					{
						selectedContactId = null;
					}
					else
					{
						if (notifyPicker.SelectedIndex == notifyPicker.Items.Count - 1 && this.allowCreateUser)
						{
   							// Clears the selection so the create entry does not stay selected
   							// after the modal opens. The -1 re-entry returns at the check above.
   							notifyPicker.SelectedIndex = -1;
							notifyPicker.Title = Definitions.Translation("TR-00027");

							Dictionary<string, object> _parameters = new Dictionary<string, object>();

							_parameters.Add("page", this);
                            _parameters.Add("siteId", this._orderSummaryData.SiteObject.id);


							// Same as new PG_CreateContact(_parameters); the dictionary carries
							// this page under "page" and the site id under "siteId".
							newPage = (Page)Activator.CreateInstance(typeof(PG_CreateContact), new object[] { _parameters });

							await Navigation.PushModalAsync(newPage, true);
						}
						else
						{
							// Matches by display name. If two contacts share a name, the last
							// match wins; if none matches, selectedContactId keeps its previous
							// value.
							string notifName = notifyPicker.Items[notifyPicker.SelectedIndex];
							foreach (ALCNotifies notify in notifiesList)
							{
								if (notifName == notify.Name)
								{
									selectedContactId = notify.id;
								}
							}
						}
					}

				};
				notificationStack.Children.Add(notifyPicker);
				detailsStack.Children.Add(notificationStack);

				StackLayout continueTopStack = new StackLayout
				{
					Orientation = StackOrientation.Horizontal,
					VerticalOptions = LayoutOptions.FillAndExpand,
					HorizontalOptions = LayoutOptions.FillAndExpand,
					HeightRequest = 120
				};

				ALCButton btnContinueTop = new ALCButton { Text = " " + Definitions.Translation("TR-00126") + " ", HorizontalOptions = LayoutOptions.Center, VerticalOptions = LayoutOptions.Center, WidthRequest = 280, HeightRequest = 60, BorderRadius = 15 };
				// Stored in a field so the failure path of OrderPlacementResult can enable it
				// again.
				btnContinue = btnContinueTop;
				// Checks run in order: a print name for clerks and ESR users, then a required
				// signature, then a yes/no prompt for unsigned ESR orders. Each early exit leaves
				// the button enabled and the page unchanged.
				btnContinueTop.Clicked += async (sender, args) =>
				{
					GASConnect.Track_App_Event("Navigation", "Click", "Commande_Valider", 39);

					if (this._userType == ALCUserType.DepotClerk_User || this._userType == ALCUserType.ALC_ESR_User)
					{
						if (string.IsNullOrEmpty(entry_PrintName.Text))
						{
							await this.DisplayAlert(Definitions.Translation("TR-00036"), Definitions.Translation("TR-00306"), Definitions.Translation("TR-00032"));
							btnContinueTop.IsEnabled = true;
							return;
						}
					}

					// && binds tighter than ||, so a signature is required either for a depot
					// clerk outside replenishment and hard-goods ordering, or for any pickup.
					if (this._userType == ALCUserType.DepotClerk_User && !this._orderSigned && !App.Session.replenishingDepot && !App.Session.orderHardGoods || (!this._orderSigned && App.Session.esrPickup))
					{
						await this.DisplayAlert(Definitions.Translation("TR-00036"), Definitions.Translation("TR-00167"), Definitions.Translation("TR-00032"));
						btnContinueTop.IsEnabled = true;
						return;
					}

					if (this._userType == ALCUserType.ALC_ESR_User && !this._orderSigned)
					{
						// Unsigned ESR orders may still continue: only a "no" answer (false) stops
						// here.
						var answer = await this.DisplayAlert(Definitions.Translation("TR-00030"), Definitions.Translation("TR-00127"), Definitions.Translation("TR-00017"), Definitions.Translation("TR-00018"));
						btnContinueTop.IsEnabled = true;
						if (answer == false)
						{
							return;
						}
					}

					// A PO record is written only when a PO number exists and the static
					// POToInsert is "Recurring"; a missing department id is sent as an empty
					// string.
					if (!string.IsNullOrEmpty(this._orderSummaryData.PO_Number))
					{
						ALCSite site = GlobalOrder.getInstance().site;
						if (POToInsert == "Recurring")
						{
							if (!string.IsNullOrEmpty(this._orderSummaryData.SelectedDepartmentId))
							{
								App.Session.CreatePORecord(this._orderSummaryData.PO_Number, GlobalOrder.getInstance().site.id + "", site.AccountNumber, this._orderSummaryData.SelectedDepartmentId);
							}
							else
							{
								App.Session.CreatePORecord(this._orderSummaryData.PO_Number, GlobalOrder.getInstance().site.id + "", site.AccountNumber, "");
							}
						}
					}
					// Disabled before processing begins, so further taps do nothing until the
					// failure path enables it again. The current content is saved before the busy
					// state replaces it.
					btnContinueTop.IsEnabled = false;
					previousContent = this.Content;
					IsBusyLoading(true);
					this.ProcessOrder();
				};

				continueTopStack.Children.Add(new BoxView { WidthRequest = 10, HorizontalOptions = LayoutOptions.CenterAndExpand });
				continueTopStack.Children.Add(btnContinueTop);
				continueTopStack.Children.Add(new BoxView { WidthRequest = 10, HorizontalOptions = LayoutOptions.CenterAndExpand });
				detailsStack.Children.Add(continueTopStack);

				// The top menu wraps layout, and its base layout becomes the page content as the
				// last step of the build.
				ALCTopMenu topMenu = new ALCTopMenu(this, layout, this.Title);
				this.Content = topMenu.layoutBase;
			});
		}

		/// <summary>
		/// Needs the signature image and box built in DisplaySummary for clerks and ESR users. The
		/// string must be valid base64, or Convert.FromBase64String throws a FormatException before
		/// any state changes.
		/// </summary>
		public void ProcessSignature(String signatureBase64, float sizeW, float sizeH)
		{
			base64encodedSignature = signatureBase64;

			byte[] ImageFotoBase64 = Convert.FromBase64String(base64encodedSignature);
			// The stream factory creates a new MemoryStream over the same bytes each time the
			// image source asks for one.
			signatureImage.Source = ImageSource.FromStream(() => new System.IO.MemoryStream(ImageFotoBase64));

			// Set the Width of the Area to the Width of the Picture
			layoutSignature.WidthRequest = signatureImage.Width;
			// The box height is the image width scaled by the captured aspect ratio. A width of
			// 300 and a capture of 600×200 give a factor of 0.333 and a height of 100. A zero
			// sizeW gives an infinite or NaN factor in float division.
			float factor = sizeH / sizeW;

			layoutSignature.HeightRequest = signatureImage.Width * factor;

			// Marks the order as signed, which clears the signature checks in the continue
			// handler.
			_orderSigned = true;
		}

		/// <summary>
		/// Clears the notification default-site value on the calling thread, then fills in the
		/// signature and print name and places the order on a background task, passing this page to
		/// the session along with the data.
		/// </summary>
		public void ProcessOrder()
		{
			App.Session.defaultSiteSetFromNotification = "";

			Task.Run(delegate
			{

				// Records a tracking detail; the six numeric arguments are passed as they stand.
				App.Session.AddTrackingDetail(0, 0, 0, 0, 1, 0);

				this._orderSummaryData.Signature = this.base64encodedSignature;

				// Users without the print-name field, or with it empty, send an empty PrintName
				// instead of null.
				if (this.entry_PrintName == null || string.IsNullOrEmpty(this.entry_PrintName.Text))
				{
					this._orderSummaryData.PrintName = "";
				}
				else
				{
					this._orderSummaryData.PrintName = this.entry_PrintName.Text;
				}

				// The update flag is set for an ESR pickup, or for a depot clerk outside
				// replenishment and hard-goods ordering, matching the section choice in
				// DisplaySummary.
				bool isEsrUpdate = false;
				if (this._userType == ALCUserType.ALC_ESR_User && App.Session.esrPickup)
				{
					isEsrUpdate = true;
				}
				if (this._userType == ALCUserType.DepotClerk_User && !App.Session.replenishingDepot && !App.Session.orderHardGoods)
				{
					isEsrUpdate = true;
				}

                App.Session.PlaceEUOrder(this, this._orderSummaryData, selectedContactId, isEsrUpdate);

			});
		}

		/// <summary>
		/// On success, resets the shared line-item and order singletons, records the new order id
		/// and whether a contact was chosen, sends notifications and clears the three session mode
		/// flags. On failure, it restores the previous content on the main thread, enables the
		/// button again and shows an alert. The success branch makes no UI change itself.
		/// </summary>
		public void OrderPlacementResult(Boolean success, String newOrderId = null)
		{
			if (success)
			{
				GlobalLineItems.resetInstance();
				GlobalOrder.resetInstance();
				_orderSummaryData.NewOrderId = newOrderId;

				// An empty or null contact id both count as having nobody to notify.
				if (string.IsNullOrEmpty(selectedContactId))
				{
					this._orderSummaryData.DidHaveWhoToNotify = false;
				}
				else
				{
					this._orderSummaryData.DidHaveWhoToNotify = true;
				}

				// The email call with "true" runs only when the ReceiveEmail setting is exactly
				// "true", and then only for end users, or for replenishment and hard-goods orders
				// that have a contact.
				if (DependencyService.Get<IApp>().GetSettings("ReceiveEmail") == "true")
				{
					if (this._userType == ALCUserType.End_User || ((App.Session.replenishingDepot || App.Session.orderHardGoods) && this._orderSummaryData.DidHaveWhoToNotify))
					{
						App.Session.SendOrderNotification(this, selectedContactId, _orderSummaryData.NewOrderId, "true");
					}
				}

				// Read before the flags are cleared below, because the background task may run
				// after esrPickup is already false.
				bool wasEsrPickup = App.Session.esrPickup;
				Task.Run(delegate
				{
					// Uses the esrPickup value read before the flags are cleared just below.
					if (wasEsrPickup)
					{
						App.Session.CreateNewPickupTransaction(newOrderId, this._orderSummaryData.SiteObject.LocationID);
					}
				});

				// Runs on every success, whatever the setting. When the branch above also ran,
				// SendOrderNotification is called twice, once with "true" and once with "false".
				App.Session.SendOrderNotification (this, selectedContactId, _orderSummaryData.NewOrderId, "false");
				// The mode flags are cleared only after success; a failed order keeps them so the
				// user can retry in the same mode.
				App.Session.replenishingDepot = false;
				App.Session.orderHardGoods = false;
				App.Session.esrPickup = false;
			}
			else
			{
				// The restore runs on the main thread because it reassigns Content and changes the
				// button state.
				Device.BeginInvokeOnMainThread(async () =>
				{
					if (this.previousContent != null)
					{
						this.Content = this.previousContent;
					}
					this.btnContinue.IsEnabled = true;

					await this.DisplayAlert("Error", "There was a problem Placing the Order.", "OK");
				});
			}
		}

		/// <summary>
		/// Rebuilds the picker items: the placeholder at index 0, then contacts (end users do not
		/// see their own contact id), then the optional create entry. It then selects the
		/// preselected contact and sets selectedContactId from it. Requires notifyPicker and
		/// notifiesList from DisplaySummary.
		/// </summary>
		public void ResetNotifyPicker(string preselectedName = null)
		{
			// Clearing the selection first means the items can be replaced without a selected
			// index pointing past the new list.
			notifyPicker.SelectedIndex = -1;
			notifyPicker.Items.Clear();
			int preselectedIndex = -1;
			notifyPicker.Items.Add(Definitions.Translation("TR-00028"));

			foreach (ALCNotifies contact in notifiesList)
			{
				if (this._userType == ALCUserType.End_User)
				{
					if (contact.id != currentUser["OFD_ContactId"])
					{
						notifyPicker.Items.Add(contact.Name);
					}
				}
				else
				{
					notifyPicker.Items.Add(contact.Name);
				}

				if (preselectedName != null && preselectedName == contact.Name)
				{
					// Records the index of the item just added whose name matches, so a newly
					// created contact ends up selected.
					preselectedIndex = notifyPicker.Items.Count - 1;
				}
			}
			// When exactly one contact was added, it is preselected, which takes priority over a
			// name match.
			if (notifyPicker.Items.Count == 2)
			{
				preselectedIndex = 1;
			}
			// The create entry is appended after the count check, so it never counts as the lone
			// contact and is never preselected.
			if (allowCreateUser)
			{
				notifyPicker.Items.Add(Definitions.Translation("TR-00038"));
			}
			if (notifyPicker.Items.Count == 2 && notifyPicker.Items[1] != Definitions.Translation("TR-00038"))
			{
				notifyPicker.SelectedIndex = 1;
			}
            
			// Applies the final choice, where -1 leaves nothing selected. Once the handler is
			// attached, this assignment also runs it. For example, placeholder plus "X" gives
			// index 1 and X's id.
			notifyPicker.SelectedIndex = preselectedIndex;
			foreach (ALCNotifies notify in notifiesList)
			{
				// Maps the selected name back to an id; with duplicate names, the last matching
				// contact's id wins.
				if (notifyPicker.SelectedIndex != -1 && notify.Name == notifyPicker.Items[notifyPicker.SelectedIndex])
				{
					selectedContactId = notify.id;
				}
			}
			if (App.Session.esrPickup)
			{
				foreach (ALCNotifies notify in notifiesList)
				{
					if (notifyPicker.SelectedIndex != -1 && notify.Name == notifyPicker.Items[notifyPicker.SelectedIndex])
					{
						selectedContactId = notify.id;
					}
				}
			}
		}

		/// <summary>
		/// Adds the new contact to the list and rebuilds the picker with that name preselected, so
		/// selectedContactId switches to the new contact's id.
		/// </summary>
		public void CreatedContact(ALCNotifies newContact)
		{
			notifiesList.Add(newContact);
			this.ResetNotifyPicker(newContact.Name);
		}

		/// <summary>
		/// Stores the notification outcome in the summary data, then on the main thread asks the
		/// root page to refresh, passing the data and a flag to show the order-placed modal.
		/// </summary>
		public void NotificationStatus(Boolean state)
		{
			if (state)
			{
				notificationSent = true;
			}
			else
			{
				notificationSent = false;
			}
			_orderSummaryData.NotificationSuccess = notificationSent;

			Device.BeginInvokeOnMainThread(async () =>
			{
				Dictionary<string, object> _parameters = new Dictionary<string, object>();

				_parameters.Add("showOrderPlacedModal", true);
				_parameters.Add("_orderSummaryData", this._orderSummaryData);
				// The parameters carry the whole summary data, including the new order id and both
				// notification flags set earlier.
				RootPage.getInstance().refreshMaster(_parameters);
			});
		}
	}
}
