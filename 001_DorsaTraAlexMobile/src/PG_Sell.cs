/*
 * Collects two carts of items, returns and sales, from barcode scans, list picks and manual entry,
 * and turns them into order lines for the customer page. Scanned items live in cartDictionary,
 * grouped by item id with one entry per barcode. itemDictionary holds one order line per id, and
 * its quantity is the value the user edits. Each cart change ends in InitializeSale, which
 * rebuilds the whole layout on the main thread from these two maps and creates any missing order
 * lines. Next reads quantities back from itemDictionary, so a build must have run for every cart
 * id before Next is pressed.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Threading.Tasks;
using Xamarin.Forms;

namespace DorsaTra.AlexMobile
{
	/// <summary>
	/// Page with a returns section and a sold section. Each section lists one row per item id,
	/// followed by buttons to scan, pick from a list or type a barcode. A bottom button shows
	/// either Refresh or Next, depending on connectivity and on whether the cart still holds
	/// placeholder items.
	/// </summary>
	public class PG_Sell : ALCBasePage
	{
		/// <summary>
		/// Backing field for returnList. DeleteItem and RefreshItems remove from it, but the cart
		/// contents that the layout and Next read are kept in returnDictionary.
		/// </summary>
		private List<ALCItem> _returnList;
		/// <summary>
		/// Backing field for soldList. It is public, so code outside the page can set it directly
		/// as well as through the property.
		/// </summary>
		public List<ALCItem> _soldList;
		/// <summary>
		/// Return order lines keyed by item Name. BuildSaleLayout fills it, and only the first line
		/// for a given Name is kept.
		/// </summary>
		private Dictionary<string, ALCOrderLineItem> _returnOrderLineItems;
		/// <summary>
		/// Sold counterpart of _returnOrderLineItems, also keyed by Name and filled only by
		/// BuildSaleLayout.
		/// </summary>
		private Dictionary<string, ALCOrderLineItem> _soldOrderLineItems;
		/// <summary>
		/// Backing field for itemDictionary. It is created lazily with its "Return" and "Sold"
		/// buckets.
		/// </summary>
		private Dictionary<string, Dictionary<string, ALCOrderLineItem>> _itemDictionary;
		/// <summary>
		/// Backing field for cartDictionary. It is created lazily with its "Return" and "Sold"
		/// buckets.
		/// </summary>
		private Dictionary<string, Dictionary<string, List<ALCItem>>> _cartDictionary;
		/// <summary>
		/// Platform reported by the IApp service in the constructor. BuildSaleLayout compares it
		/// with Android to choose smaller control heights.
		/// </summary>
		private ALCMobileOS platformOS;
		/// <summary>
		/// Set by OnRefreshClicked. While it is false, a user whose UseOfflineMode flag is "true"
		/// sees Refresh instead of Next in BuildSaleLayout.
		/// </summary>
		public bool refreshTapped;
		/// <summary>
		/// Names rejected by the most recent AddItem or AddItemOnRefresh call, since each call
		/// starts a new list. Until the next such call, every layout build shows the rejection
		/// alert again while the list is non-empty.
		/// </summary>
		private List<string> notAllowedItems;
		/// <summary>
		/// Number of distinct item ids in the return cart, not the number of barcodes. Adds reset
		/// it from returnDictionary.Count and deletions decrement it. The title bar shows it, a
		/// value of zero shows the empty-cart row, and Next needs it or soldCount above zero.
		/// </summary>
		private int returnCount;
		/// <summary>
		/// Number of distinct item ids in the sold cart, kept the same way as returnCount and shown
		/// in the sold title bar.
		/// </summary>
		private int soldCount;
		/// <summary>
		/// Created anew on every layout build, so LoadingODDinBackground always writes to the label
		/// of the latest build.
		/// </summary>
		private Label lblDCU_loadingODD;
		/// <summary>
		/// Order detail data handed to the customer page by OnNextClicked. While it is null, each
		/// layout build by a depot clerk starts another background load.
		/// </summary>
		private ALCOrderDetailData backgroundOOD;
		/// <summary>
		/// Read from the session on every layout build. The quantity popups use it to decide
		/// whether a quantity may drop below one.
		/// </summary>
		private ALCUserType _userType;

		public TransparentSpinner _transparentSpinner = new TransparentSpinner(false);

		#region Properties

		/// <summary>
		/// Scanned return items, created empty on first read so callers never get null.
		/// </summary>
		public List<ALCItem> returnList
		{
			get
			{
				if (_returnList == null)
				{
					_returnList = new List<ALCItem>();
				}
				return _returnList;
			}
			set
			{
				_returnList = value;
			}
		}

		/// <summary>
		/// Scanned sold items, created empty on first read. DeleteItem and RefreshItems remove
		/// entries from it.
		/// </summary>
		public List<ALCItem> soldList
		{
			get
			{
				if (_soldList == null)
				{
					_soldList = new List<ALCItem>();
				}
				return _soldList;
			}
			set
			{
				_soldList = value;
			}
		}

		/// <summary>
		/// Lazily created return line map keyed by Name. BuildSaleLayout adds to it alongside
		/// itemDictionary.
		/// </summary>
		private Dictionary<string, ALCOrderLineItem> returnOrderLineItems
		{
			get
			{
				if (_returnOrderLineItems == null)
				{
					_returnOrderLineItems = new Dictionary<string, ALCOrderLineItem>();
				}
				return _returnOrderLineItems;
			}
		}

		/// <summary>
		/// Lazily created sold line map keyed by Name, filled by BuildSaleLayout.
		/// </summary>
		private Dictionary<string, ALCOrderLineItem> soldOrderLineItems
		{
			get
			{
				if (_soldOrderLineItems == null)
				{
					_soldOrderLineItems = new Dictionary<string, ALCOrderLineItem>();
				}
				return _soldOrderLineItems;
			}
		}

		/// <summary>
		/// Order lines per item id, under the fixed keys "Return" and "Sold". The getter creates
		/// both buckets up front, so the indexing by those keys throughout the page finds them. The
		/// setter replaces the whole structure.
		/// </summary>
		public Dictionary<string, Dictionary<string, ALCOrderLineItem>> itemDictionary
		{
			get
			{
				if (_itemDictionary == null)
				{
					_itemDictionary = new Dictionary<string, Dictionary<string, ALCOrderLineItem>>();
					_itemDictionary.Add("Return", new Dictionary<string, ALCOrderLineItem>());
					_itemDictionary.Add("Sold", new Dictionary<string, ALCOrderLineItem>());
				}
				return _itemDictionary;
			}
			set
			{
				_itemDictionary = value;
			}
		}

		/// <summary>
		/// Cart contents under the fixed keys "Return" and "Sold". Each bucket maps an item id to
		/// the list of scanned items for that id, with one element per barcode, and the first
		/// element stands for the group in rows and order lines.
		/// </summary>
		public Dictionary<string, Dictionary<string, List<ALCItem>>> cartDictionary
		{
			get
			{
				if (_cartDictionary == null)
				{
					_cartDictionary = new Dictionary<string, Dictionary<string, List<ALCItem>>>();
					_cartDictionary.Add("Return", new Dictionary<string, List<ALCItem>>());
					_cartDictionary.Add("Sold", new Dictionary<string, List<ALCItem>>());
				}
				return _cartDictionary;
			}
		}

		/// <summary>
		/// Shortcut to the "Return" bucket of cartDictionary. Changes made through it are changes
		/// to the cart itself.
		/// </summary>
		public Dictionary<string, List<ALCItem>> returnDictionary
		{
			get
			{
				return cartDictionary["Return"];
			}
		}

		/// <summary>
		/// Shortcut to the "Sold" bucket of cartDictionary.
		/// </summary>
		public Dictionary<string, List<ALCItem>> soldDictionary
		{
			get
			{
				return cartDictionary["Sold"];
			}
		}

		#endregion

		/// <summary>
		/// Reads the platform before starting the build, because BuildSaleLayout needs platformOS.
		/// The build is queued through Task.Run and then posted to the main thread by
		/// InitializeSale, so the page content appears after construction returns.
		/// </summary>
		public PG_Sell(object parameters = null)
		{
			Title = Definitions.Translation("TR-00142", "default", null);
			Icon = "iconOrder.png";
			BackgroundColor = Definitions.ALCPageBackground250;
			platformOS = DependencyService.Get<IApp>().GetPlatformType();

			Task.Run(() => InitializeSale());
		}

		#region Items

		/// <summary>
		/// Builds items for scanned barcodes while offline, then adds them to the cart given by
		/// sellType. A barcode found in the session's depotOfflineScanMap uses that cached item.
		/// Any other barcode gets a placeholder item.
		/// </summary>
		public void AddItemNoNetwork(List<string> scannedBarcodes, string sellType)
		{
			List<ALCItem> items = new List<ALCItem>();
			foreach (string barcode in scannedBarcodes)
			{
				if (App.Session.depotOfflineScanMap.ContainsKey(barcode))
				{
					items.Add(App.Session.depotOfflineScanMap[barcode]);
				}
				else
				{
					// The placeholder uses the barcode as its id, so each unknown barcode forms
					// its own cart row. ItemType "CG" lets it into the return cart. Servitrax is
					// empty, so the sold-side Servitrax rejection never applies. ItemNeedsRefresh
					// true makes BuildSaleLayout show Refresh until RefreshItems replaces the
					// item.
					ALCItem offlineItem = new ALCItem
					{
						id = barcode,
						Name = "",
						CertificateOfConformance = "",
						Description = "",
						DescriptionFR = "",
						HarmonyItem = "",
						Icon = "",
						ItemType = "CG",
						MSDS = "",
						PrimaryUOM = "",
						Servitrax = "",
						TechnicalSheet = "",
						UPC = "",
						BarcodeId = "",
						BarcodeName = barcode,
						SiteId = "",
						ItemCylinderPicture = "",
						ItemCylinderColor = "",
						ItemShortDescription = "",
						ItemNeedsRefresh = true
					};
					items.Add(offlineItem);
				}
			}

			// AddItem deduplicates the items and triggers its own rebuild. The InitializeSale call
			// after it queues another rebuild.
			AddItem(items, sellType);
			InitializeSale();
		}

		/// <summary>
		/// Adds items chosen from a list. An empty list only raises an alert first; AddItem still
		/// runs afterwards and rebuilds the page with no change to the carts.
		/// </summary>
		public void AddItemFromManual(List<ALCItem> newItems, string sellType)
		{
			if (newItems.Count == 0)
			{
				DisplayAlert(Definitions.Translation("TR-00030", "default", null), Definitions.Translation("TR-00307", "default", null), Definitions.Translation("TR-00032", "default", null));
			}

			AddItem(newItems, sellType);
		}

		/// <summary>
		/// Adds items to the return or sold cart and queues a rebuild. A barcode already present
		/// under the same id is reported instead of being added twice. For returns, only "CG" items
		/// are accepted and others are reported. When a new barcode arrives for an id that already
		/// has an order line, that line's quantity is raised by one.
		/// </summary>
		public void AddItem(List<ALCItem> newItems, string sellType)
		{
			// Starts a new rejection list for this call. BuildSaleLayout alerts about it after the
			// rebuild queued at the end.
			notAllowedItems = new List<string>();
			string presentItems = "";
			string hgInReturnsItems = "";
			int presentCount = 0;
			int hgInReturnsCount = 0;

			foreach (ALCItem newItem in newItems)
			{
				// Outside returns, an item whose Servitrax is "true" (case-insensitive) needs a
				// real barcode id. An empty BarcodeId or one containing the dummy marker sends its
				// Name to notAllowedItems and skips it.
				if (newItem.Servitrax.ToLower() == "true"
					&& (string.IsNullOrEmpty(newItem.BarcodeId) || newItem.BarcodeId.Contains("000-DUMMY-ID"))
					&& sellType != "Return")
				{
					notAllowedItems.Add(newItem.Name);
					continue;
				}

				// Stays true unless the same barcode is already in the target cart under this id.
				bool isNew = true;
				if (sellType == "Return")
				{
					if (returnDictionary.ContainsKey(newItem.id))
					{
						foreach (ALCItem existingItem in returnDictionary[newItem.id])
						{
							// Rows shown as " - NA - " never count as duplicates. Only an exact
							// BarcodeName match under the same id does. Matches are collected
							// comma-separated for a single alert.
							if (existingItem.BarcodeName != " - NA - " && existingItem.BarcodeName == newItem.BarcodeName)
							{
								presentItems = presentItems + (presentCount > 0 ? "," : "") + newItem.BarcodeName;
								presentCount++;
								isNew = false;
								break;
							}
						}

						// The return quantity is raised only when the id is already in the return
						// cart. For a first barcode, BuildSaleLayout sets the quantity from the
						// barcode count. Example: with 2 barcodes in the cart and a line at
						// quantity 2, a third new barcode makes the quantity 3.
						if (isNew && itemDictionary["Return"].ContainsKey(newItem.id))
						{
							itemDictionary["Return"][newItem.id].ReturnedQuantity++;
						}
					}

					if (isNew)
					{
						// A non-"CG" item is never put in the return cart. Its barcode is only
						// listed for the alert.
						if (newItem.ItemType != "CG")
						{
							hgInReturnsItems = hgInReturnsItems + (hgInReturnsCount > 0 ? "," : "") + newItem.BarcodeName;
							hgInReturnsCount++;
						}
						else
						{
							if (!returnDictionary.ContainsKey(newItem.id))
							{
								returnDictionary.Add(newItem.id, new List<ALCItem>());
							}
							returnDictionary[newItem.id].Add(newItem);
						}
					}
				}
				else
				{
					if (soldDictionary.ContainsKey(newItem.id))
					{
						foreach (ALCItem existingItem in soldDictionary[newItem.id])
						{
							if (existingItem.BarcodeName != " - NA - " && existingItem.BarcodeName == newItem.BarcodeName)
							{
								presentItems = presentItems + (presentCount > 0 ? "," : "") + newItem.BarcodeName;
								presentCount++;
								isNew = false;
								break;
							}
						}
					}

					// Unlike the return branch, this raise does not depend on the id being in the
					// sold cart. A line kept in itemDictionary after DeleteItem removed the cart
					// entry is also raised. Example: a line left at 4 becomes 5, and the rebuild
					// reuses it.
					if (isNew && itemDictionary["Sold"].ContainsKey(newItem.id))
					{
						itemDictionary["Sold"][newItem.id].OrderedQuantity++;
					}

					if (isNew)
					{
						if (!soldDictionary.ContainsKey(newItem.id))
						{
							soldDictionary.Add(newItem.id, new List<ALCItem>());
						}
						soldDictionary[newItem.id].Add(newItem);
					}
				}
			}

			// Counts are reset from the number of ids rather than adjusted, so they match the
			// dictionaries after each add.
			returnCount = returnDictionary.Count;
			soldCount = soldDictionary.Count;

			// The alerts are posted to the main thread because AddItem can run on a background
			// thread, for example after a scan callback.
			if (!string.IsNullOrEmpty(presentItems))
			{
				Device.BeginInvokeOnMainThread(() =>
				{
					DisplayAlert(Definitions.Translation("TR-00030", "default", null), Definitions.Translation("TR-00143", null, new List<string> { presentItems }), Definitions.Translation("TR-00032", "default", null));
				});
			}

			if (!string.IsNullOrEmpty(hgInReturnsItems))
			{
				Device.BeginInvokeOnMainThread(() =>
				{
					DisplayAlert(Definitions.Translation("TR-00030", "default", null), Definitions.Translation("TR-00170", null, new List<string> { hgInReturnsItems }), Definitions.Translation("TR-00032", "default", null));
				});
			}

			// Rebuilds the page so new rows and the refreshed counts show.
			InitializeSale();
		}

		/// <summary>
		/// Adds the items that RefreshItems sends back after the session looks them up again. A
		/// barcode is checked for duplicates against both carts, not only the target cart. A
		/// duplicate is skipped without changing any quantity. This method neither alerts nor
		/// rebuilds the layout, and only an empty BarcodeId triggers the Servitrax rejection.
		/// </summary>
		public void AddItemOnRefresh(List<ALCItem> newItems, string sellType)
		{
			notAllowedItems = new List<string>();
			string presentItems = "";
			string hgInReturnsItems = "";
			int presentCount = 0;
			int hgInReturnsCount = 0;

			foreach (ALCItem newItem in newItems)
			{
				if (newItem.Servitrax.ToLower() == "true" && string.IsNullOrEmpty(newItem.BarcodeId) && sellType != "Return")
				{
					notAllowedItems.Add(newItem.Name);
					continue;
				}

				bool isNew = true;
				// Sold cart check comes first. The return cart is searched only when the sold cart
				// had no match.
				if (soldDictionary.ContainsKey(newItem.id))
				{
					foreach (ALCItem existingItem in soldDictionary[newItem.id])
					{
						if (existingItem.BarcodeName != " - NA - " && existingItem.BarcodeName == newItem.BarcodeName)
						{
							presentItems = presentItems + (presentCount > 0 ? "," : "") + newItem.BarcodeName;
							presentCount++;
							isNew = false;
							break;
						}
					}
				}

				if (isNew && returnDictionary.ContainsKey(newItem.id))
				{
					foreach (ALCItem existingItem in returnDictionary[newItem.id])
					{
						if (existingItem.BarcodeName != " - NA - " && existingItem.BarcodeName == newItem.BarcodeName)
						{
							presentItems = presentItems + (presentCount > 0 ? "," : "") + newItem.BarcodeName;
							presentCount++;
							isNew = false;
							break;
						}
					}
				}

				// Duplicates found in either cart are dropped here, before the sellType branch.
				if (!isNew)
				{
					continue;
				}

				// The same "CG"-only rule as AddItem applies to returns.
				if (sellType == "Return")
				{
					if (newItem.ItemType != "CG")
					{
						hgInReturnsItems = hgInReturnsItems + (hgInReturnsCount > 0 ? "," : "") + newItem.BarcodeName;
						hgInReturnsCount++;
					}
					else
					{
						if (!returnDictionary.ContainsKey(newItem.id))
						{
							returnDictionary.Add(newItem.id, new List<ALCItem>());
						}
						returnDictionary[newItem.id].Add(newItem);
					}
				}
				else
				{
					if (!soldDictionary.ContainsKey(newItem.id))
					{
						soldDictionary.Add(newItem.id, new List<ALCItem>());
					}
					soldDictionary[newItem.id].Add(newItem);
				}
			}

			// Counts are reset from the dictionaries so the next build shows the right totals.
			returnCount = returnDictionary.Count;
			soldCount = soldDictionary.Count;
		}

		/// <summary>
		/// Removes the entire id group from the chosen cart, whatever number of barcodes it holds,
		/// then rebuilds. The id's line in itemDictionary is kept, so if the id is added again the
		/// layout reuses that line and its last quantity.
		/// </summary>
		public void DeleteItem(ALCItem itemToDelete, string sellType)
		{
			if (sellType == "Return")
			{
				returnList.Remove(itemToDelete);
				if (returnDictionary.ContainsKey(itemToDelete.id))
				{
					returnDictionary.Remove(itemToDelete.id);
				}
				// Decremented even when the id was not in the dictionary.
				returnCount--;
			}
			else
			{
				soldList.Remove(itemToDelete);
				if (soldDictionary.ContainsKey(itemToDelete.id))
				{
					soldDictionary.Remove(itemToDelete.id);
				}
				soldCount--;
			}

			InitializeSale();
		}

		/// <summary>
		/// Removes the selected barcodes per id from the chosen cart. itemsToDelete maps an item id
		/// to the BarcodeNames to remove, as collected by DisplayBarcodeDeleter. Each removed
		/// barcode lowers the id's line quantity by one.
		/// </summary>
		public void DeleteItems(Dictionary<string, List<string>> itemsToDelete, string sellType)
		{
			if (sellType == "Return")
			{
				foreach (string itemId in itemsToDelete.Keys)
				{
					// Ids no longer in the cart are skipped, so a stale selection does nothing.
					if (!returnDictionary.ContainsKey(itemId))
					{
						continue;
					}

					// Matches are gathered first and removed in a second loop, because removing
					// from a List while enumerating it with foreach throws.
					List<ALCItem> removedItems = new List<ALCItem>();
					foreach (ALCItem cartItem in returnDictionary[itemId])
					{
						foreach (string barcode in itemsToDelete[itemId])
						{
							if (cartItem.BarcodeName == barcode)
							{
								removedItems.Add(cartItem);
							}
						}
					}

					foreach (ALCItem removedItem in removedItems)
					{
						returnDictionary[itemId].Remove(removedItem);
						// Assumes a return line exists for the id. BuildSaleLayout creates one for
						// every cart id it shows.
						itemDictionary["Return"][itemId].ReturnedQuantity--;
						// When the last barcode is gone but the quantity is still above zero, the
						// removed item is renamed to the no-barcode marker and put back. The row
						// then stays and shows " - NA - ". Example: quantity 3 with one barcode;
						// deleting that barcode leaves quantity 2 and count 0, so the marker item
						// is re-added and the count becomes 1.
						if (returnDictionary[itemId].Count < itemDictionary["Return"][itemId].ReturnedQuantity && returnDictionary[itemId].Count == 0)
						{
							removedItem.BarcodeName = "[COD_NoBarcode]";
							returnDictionary[itemId].Add(removedItem);
						}

						// An id whose list ends up empty leaves the cart and the count of ids.
						if (returnDictionary[itemId].Count == 0)
						{
							returnDictionary.Remove(itemId);
							returnCount--;
						}
					}
				}
			}
			else
			{
				foreach (string itemId in itemsToDelete.Keys)
				{
					if (!soldDictionary.ContainsKey(itemId))
					{
						continue;
					}

					// Same gather-then-remove pattern as the return branch, applied to the sold
					// cart.
					List<ALCItem> removedItems = new List<ALCItem>();
					foreach (ALCItem cartItem in soldDictionary[itemId])
					{
						foreach (string barcode in itemsToDelete[itemId])
						{
							if (cartItem.BarcodeName == barcode)
							{
								removedItems.Add(cartItem);
							}
						}
					}

					foreach (ALCItem removedItem in removedItems)
					{
						soldDictionary[itemId].Remove(removedItem);
						// Assumes a sold line exists for the id, as BuildSaleLayout creates one
						// per displayed id.
						itemDictionary["Sold"][itemId].OrderedQuantity--;
						// Same rule as for returns: a quantity still above zero keeps a " - NA - "
						// row after the last barcode goes.
						if (soldDictionary[itemId].Count < itemDictionary["Sold"][itemId].OrderedQuantity && soldDictionary[itemId].Count == 0)
						{
							removedItem.BarcodeName = "[COD_NoBarcode]";
							soldDictionary[itemId].Add(removedItem);
						}

						if (soldDictionary[itemId].Count == 0)
						{
							soldDictionary.Remove(itemId);
							soldCount--;
						}
					}
				}
			}

			// Rebuilds so the row text, quantities and counts reflect the removals.
			InitializeSale();
		}

		#endregion

		/// <summary>
		/// Can be called from background threads, such as the constructor's Task.Run, because the
		/// rebuild itself is posted to the main thread. Each call builds a completely new layout.
		/// </summary>
		public void InitializeSale()
		{
			Device.BeginInvokeOnMainThread(BuildSaleLayout);
		}

		/// <summary>
		/// Called from the background load started by BuildSaleLayout, so the label update is
		/// posted to the main thread. It writes to the label from the latest build.
		/// </summary>
		public void LoadingODDinBackground(bool state)
		{
			Device.BeginInvokeOnMainThread(() =>
			{
				if (state)
				{
					lblDCU_loadingODD.Text = "";
					return;
				}
				lblDCU_loadingODD.Text = "";
			});
		}

		/// <summary>
		/// Once this is set, BuildSaleLayout no longer starts background loads, and OnNextClicked
		/// forwards the data to the customer page.
		/// </summary>
		public void SetBackgroudOOD(ALCOrderDetailData inBackgroundOOD)
		{
			backgroundOOD = inBackgroundOOD;
		}

		/// <summary>
		/// Shows a popup listing the barcodes of one cart row. Tapping a row's remove icon toggles
		/// that barcode in or out of a pending selection, marked red. OK passes the selection to
		/// DeleteItems, and Cancel discards it.
		/// </summary>
		public void DisplayBarcodeDeleter(PopupLayout popUpLayout, List<ALCItem> itemList, string sellType)
		{
			Size screenSize = DependencyService.Get<IApp>().GetScreenSize();
			// Selection keyed by item id. Every barcode in one row shares the same id, but the map
			// shape matches what DeleteItems takes.
			Dictionary<string, List<string>> barcodesToDelete = new Dictionary<string, List<string>>();

			StackLayout layoutOverlay = new StackLayout
			{
				HorizontalOptions = LayoutOptions.CenterAndExpand,
				VerticalOptions = LayoutOptions.CenterAndExpand,
				WidthRequest = screenSize.Width,
				HeightRequest = screenSize.Height,
				BackgroundColor = Color.FromRgba(0, 0, 0, 175)
			};

			StackLayout layoutPopup = new StackLayout
			{
				HorizontalOptions = LayoutOptions.CenterAndExpand,
				VerticalOptions = LayoutOptions.CenterAndExpand,
				WidthRequest = screenSize.Width,
				BackgroundColor = Definitions.Color200,
				Padding = new Thickness(10)
			};
			layoutOverlay.Children.Add(layoutPopup);

			foreach (ALCItem item in itemList)
			{
				StackLayout layoutBarcode = new StackLayout
				{
					Orientation = StackOrientation.Horizontal,
					HorizontalOptions = LayoutOptions.StartAndExpand
				};
				layoutPopup.Children.Add(layoutBarcode);

				// The no-barcode marker is displayed as " - NA - ", the same text the row label
				// uses.
				Label barcodeLabel = new Label { Text = item.BarcodeName == "[COD_NoBarcode]" ? " - NA - " : item.BarcodeName };
				layoutBarcode.Children.Add(barcodeLabel);

				Image imgRemove = new Image
				{
					Source = ImageSource.FromResource("DorsaTra.AlexMobile.Images.removeIcon.png"),
					WidthRequest = 20,
					HeightRequest = 20
				};
				// Marker entries get no remove icon, so they cannot be selected. They leave the
				// cart only through the quantity popup or when their id is deleted.
				if (item.BarcodeName != "[COD_NoBarcode]")
				{
					layoutBarcode.Children.Add(imgRemove);
				}

				TapGestureRecognizer removeTap = new TapGestureRecognizer();
				// Red text marks a selected barcode. Tapping again removes it from the selection
				// and restores black. The id's key stays in the map even if its list becomes
				// empty, and DeleteItems then removes nothing for it.
				removeTap.Tapped += (sender, e) =>
				{
					if (barcodeLabel.TextColor == Color.Red)
					{
						barcodesToDelete[item.id].Remove(item.BarcodeName);
						barcodeLabel.TextColor = Color.Black;
						return;
					}

					if (!barcodesToDelete.ContainsKey(item.id))
					{
						barcodesToDelete.Add(item.id, new List<string>());
					}
					barcodesToDelete[item.id].Add(item.BarcodeName);
					barcodeLabel.TextColor = Color.Red;
				};
				imgRemove.GestureRecognizers.Add(removeTap);
			}

			StackLayout layoutButtons = new StackLayout
			{
				HorizontalOptions = LayoutOptions.CenterAndExpand,
				Orientation = StackOrientation.Horizontal,
				Spacing = 30
			};
			layoutPopup.Children.Add(layoutButtons);

			ALCButton btnCancel = new ALCButton
			{
				Text = Definitions.Translation("TR-00049", "default", null),
				HorizontalOptions = LayoutOptions.Start,
				WidthRequest = 90,
				HeightRequest = 40
			};
			layoutButtons.Children.Add(btnCancel);
			btnCancel.Clicked += (sender, e) =>
			{
				popUpLayout.DismissPopup();
			};

			ALCButton btnOk = new ALCButton
			{
				Text = Definitions.Translation("TR-00032", "default", null),
				HorizontalOptions = LayoutOptions.End,
				WidthRequest = 90,
				HeightRequest = 40
			};
			layoutButtons.Children.Add(btnOk);
			// With at least one key selected, DeleteItems runs and rebuilds the page without an
			// explicit dismiss here. With no selection, OK acts like Cancel.
			btnOk.Clicked += (sender, e) =>
			{
				if (barcodesToDelete.Count > 0)
				{
					DeleteItems(barcodesToDelete, sellType);
					return;
				}
				popUpLayout.DismissPopup();
			};

			// The popup is not shown for a row holding only the marker entry, since it would have
			// nothing to delete.
			if (itemList.Count != 1 || itemList[0].BarcodeName != "[COD_NoBarcode]")
			{
				popUpLayout.ShowPopup(layoutOverlay);
			}
		}

		#region Layout

		/// <summary>
		/// Rebuilds the whole page from the current carts. Order lines are created for ids that
		/// have none. Each row is wired to its barcode popup and, where allowed, to its quantity
		/// popup. The bottom shows Next or Refresh. The alert for rejected items and, for depot
		/// clerks, a background order-detail load are started at the end.
		/// </summary>
		private void BuildSaleLayout()
		{
			// False when any cart item is still an offline placeholder. That forces the Refresh
			// button instead of Next.
			bool allItemsRefreshed = true;
			foreach (List<ALCItem> items in returnDictionary.Values)
			{
				foreach (ALCItem cartItem in items)
				{
					if (cartItem.ItemNeedsRefresh)
					{
						allItemsRefreshed = false;
					}
				}
			}
			foreach (List<ALCItem> items in soldDictionary.Values)
			{
				foreach (ALCItem cartItem in items)
				{
					if (cartItem.ItemNeedsRefresh)
					{
						allItemsRefreshed = false;
					}
				}
			}

			// A new popup host per build. Every popup opened from this build's rows uses it, and
			// the top menu receives it below.
			PopupLayout popUpLayout = new PopupLayout();
			// Android gets the smaller heights used in the ternaries throughout this method.
			bool isFirstPlatform = platformOS == ALCMobileOS.Android;

			StackLayout layoutMain = new StackLayout
			{
				Padding = new Thickness(0, 0, 0, 0),
				HorizontalOptions = LayoutOptions.Fill,
				BackgroundColor = Definitions.Color245,
				Spacing = 0
			};

			StackLayout layoutHeader = new StackLayout
			{
				Padding = new Thickness(5, 10, 5, 10),
				HorizontalOptions = LayoutOptions.Fill,
				Spacing = 0
			};

			Label lblTitle = new Label
			{
				TextColor = Color.FromHex("333333"),
				Text = Definitions.Translation("TR-00080", "default", null),
				FontAttributes = FontAttributes.Bold,
				FontSize = 16
			};
			Label lblInstructions = new Label
			{
				TextColor = Color.FromHex("333333"),
				LineBreakMode = LineBreakMode.WordWrap,
				FontSize = 12
			};
			lblInstructions.Text = Definitions.Translation("TR-00081", "default", null);

			Definitions.AddHorizontalSeparator(layoutHeader, 2);
			layoutHeader.Children.Add(lblTitle);
			Definitions.AddHorizontalSeparator(layoutHeader, 2);
			layoutHeader.Children.Add(lblInstructions);
			Definitions.AddHorizontalSeparator(layoutHeader, 20);
			layoutMain.Children.Add(layoutHeader);

			#region Returns

			ALCContainer returnContainer = new ALCContainer(layoutMain, Color.Black, 3, 0, true);

			StackLayout returnTitleBar = new StackLayout
			{
				Orientation = StackOrientation.Horizontal,
				HorizontalOptions = LayoutOptions.FillAndExpand,
				BackgroundColor = Color.FromHex("e6e6e6"),
				HeightRequest = 50
			};
			Label lblReturnTitle = new Label
			{
				TextColor = Color.FromHex("333333"),
				Text = Definitions.Translation("TR-00113", "default", null),
				FontAttributes = FontAttributes.Bold,
				FontSize = 16,
				HorizontalOptions = LayoutOptions.Start,
				VerticalOptions = LayoutOptions.Center
			};
			string returnCountText = returnCount + " " + Definitions.Translation("TR-00063", "default", null);
			Label lblReturnCount = new Label
			{
				TextColor = Color.FromHex("333333"),
				Text = returnCountText,
				FontAttributes = FontAttributes.Bold,
				FontSize = 14,
				HorizontalOptions = LayoutOptions.End,
				VerticalOptions = LayoutOptions.Center
			};
			returnTitleBar.Children.Add(new BoxView { WidthRequest = 10 });
			returnTitleBar.Children.Add(lblReturnTitle);
			returnTitleBar.Children.Add(new BoxView { WidthRequest = 10, HorizontalOptions = LayoutOptions.CenterAndExpand });
			returnTitleBar.Children.Add(lblReturnCount);
			returnTitleBar.Children.Add(new BoxView { WidthRequest = 10 });
			returnContainer.Canvas.Children.Add(returnTitleBar);
			Definitions.AddHorizontalSeparatorLine(returnContainer.Canvas, Color.Black, 1);

			foreach (KeyValuePair<string, List<ALCItem>> cartEntry in returnDictionary)
			{
				List<ALCItem> itemsList = cartEntry.Value;
				// Every list in the cart has at least one element, because AddItem always adds one
				// and DeleteItems drops emptied ids. The first element supplies the row's name and
				// descriptions.
				ALCItem item = itemsList[0];
				ALCOrderLineItem newLineItem;
				// An existing line is reused so quantities edited in the popup survive rebuilds.
				if (itemDictionary["Return"].ContainsKey(item.id))
				{
					newLineItem = itemDictionary["Return"][item.id];
				}
				else
				{
					newLineItem = new ALCOrderLineItem();
					// A new return line starts at the number of scanned barcodes. Example: 3
					// barcodes give quantity 3.
					newLineItem.ReturnedQuantity = itemsList.Count;
					newLineItem.Name = item.Name;
					newLineItem.ItemObject = item;
					newLineItem.ItemType = ALCOrderLineItemType.Gas;
					itemDictionary["Return"].Add(item.id, newLineItem);
					// returnOrderLineItems is keyed by Name, not id. Two ids with the same Name
					// share the first line in this map.
					if (!returnOrderLineItems.ContainsKey(item.Name))
					{
						returnOrderLineItems.Add(item.Name, newLineItem);
					}
				}

				StackLayout itemRow = new StackLayout
				{
					Orientation = StackOrientation.Horizontal,
					HorizontalOptions = LayoutOptions.Fill,
					WidthRequest = 300,
					BackgroundColor = Definitions.Color245,
					MinimumHeightRequest = 80,
					Spacing = 0
				};

				// Barcodes are stacked one per line in the row label. Marker entries show as " -
				// NA - ".
				string barcodes = string.Join(",\r\n", itemsList.Select(listItem => listItem.BarcodeName == "[COD_NoBarcode]" ? " - NA - " : listItem.BarcodeName));
				Label lblBarcodes = new Label
				{
					TextColor = Color.FromHex("333333"),
					Text = barcodes,
					WidthRequest = 70,
					FontSize = 14,
					VerticalOptions = LayoutOptions.Center
				};
				TapGestureRecognizer barcodesTap = new TapGestureRecognizer();
				// itemsList is captured from this build, so the popup deletes from the lists
				// currently in the cart.
				barcodesTap.Tapped += (sender, e) => DisplayBarcodeDeleter(popUpLayout, itemsList, "Return");
				lblBarcodes.GestureRecognizers.Add(barcodesTap);
				itemRow.Children.Add(new BoxView { WidthRequest = 5 });
				itemRow.Children.Add(lblBarcodes);
				itemRow.Children.Add(new BoxView { WidthRequest = 5 });

				StackLayout layoutDescription = new StackLayout
				{
					HorizontalOptions = LayoutOptions.FillAndExpand,
					WidthRequest = 140
				};
				layoutDescription.Children.Add(new BoxView { HeightRequest = 10 });
				layoutDescription.Children.Add(new Label
				{
					TextColor = Color.FromHex("333333"),
					Text = item.ItemBoth,
					FontAttributes = FontAttributes.Bold,
					FontSize = 14,
					VerticalOptions = LayoutOptions.Start
				});
				layoutDescription.Children.Add(new Label
				{
					TextColor = Color.FromHex("333333"),
					Text = item.ItemShortDescription + " - " + (item.PrimaryUOM ?? ""),
					FontSize = 12,
					LineBreakMode = LineBreakMode.WordWrap,
					VerticalOptions = LayoutOptions.Start
				});
				itemRow.Children.Add(new BoxView { WidthRequest = 10 });
				itemRow.Children.Add(layoutDescription);
				itemRow.Children.Add(new BoxView { WidthRequest = 10 });

				StackLayout layoutQuantity = new StackLayout
				{
					HorizontalOptions = LayoutOptions.End,
					VerticalOptions = LayoutOptions.FillAndExpand,
					WidthRequest = 80,
					HeightRequest = 80
				};
				AbsoluteLayout layoutQuantityBackground = new AbsoluteLayout
				{
					WidthRequest = 80,
					HeightRequest = 80
				};
				Image imgQuantity = new Image
				{
					Aspect = Aspect.AspectFit,
					WidthRequest = 50,
					HeightRequest = 50,
					HorizontalOptions = LayoutOptions.Center,
					VerticalOptions = LayoutOptions.Center
				};
				imgQuantity.Source = ImageSource.FromResource("DorsaTra.AlexMobile.Images.qtyBg.png");
				AbsoluteLayout.SetLayoutBounds(imgQuantity, new Rectangle(15, 15, 50, 50));
				AbsoluteLayout.SetLayoutFlags(imgQuantity, AbsoluteLayoutFlags.None);
				layoutQuantityBackground.Children.Add(imgQuantity);
				layoutQuantity.Children.Add(layoutQuantityBackground);

				// Compares the printed value, so only an exact zero becomes 1. The 1 is written
				// back into the shared line, not just displayed.
				if (newLineItem.ReturnedQuantity.ToString() == "0")
				{
					newLineItem.ReturnedQuantity = 1;
				}

				Label lblItemQty = new Label
				{
					TextColor = Definitions.ColorBrandBlue,
					Text = newLineItem.ReturnedQuantity.ToString(),
					FontAttributes = FontAttributes.Bold,
					FontSize = 18,
					HorizontalOptions = LayoutOptions.Center,
					VerticalOptions = LayoutOptions.Center,
					WidthRequest = 50,
					HeightRequest = 50,
					HorizontalTextAlignment = TextAlignment.Center,
					VerticalTextAlignment = TextAlignment.Center
				};
				AbsoluteLayout.SetLayoutBounds(lblItemQty, new Rectangle(15, 15, 50, 50));
				AbsoluteLayout.SetLayoutFlags(lblItemQty, AbsoluteLayoutFlags.None);
				layoutQuantityBackground.Children.Add(lblItemQty);

				TapGestureRecognizer quantityTap = new TapGestureRecognizer();
				// The popup edits the same line object stored in itemDictionary and updates this
				// row's label directly.
				quantityTap.Tapped += (sender, e) => ShowReturnQuantityPopup(popUpLayout, item, newLineItem, lblItemQty);
				layoutQuantity.GestureRecognizers.Add(quantityTap);
				itemRow.Children.Add(layoutQuantity);

				Definitions.AddHorizontalSeparatorLine(returnContainer.Canvas, Color.Gray, 1);
				returnContainer.Canvas.Children.Add(itemRow);
			}

			// Uses the id count, not the row loop, to decide whether the empty-cart text is shown.
			if (returnCount == 0)
			{
				StackLayout layoutNoReturns = new StackLayout
				{
					Orientation = StackOrientation.Horizontal,
					HorizontalOptions = LayoutOptions.FillAndExpand,
					HeightRequest = 30
				};
				Label lblNoReturns = new Label
				{
					TextColor = Color.FromHex("333333"),
					Text = Definitions.Translation("TR-00114", "default", null),
					FontSize = 14,
					HorizontalOptions = LayoutOptions.Start,
					VerticalOptions = LayoutOptions.CenterAndExpand
				};
				layoutNoReturns.Children.Add(new BoxView { WidthRequest = 10 });
				layoutNoReturns.Children.Add(lblNoReturns);
				returnContainer.Canvas.Children.Add(layoutNoReturns);
			}

			Definitions.AddHorizontalSeparatorLine(returnContainer.Canvas, Color.Black, 1);

			StackLayout layoutManualEntryReturn = new StackLayout
			{
				HorizontalOptions = LayoutOptions.Fill,
				Orientation = StackOrientation.Horizontal,
				VerticalOptions = LayoutOptions.Center,
				BackgroundColor = Color.FromHex("d1d1d1"),
				HeightRequest = isFirstPlatform ? 50 : 75
			};
			// This separator goes into layoutMain, directly after the returns container.
			Definitions.AddHorizontalSeparatorLine(layoutMain, Color.White, 1);

			Label lblManualEntryReturn = new Label
			{
				TextColor = Color.FromHex("333333"),
				Text = Definitions.Translation("TR-00204", "default", null),
				VerticalOptions = LayoutOptions.Center
			};
			Entry inputNewItemReturn = new Entry
			{
				Placeholder = Definitions.Translation("TR-00204", "default", null),
				Text = "",
				WidthRequest = 150,
				HeightRequest = isFirstPlatform ? 30 : 45,
				VerticalOptions = LayoutOptions.Center,
				HorizontalOptions = LayoutOptions.Fill
			};
			ALCButton btnManualEntryReturn = new ALCButton
			{
				Text = Definitions.Translation("TR-00071", "default", null),
				HorizontalOptions = LayoutOptions.End,
				VerticalOptions = LayoutOptions.Center,
				BackgroundColor = Definitions.ColorBrandBlue
			};
			btnManualEntryReturn.BorderRadius = 10;
			btnManualEntryReturn.BorderWidth = 0;
			btnManualEntryReturn.HeightRequest = isFirstPlatform ? 30 : 45;
			btnManualEntryReturn.MinimumWidthRequest = 60;
			// The typed barcode is looked up as a return. See OnManualEntryClicked for the offline
			// path.
			btnManualEntryReturn.Clicked += (sender, args) => OnManualEntryClicked(inputNewItemReturn, layoutManualEntryReturn, ALCDCUSellType.Return);

			layoutManualEntryReturn.Children.Add(new BoxView { WidthRequest = 5 });
			layoutManualEntryReturn.Children.Add(lblManualEntryReturn);
			layoutManualEntryReturn.Children.Add(inputNewItemReturn);
			layoutManualEntryReturn.Children.Add(new BoxView { WidthRequest = 5 });
			layoutManualEntryReturn.Children.Add(btnManualEntryReturn);
			layoutManualEntryReturn.Children.Add(new BoxView { WidthRequest = 5, HorizontalOptions = LayoutOptions.End });
			// Starts hidden. The "+" manual button below toggles it, and OnManualEntryClicked
			// hides it again after use.
			layoutManualEntryReturn.IsVisible = false;
			layoutMain.Children.Add(layoutManualEntryReturn);

			StackLayout layoutReturnButtons = new StackLayout
			{
				HorizontalOptions = LayoutOptions.Fill,
				Orientation = StackOrientation.Horizontal,
				HeightRequest = isFirstPlatform ? 30 : 45
			};

			ALCButtonCustom btnScanReturn = new ALCButtonCustom
			{
				Text = "+ " + Definitions.Translation("TR-00055", "default", null) + " ",
				HorizontalOptions = LayoutOptions.Fill,
				BackgroundColor = Definitions.ColorBrandBlue,
				TextColor = Color.White
			};
			btnScanReturn.BorderRadius = 0;
			btnScanReturn.BorderWidth = 0;
			btnScanReturn.HeightRequest = isFirstPlatform ? 30 : 40;
			// The scan handler shows the busy state before calling the platform scanner.
			btnScanReturn.Clicked += OnScanReturnClicked;
			layoutReturnButtons.Children.Add(new BoxView { WidthRequest = 10, BackgroundColor = Color.Transparent });
			layoutReturnButtons.Children.Add(btnScanReturn);

			ALCButtonCustom btnListReturn = new ALCButtonCustom
			{
				Text = "+ " + Definitions.Translation("TR-00086", "default", null) + " ",
				HorizontalOptions = LayoutOptions.Fill,
				BackgroundColor = Definitions.ColorBrandBlue,
				TextColor = Color.White
			};
			btnListReturn.BorderRadius = 0;
			btnListReturn.BorderWidth = 0;
			btnListReturn.HeightRequest = isFirstPlatform ? 30 : 40;
			btnListReturn.Clicked += OnReturnFromListClicked;
			layoutReturnButtons.Children.Add(btnListReturn);

			ALCButtonCustom btnManualReturn = new ALCButtonCustom
			{
				Text = "+ " + Definitions.Translation("TR-00087", "default", null) + " ",
				HorizontalOptions = LayoutOptions.Fill,
				BackgroundColor = Definitions.ColorBrandBlue,
				TextColor = Color.White
			};
			btnManualReturn.BorderRadius = 0;
			btnManualReturn.BorderWidth = 0;
			btnManualReturn.HeightRequest = isFirstPlatform ? 30 : 40;
			btnManualReturn.Clicked += (sender, args) =>
			{
				layoutManualEntryReturn.IsVisible = !layoutManualEntryReturn.IsVisible;
			};
			layoutReturnButtons.Children.Add(btnManualReturn);
			layoutMain.Children.Add(layoutReturnButtons);

			#endregion

			Definitions.AddHorizontalSeparator(layoutMain, 20);

			#region Sold

			ALCContainer soldContainer = new ALCContainer(layoutMain, Color.Black, 3, 0, true);

			StackLayout soldTitleBar = new StackLayout
			{
				Orientation = StackOrientation.Horizontal,
				HorizontalOptions = LayoutOptions.FillAndExpand,
				BackgroundColor = Color.FromHex("e6e6e6"),
				HeightRequest = 50
			};
			Label lblSoldTitle = new Label
			{
				TextColor = Color.FromHex("333333"),
				Text = Definitions.Translation("TR-00115", "default", null),
				FontAttributes = FontAttributes.Bold,
				FontSize = 14,
				HorizontalOptions = LayoutOptions.Start,
				VerticalOptions = LayoutOptions.Center
			};
			string soldCountText = soldCount + " " + Definitions.Translation("TR-00063", "default", null);
			Label lblSoldCount = new Label
			{
				TextColor = Color.FromHex("333333"),
				Text = soldCountText,
				FontAttributes = FontAttributes.Bold,
				FontSize = 14,
				HorizontalOptions = LayoutOptions.End,
				VerticalOptions = LayoutOptions.Center
			};
			soldTitleBar.Children.Add(new BoxView { WidthRequest = 10 });
			soldTitleBar.Children.Add(lblSoldTitle);
			soldTitleBar.Children.Add(new BoxView { WidthRequest = 10, HorizontalOptions = LayoutOptions.CenterAndExpand });
			soldTitleBar.Children.Add(lblSoldCount);
			soldTitleBar.Children.Add(new BoxView { WidthRequest = 10 });
			soldContainer.Canvas.Children.Add(soldTitleBar);
			Definitions.AddHorizontalSeparatorLine(soldContainer.Canvas, Color.Black, 1);

			foreach (KeyValuePair<string, List<ALCItem>> cartEntry in soldDictionary)
			{
				List<ALCItem> itemsList = cartEntry.Value;
				ALCItem item = itemsList[0];
				ALCOrderLineItem newLineItem;
				if (itemDictionary["Sold"].ContainsKey(item.id))
				{
					newLineItem = itemDictionary["Sold"][item.id];
				}
				else
				{
					newLineItem = new ALCOrderLineItem();
					// A new sold line uses FavouriteTargetQuantity when it is set. Otherwise it
					// uses the barcode count, with a minimum of 1. Example: 3 barcodes with no
					// favourite give 3, and a favourite of "5" gives 5 whatever the count.
					// int.Parse throws on a favourite that is not a whole number.
					newLineItem.OrderedQuantity = string.IsNullOrEmpty(item.FavouriteTargetQuantity)
						? (itemsList != null && itemsList.Count > 1 ? itemsList.Count : 1)
						: int.Parse(item.FavouriteTargetQuantity);
					newLineItem.Name = item.Name;
					newLineItem.ItemBothName = item.ItemBoth;
					newLineItem.ItemObject = item;
					newLineItem.ItemType = ALCOrderLineItemType.Gas;
					itemDictionary["Sold"].Add(item.id, newLineItem);
					// Only the first line per Name is kept in soldOrderLineItems, as on the return
					// side.
					if (!soldOrderLineItems.ContainsKey(item.Name))
					{
						soldOrderLineItems.Add(item.Name, newLineItem);
					}
				}

				StackLayout itemRow = new StackLayout
				{
					Orientation = StackOrientation.Horizontal,
					HorizontalOptions = LayoutOptions.Fill,
					WidthRequest = 300,
					BackgroundColor = Definitions.Color245,
					MinimumHeightRequest = 80,
					Spacing = 0
				};

				string barcodes = string.Join(",\r\n", itemsList.Select(listItem => listItem.BarcodeName == "[COD_NoBarcode]" ? " - NA - " : listItem.BarcodeName));
				Label lblBarcodes = new Label
				{
					TextColor = Color.FromHex("333333"),
					Text = barcodes,
					WidthRequest = 70,
					FontSize = 14,
					VerticalOptions = LayoutOptions.Center
				};
				TapGestureRecognizer barcodesTap = new TapGestureRecognizer();
				barcodesTap.Tapped += (sender, e) => DisplayBarcodeDeleter(popUpLayout, itemsList, "Sold");
				lblBarcodes.GestureRecognizers.Add(barcodesTap);
				itemRow.Children.Add(new BoxView { WidthRequest = 5 });
				itemRow.Children.Add(lblBarcodes);
				itemRow.Children.Add(new BoxView { WidthRequest = 5 });

				StackLayout layoutDescription = new StackLayout
				{
					HorizontalOptions = LayoutOptions.FillAndExpand,
					WidthRequest = 140
				};
				layoutDescription.Children.Add(new BoxView { HeightRequest = 10 });
				layoutDescription.Children.Add(new Label
				{
					TextColor = Color.FromHex("333333"),
					Text = item.ItemBoth,
					FontAttributes = FontAttributes.Bold,
					FontSize = 14,
					VerticalOptions = LayoutOptions.Start
				});
				layoutDescription.Children.Add(new Label
				{
					TextColor = Color.FromHex("333333"),
					Text = item.ItemShortDescription + " - " + (item.PrimaryUOM ?? ""),
					FontSize = 12,
					LineBreakMode = LineBreakMode.WordWrap,
					VerticalOptions = LayoutOptions.Start
				});
				itemRow.Children.Add(new BoxView { WidthRequest = 10 });
				itemRow.Children.Add(layoutDescription);
				itemRow.Children.Add(new BoxView { WidthRequest = 10 });

				// Quantity controls appear only when Servitrax is "false" (case-insensitive).
				// Other sold rows show barcodes and descriptions with no editable quantity.
				if (item.Servitrax.ToLower() == "false")
				{
					StackLayout layoutQuantity = new StackLayout
					{
						HorizontalOptions = LayoutOptions.End,
						VerticalOptions = LayoutOptions.FillAndExpand,
						WidthRequest = 80,
						HeightRequest = 80
					};
					AbsoluteLayout layoutQuantityBackground = new AbsoluteLayout
					{
						WidthRequest = 80,
						HeightRequest = 80
					};
					Image imgQuantity = new Image
					{
						Aspect = Aspect.AspectFit,
						WidthRequest = 50,
						HeightRequest = 50,
						HorizontalOptions = LayoutOptions.Center,
						VerticalOptions = LayoutOptions.Center
					};
					imgQuantity.Source = ImageSource.FromResource("DorsaTra.AlexMobile.Images.qtyBg.png");
					layoutQuantity.Children.Add(layoutQuantityBackground);
					AbsoluteLayout.SetLayoutBounds(imgQuantity, new Rectangle(15, 15, 50, 50));
					AbsoluteLayout.SetLayoutFlags(imgQuantity, AbsoluteLayoutFlags.None);
					layoutQuantityBackground.Children.Add(imgQuantity);

					// Same zero-to-one rule as the return rows, written back into the line.
					if (newLineItem.OrderedQuantity.ToString() == "0")
					{
						newLineItem.OrderedQuantity = 1;
					}

					Label lblItemQty = new Label
					{
						TextColor = Definitions.ColorBrandBlue,
						Text = newLineItem.OrderedQuantity.ToString(),
						FontAttributes = FontAttributes.Bold,
						FontSize = 18,
						HorizontalOptions = LayoutOptions.Center,
						VerticalOptions = LayoutOptions.Center,
						WidthRequest = 50,
						HeightRequest = 50,
						HorizontalTextAlignment = TextAlignment.Center,
						VerticalTextAlignment = TextAlignment.Center
					};
					AbsoluteLayout.SetLayoutBounds(lblItemQty, new Rectangle(15, 15, 50, 50));
					AbsoluteLayout.SetLayoutFlags(lblItemQty, AbsoluteLayoutFlags.None);
					layoutQuantityBackground.Children.Add(lblItemQty);

					TapGestureRecognizer quantityTap = new TapGestureRecognizer();
					// Opens the sold quantity popup on the shared line, which updates this row's
					// label.
					quantityTap.Tapped += (sender, e) => ShowSoldQuantityPopup(popUpLayout, item, newLineItem, lblItemQty);
					layoutQuantity.GestureRecognizers.Add(quantityTap);
					itemRow.Children.Add(layoutQuantity);
				}

				Definitions.AddHorizontalSeparatorLine(soldContainer.Canvas, Color.Gray, 1);
				soldContainer.Canvas.Children.Add(itemRow);
			}

			// With no sold ids, a single text row replaces the item list.
			if (soldCount == 0)
			{
				StackLayout layoutNoSold = new StackLayout
				{
					Orientation = StackOrientation.Horizontal,
					HorizontalOptions = LayoutOptions.FillAndExpand,
					HeightRequest = 30
				};
				Label lblNoSold = new Label
				{
					TextColor = Color.FromHex("333333"),
					Text = Definitions.Translation("TR-00116", "default", null),
					FontSize = 14,
					HorizontalOptions = LayoutOptions.Start,
					VerticalOptions = LayoutOptions.CenterAndExpand
				};
				layoutNoSold.Children.Add(new BoxView { WidthRequest = 10 });
				layoutNoSold.Children.Add(lblNoSold);
				soldContainer.Canvas.Children.Add(layoutNoSold);
			}

			Definitions.AddHorizontalSeparatorLine(soldContainer.Canvas, Color.Black, 1);

			StackLayout layoutManualEntrySold = new StackLayout
			{
				HorizontalOptions = LayoutOptions.Fill,
				Orientation = StackOrientation.Horizontal,
				VerticalOptions = LayoutOptions.Center,
				BackgroundColor = Color.FromHex("d1d1d1"),
				HeightRequest = isFirstPlatform ? 50 : 75
			};

			Label lblManualEntrySold = new Label
			{
				TextColor = Color.FromHex("333333"),
				Text = Definitions.Translation("TR-00204", "default", null),
				VerticalOptions = LayoutOptions.Center
			};
			Entry inputNewItemSold = new Entry
			{
				Placeholder = Definitions.Translation("TR-00204", "default", null),
				Text = "",
				WidthRequest = 150,
				HeightRequest = isFirstPlatform ? 30 : 45,
				VerticalOptions = LayoutOptions.Center,
				HorizontalOptions = LayoutOptions.Fill
			};
			ALCButton btnManualEntrySold = new ALCButton
			{
				Text = Definitions.Translation("TR-00071", "default", null),
				HorizontalOptions = LayoutOptions.End,
				VerticalOptions = LayoutOptions.Center,
				BackgroundColor = Definitions.ColorBrandBlue
			};
			btnManualEntrySold.BorderRadius = 10;
			btnManualEntrySold.BorderWidth = 0;
			btnManualEntrySold.HeightRequest = isFirstPlatform ? 30 : 45;
			btnManualEntrySold.MinimumWidthRequest = 60;
			// The typed barcode is looked up as a sale.
			btnManualEntrySold.Clicked += (sender, args) => OnManualEntryClicked(inputNewItemSold, layoutManualEntrySold, ALCDCUSellType.Sell);

			layoutManualEntrySold.Children.Add(new BoxView { WidthRequest = 5 });
			layoutManualEntrySold.Children.Add(lblManualEntrySold);
			layoutManualEntrySold.Children.Add(inputNewItemSold);
			layoutManualEntrySold.Children.Add(new BoxView { WidthRequest = 5 });
			layoutManualEntrySold.Children.Add(btnManualEntrySold);
			layoutManualEntrySold.Children.Add(new BoxView { WidthRequest = 5, HorizontalOptions = LayoutOptions.End });
			layoutManualEntrySold.IsVisible = false;
			layoutMain.Children.Add(layoutManualEntrySold);

			StackLayout layoutSoldButtons = new StackLayout
			{
				HorizontalOptions = LayoutOptions.Fill,
				Orientation = StackOrientation.Horizontal,
				HeightRequest = isFirstPlatform ? 30 : 45
			};

			ALCButtonCustom btnScanSold = new ALCButtonCustom
			{
				Text = "+ " + Definitions.Translation("TR-00055", "default", null) + " ",
				HorizontalOptions = LayoutOptions.Fill,
				BackgroundColor = Definitions.ColorBrandBlue,
				TextColor = Color.White
			};
			btnScanSold.BorderRadius = 0;
			btnScanSold.BorderWidth = 0;
			btnScanSold.HeightRequest = isFirstPlatform ? 30 : 40;
			btnScanSold.Clicked += OnScanSoldClicked;
			layoutSoldButtons.Children.Add(new BoxView { WidthRequest = 10, BackgroundColor = Color.Transparent });
			layoutSoldButtons.Children.Add(btnScanSold);

			ALCButtonCustom btnListSold = new ALCButtonCustom
			{
				Text = "+ " + Definitions.Translation("TR-00086", "default", null) + " ",
				HorizontalOptions = LayoutOptions.Fill,
				BackgroundColor = Definitions.ColorBrandBlue,
				TextColor = Color.White
			};
			btnListSold.BorderRadius = 0;
			btnListSold.BorderWidth = 0;
			btnListSold.HeightRequest = isFirstPlatform ? 30 : 40;
			btnListSold.Clicked += OnSoldFromListClicked;
			layoutSoldButtons.Children.Add(btnListSold);

			ALCButtonCustom btnManualSold = new ALCButtonCustom
			{
				Text = "+ " + Definitions.Translation("TR-00087", "default", null) + " ",
				HorizontalOptions = LayoutOptions.Fill,
				BackgroundColor = Definitions.ColorBrandBlue,
				TextColor = Color.White
			};
			btnManualSold.BorderRadius = 0;
			btnManualSold.BorderWidth = 0;
			btnManualSold.HeightRequest = isFirstPlatform ? 30 : 40;
			btnManualSold.Clicked += (sender, args) =>
			{
				layoutManualEntrySold.IsVisible = !layoutManualEntrySold.IsVisible;
			};
			layoutSoldButtons.Children.Add(btnManualSold);
			layoutMain.Children.Add(layoutSoldButtons);

			#endregion

			Definitions.AddHorizontalSeparator(layoutMain, 25);

			StackLayout layoutBottom = new StackLayout
			{
				Orientation = StackOrientation.Horizontal,
				VerticalOptions = LayoutOptions.FillAndExpand,
				HorizontalOptions = LayoutOptions.FillAndExpand,
				BackgroundColor = Color.FromHex("e6e6e6"),
				HeightRequest = 120
			};

			ALCButton btnNext = new ALCButton
			{
				Text = " " + Definitions.Translation("TR-00090", "default", null) + " ",
				HorizontalOptions = LayoutOptions.Center,
				VerticalOptions = LayoutOptions.Center,
				WidthRequest = 280,
				HeightRequest = 60,
				BorderRadius = 15
			};
			btnNext.Clicked += OnNextClicked;

			ALCButton btnRefresh = new ALCButton
			{
				Text = " " + Definitions.Translation("TR-00266", "default", null) + " ",
				HorizontalOptions = LayoutOptions.Center,
				VerticalOptions = LayoutOptions.Center,
				WidthRequest = 280,
				HeightRequest = 60,
				BorderRadius = 15
			};
			btnRefresh.Clicked += OnRefreshClicked;

			layoutBottom.Children.Add(new BoxView { WidthRequest = 10, HorizontalOptions = LayoutOptions.CenterAndExpand });
			// Refresh replaces Next when the device is offline, or when the user's UseOfflineMode
			// flag is "true" and Refresh has not been tapped yet on this page, or when any item is
			// still a placeholder. The cast assumes that CurrentUser entry holds a string.
			if (!App.Session.IsConnected
				|| ((string)App.Session.CurrentUser["UseOfflineMode"] == "true" && !refreshTapped)
				|| !allItemsRefreshed)
			{
				layoutBottom.Children.Add(btnRefresh);
			}
			else
			{
				layoutBottom.Children.Add(btnNext);
			}
			layoutBottom.Children.Add(new BoxView { WidthRequest = 10, HorizontalOptions = LayoutOptions.CenterAndExpand });
			layoutMain.Children.Add(layoutBottom);

			// Stored in the field so background work can update the label of this build.
			lblDCU_loadingODD = new Label
			{
				TextColor = Color.FromHex("333333"),
				Text = "",
				LineBreakMode = LineBreakMode.WordWrap,
				HorizontalOptions = LayoutOptions.FillAndExpand,
				FontSize = 14
			};
			layoutBottom.Children.Add(lblDCU_loadingODD);

			// The top menu wraps layoutMain and this build's popup host. Content is taken from
			// whichever layout it reports using.
			ALCTopMenu topMenu = new ALCTopMenu(this, layoutMain, Title, true, popUpLayout, true, false, 0, "", null);
			if (topMenu.usePopLayout)
			{
				Content = topMenu.popLayout;
			}
			else
			{
				Content = topMenu.layoutBase;
			}

			// The alert is queued through Task.Run and shown later on the main thread, after the
			// new content is set.
			if (notAllowedItems != null && notAllowedItems.Count > 0)
			{
				Task.Run(() => ShowNotAllowedItems());
			}

			_userType = App.Session.GetUserType();
			// While no order detail data has arrived, each rebuild for a depot clerk starts
			// another background load.
			if (_userType == ALCUserType.DepotClerk_User && backgroundOOD == null)
			{
				Task.Run(() => LoadOrderDetailDataInBackground());
			}
		}

		/// <summary>
		/// Shows a popup that edits a return line's quantity through a numeric entry and minus and
		/// plus buttons. Each change is written straight into newLineItem and mirrored in the row
		/// label. OK only dismisses, unless the label reads zero.
		/// </summary>
		private void ShowReturnQuantityPopup(PopupLayout popUpLayout, ALCItem item, ALCOrderLineItem newLineItem, Label lblItemQty)
		{
			Size screenSize = DependencyService.Get<IApp>().GetScreenSize();
			StackLayout layoutOverlay = new StackLayout
			{
				HorizontalOptions = LayoutOptions.Center,
				VerticalOptions = LayoutOptions.Center,
				WidthRequest = screenSize.Width,
				HeightRequest = screenSize.Height,
				BackgroundColor = Color.FromRgba(0, 0, 0, 175)
			};

			int popupHeight = 80;
			StackLayout layoutPopup = new StackLayout
			{
				HorizontalOptions = LayoutOptions.Center,
				VerticalOptions = LayoutOptions.Center,
				WidthRequest = screenSize.Width,
				HeightRequest = popupHeight,
				BackgroundColor = Definitions.Color200
			};
			// A spacer pushes the popup to the vertical centre. Example: a screen height of 640
			// gives 320 − 40 = 280.
			layoutOverlay.Children.Add(new BoxView { HeightRequest = (int)(screenSize.Height / 2 - popupHeight / 2) });
			layoutOverlay.Children.Add(layoutPopup);

			StackLayout layoutQuantity = new StackLayout
			{
				HorizontalOptions = LayoutOptions.StartAndExpand,
				VerticalOptions = LayoutOptions.FillAndExpand,
				MinimumWidthRequest = 120,
				Orientation = StackOrientation.Horizontal
			};

			Entry inputItemQty = new Entry { Placeholder = Definitions.Translation("TR-00082", "default", null) };
			// The entry starts at 1 when this line's quantity is zero.
			if (newLineItem.ReturnedQuantity.ToString() == "0")
			{
				inputItemQty.Text = "1";
			}
			else
			{
				inputItemQty.Text = newLineItem.ReturnedQuantity.ToString();
			}
			inputItemQty.WidthRequest = 70;
			inputItemQty.HeightRequest = 40;
			inputItemQty.VerticalOptions = LayoutOptions.Center;
			inputItemQty.HorizontalOptions = LayoutOptions.Center;
			inputItemQty.Keyboard = Keyboard.Numeric;
			// Typed text is parsed with the invariant culture. Writing entry.Text raises
			// TextChanged again with the normalised value. Empty text becomes 0 and shows "0".
			// Text that fails to parse reverts to the previous value.
			inputItemQty.TextChanged += (sender, args) =>
			{
				Entry entry = sender as Entry;
				try
				{
					if (string.IsNullOrEmpty(args.NewTextValue))
					{
						newLineItem.ReturnedQuantity = 0;
						entry.Text = newLineItem.ReturnedQuantity.ToString();
					}
					else
					{
						newLineItem.ReturnedQuantity = double.Parse(args.NewTextValue, CultureInfo.InvariantCulture);
						entry.Text = newLineItem.ReturnedQuantity.ToString();
					}

					// Next reads quantities from this line, which is stored under the item id.
					lblItemQty.Text = newLineItem.ReturnedQuantity.ToString();
				}
				catch (Exception)
				{
					entry.Text = args.OldTextValue;
				}
			};

			ALCButton btnMinus = new ALCButton
			{
				Text = "-",
				HorizontalOptions = LayoutOptions.Start,
				WidthRequest = 40,
				HeightRequest = 40,
				VerticalOptions = LayoutOptions.Center
			};
			btnMinus.Clicked += (sender, args) =>
			{
				// The quantity cannot drop below the number of scanned barcodes for the id.
				// Example: with 3 barcodes, a quantity of 4 can go to 3 but not to 2. An id
				// missing from the cart has no such limit.
				bool canDecrement = !returnDictionary.ContainsKey(newLineItem.ItemObject.id)
					|| newLineItem.ReturnedQuantity > returnDictionary[newLineItem.ItemObject.id].Count;
				// For depot clerks the quantity also stops at zero. For other users only the
				// barcode rule limits the decrement.
				if (canDecrement && (newLineItem.ReturnedQuantity >= 1 || _userType != ALCUserType.DepotClerk_User))
				{
					newLineItem.ReturnedQuantity--;
				}

				inputItemQty.Text = newLineItem.ReturnedQuantity.ToString();
				lblItemQty.Text = newLineItem.ReturnedQuantity.ToString();
			};
			layoutQuantity.Children.Add(new BoxView { WidthRequest = 20 });
			layoutQuantity.Children.Add(btnMinus);
			layoutQuantity.Children.Add(inputItemQty);

			ALCButton btnPlus = new ALCButton
			{
				Text = "+",
				HorizontalOptions = LayoutOptions.End,
				WidthRequest = 40,
				HeightRequest = 40,
				VerticalOptions = LayoutOptions.Center
			};
			// Plus has no upper limit and updates both the entry and the row label.
			btnPlus.Clicked += (sender, args) =>
			{
				newLineItem.ReturnedQuantity++;
				inputItemQty.Text = newLineItem.ReturnedQuantity.ToString();
				lblItemQty.Text = newLineItem.ReturnedQuantity.ToString();
			};
			layoutQuantity.Children.Add(btnPlus);

			ALCButton btnOk = new ALCButton
			{
				Text = Definitions.Translation("TR-00032", "default", null),
				HorizontalOptions = LayoutOptions.End,
				WidthRequest = 60,
				HeightRequest = 40,
				VerticalOptions = LayoutOptions.Center
			};
			btnOk.Clicked += (sender, args) =>
			{
				// A quantity of 0 when OK is pressed removes the whole item from the returns.
				// The label is read as a double, so a fractional quantity is accepted.
				if (Convert.ToDouble(lblItemQty.Text) == 0)
				{
					DeleteItem(item, "Return");
				}
				popUpLayout.DismissPopup();
			};
			layoutQuantity.Children.Add(new BoxView { WidthRequest = 10 });
			layoutQuantity.Children.Add(btnOk);
			layoutQuantity.Children.Add(new BoxView { WidthRequest = 20 });

			Definitions.AddHorizontalSeparatorLine(layoutPopup, Color.Black, 1);
			layoutPopup.Children.Add(layoutQuantity);
			Definitions.AddHorizontalSeparatorLine(layoutPopup, Color.Black, 1);
			popUpLayout.ShowPopup(layoutOverlay);
		}

		/// <summary>
		/// Sold version of the quantity popup. Whole numbers are parsed first. A decimal value is
		/// accepted only for "HG" items. Minus has no barcode-count floor here.
		/// </summary>
		private void ShowSoldQuantityPopup(PopupLayout popUpLayout, ALCItem item, ALCOrderLineItem newLineItem, Label lblItemQty)
		{
			Size screenSize = DependencyService.Get<IApp>().GetScreenSize();
			StackLayout layoutOverlay = new StackLayout
			{
				HorizontalOptions = LayoutOptions.Center,
				VerticalOptions = LayoutOptions.Center,
				WidthRequest = screenSize.Width,
				HeightRequest = screenSize.Height,
				BackgroundColor = Color.FromRgba(0, 0, 0, 175)
			};

			int popupHeight = 80;
			StackLayout layoutPopup = new StackLayout
			{
				HorizontalOptions = LayoutOptions.Center,
				VerticalOptions = LayoutOptions.Center,
				WidthRequest = screenSize.Width,
				HeightRequest = popupHeight,
				BackgroundColor = Definitions.Color200
			};
			layoutOverlay.Children.Add(new BoxView { HeightRequest = (int)(screenSize.Height / 2 - popupHeight / 2) });
			layoutOverlay.Children.Add(layoutPopup);

			StackLayout layoutQuantity = new StackLayout
			{
				HorizontalOptions = LayoutOptions.StartAndExpand,
				VerticalOptions = LayoutOptions.FillAndExpand,
				MinimumWidthRequest = 120,
				Orientation = StackOrientation.Horizontal
			};

			Entry inputItemQty = new Entry { Placeholder = Definitions.Translation("TR-00082", "default", null) };
			if (newLineItem.OrderedQuantity.ToString() == "0")
			{
				inputItemQty.Text = "1";
			}
			else
			{
				inputItemQty.Text = newLineItem.OrderedQuantity.ToString();
			}
			inputItemQty.WidthRequest = 70;
			inputItemQty.HeightRequest = 40;
			inputItemQty.VerticalOptions = LayoutOptions.Center;
			inputItemQty.HorizontalOptions = LayoutOptions.Center;
			inputItemQty.Keyboard = Keyboard.Numeric;
			// Whole numbers only at first: int.Parse uses the current culture and throws on text
			// such as "2.5", which moves handling to the catch block.
			inputItemQty.TextChanged += (sender, args) =>
			{
				Entry entry = sender as Entry;
				try
				{
					if (string.IsNullOrEmpty(args.NewTextValue))
					{
						newLineItem.OrderedQuantity = 0;
						entry.Text = newLineItem.OrderedQuantity.ToString();
					}
					else
					{
						newLineItem.OrderedQuantity = int.Parse(args.NewTextValue);
						entry.Text = newLineItem.OrderedQuantity.ToString();
					}

					lblItemQty.Text = newLineItem.OrderedQuantity.ToString();
				}
				catch (Exception)
				{
					// For "HG" items a decimal is accepted through double.Parse with the current
					// culture. The entry text is left as typed rather than normalised. Example:
					// "2.5" sets the quantity to 2.5. Other item types revert to the previous
					// text.
					if (newLineItem.ItemObject.ItemType == "HG")
					{
						try
						{
							if (string.IsNullOrEmpty(args.NewTextValue))
							{
								newLineItem.OrderedQuantity = 0;
								entry.Text = newLineItem.OrderedQuantity.ToString();
							}
							else
							{
								newLineItem.OrderedQuantity = double.Parse(args.NewTextValue);
							}

							lblItemQty.Text = newLineItem.OrderedQuantity.ToString();
						}
						catch (Exception)
						{
						}
					}
					else
					{
						entry.Text = args.OldTextValue;
					}
				}
			};

			ALCButton btnMinus = new ALCButton
			{
				Text = "-",
				HorizontalOptions = LayoutOptions.Start,
				WidthRequest = 40,
				HeightRequest = 40,
				VerticalOptions = LayoutOptions.Center
			};
			btnMinus.Clicked += (sender, args) =>
			{
				// Depot clerks stop at zero. Other users can keep decrementing.
				if (newLineItem.OrderedQuantity >= 1 || _userType != ALCUserType.DepotClerk_User)
				{
					newLineItem.OrderedQuantity--;
				}

				inputItemQty.Text = newLineItem.OrderedQuantity.ToString();
				lblItemQty.Text = newLineItem.OrderedQuantity.ToString();
			};
			layoutQuantity.Children.Add(new BoxView { WidthRequest = 20 });
			layoutQuantity.Children.Add(btnMinus);
			layoutQuantity.Children.Add(inputItemQty);

			ALCButton btnPlus = new ALCButton
			{
				Text = "+",
				HorizontalOptions = LayoutOptions.End,
				WidthRequest = 40,
				HeightRequest = 40,
				VerticalOptions = LayoutOptions.Center
			};
			btnPlus.Clicked += (sender, args) =>
			{
				newLineItem.OrderedQuantity++;
				inputItemQty.Text = newLineItem.OrderedQuantity.ToString();
				lblItemQty.Text = newLineItem.OrderedQuantity.ToString();
			};
			layoutQuantity.Children.Add(btnPlus);

			ALCButton btnOk = new ALCButton
			{
				Text = Definitions.Translation("TR-00032", "default", null),
				HorizontalOptions = LayoutOptions.End,
				WidthRequest = 60,
				HeightRequest = 40,
				VerticalOptions = LayoutOptions.Center
			};
			btnOk.Clicked += (sender, args) =>
			{
				// If the label cannot be read as a number, quantity stays 0 and the item is
				// deleted.
				double quantity = 0;
				try
				{
					quantity = Convert.ToDouble(lblItemQty.Text);
				}
				catch (Exception)
				{
				}

				if (quantity == 0)
				{
					// A zero quantity removes the whole id from the sold cart and rebuilds the
					// page.
					DeleteItem(item, "Sold");
				}
				popUpLayout.DismissPopup();
			};
			layoutQuantity.Children.Add(new BoxView { WidthRequest = 10 });
			layoutQuantity.Children.Add(btnOk);
			layoutQuantity.Children.Add(new BoxView { WidthRequest = 20 });

			Definitions.AddHorizontalSeparatorLine(layoutPopup, Color.Black, 1);
			layoutPopup.Children.Add(layoutQuantity);
			Definitions.AddHorizontalSeparatorLine(layoutPopup, Color.Black, 1);
			popUpLayout.ShowPopup(layoutOverlay);
		}

		#endregion

		#region Handlers

		/// <summary>
		/// Handles the manual barcode button of either section. Empty input only raises an alert.
		/// When online, the trimmed text goes to the session lookup, which adds the result to the
		/// page. Offline, the input is cleared with a no-network alert.
		/// </summary>
		private void OnManualEntryClicked(Entry inputNewItem, StackLayout layoutManualEntry, ALCDCUSellType sellType)
		{
			if (string.IsNullOrEmpty(inputNewItem.Text))
			{
				DisplayAlert(Definitions.Translation("TR-00030", "default", null), Definitions.Translation("TR-00085", "default", null), Definitions.Translation("TR-00032", "default", null));
				return;
			}

			// Refreshes the network status so the IsConnected check below uses current data.
			DependencyService.Get<IApp>().GetNetworkStatus();
			if (App.Session.IsConnected)
			{
				DependencyService.Get<IApp>().WriteToConsole("Barcode checksum [True]");
				layoutManualEntry.IsVisible = !layoutManualEntry.IsVisible;
				// The session receives this page and the sell type, so results come back to this
				// page's cart.
				App.Session.AddItemToSellScanFromList(new List<string> { inputNewItem.Text.Trim() }, this, sellType, true);
				inputNewItem.Text = "";
				return;
			}

			layoutManualEntry.IsVisible = !layoutManualEntry.IsVisible;
			inputNewItem.Text = "";
			DisplayAlert(Definitions.Translation("TR-00036", "default", null), Definitions.Translation("TR-00271", "default", null), Definitions.Translation("TR-00032", "default", null));
		}

		/// <summary>
		/// Shows the busy state, then hands this page and the Return type to the platform scanner.
		/// </summary>
		private void OnScanReturnClicked(object sender, EventArgs args)
		{
			IsBusyLoading(true, false, null, null);
			DependencyService.Get<IApp>().AddItemToSellScan(this, ALCDCUSellType.Return);
		}

		/// <summary>
		/// Opens the list page with this page and the Return type, so picks are added back here.
		/// siteListBtnClicked is cleared first.
		/// </summary>
		private async void OnReturnFromListClicked(object sender, EventArgs args)
		{
			Dictionary<string, object> parameters = new Dictionary<string, object>();
			parameters.Add("page", this);
			parameters.Add("type", ALCDCUSellType.Return.ToString());
			App.Session.siteListBtnClicked = false;
			Page page = (Page)Activator.CreateInstance(typeof(PG_MyList), new object[] { parameters });
			await Navigation.PushAsync(page, true);
		}

		/// <summary>
		/// Sold counterpart of OnScanReturnClicked.
		/// </summary>
		private void OnScanSoldClicked(object sender, EventArgs args)
		{
			IsBusyLoading(true, false, null, null);
			DependencyService.Get<IApp>().AddItemToSellScan(this, ALCDCUSellType.Sell);
		}

		/// <summary>
		/// Sold counterpart of OnReturnFromListClicked.
		/// </summary>
		private async void OnSoldFromListClicked(object sender, EventArgs args)
		{
			Dictionary<string, object> parameters = new Dictionary<string, object>();
			parameters.Add("page", this);
			parameters.Add("type", ALCDCUSellType.Sell.ToString());
			App.Session.siteListBtnClicked = false;
			Page page = (Page)Activator.CreateInstance(typeof(PG_MyList), new object[] { parameters });
			await Navigation.PushAsync(page, true);
		}

		/// <summary>
		/// Builds the order lines from both carts and opens the customer page. Nothing happens
		/// offline. Both carts being empty raises an alert.
		/// </summary>
		private async void OnNextClicked(object sender, EventArgs args)
		{
			if (!App.Session.IsConnected)
			{
				return;
			}

			if (returnCount == 0 && soldCount == 0)
			{
				await DisplayAlert(Definitions.Translation("TR-00036", "default", null), Definitions.Translation("TR-00091", "default", null), Definitions.Translation("TR-00032", "default", null));
				return;
			}

			// Lines are keyed by running index, returns first and then sold, as strings. Example:
			// two return ids and one sold id give keys "0" and "1" for returns and "2" for the
			// sold line.
			int lineIndex = 0;
			Dictionary<string, string> returnSites = new Dictionary<string, string>();
			Dictionary<string, ALCOrderLineItem> orderLines = new Dictionary<string, ALCOrderLineItem>();

			foreach (KeyValuePair<string, List<ALCItem>> cartEntry in returnDictionary)
			{
				List<ALCItem> items = cartEntry.Value;
				ALCItem firstItem = items[0];
				ALCOrderLineItem lineItem = new ALCOrderLineItem();
				// Quantity comes from the id-keyed line, which holds the value edited in the
				// popups.
				lineItem.ReturnedQuantity = itemDictionary["Return"][firstItem.id].ReturnedQuantity;
				lineItem.Name = firstItem.ItemBoth;
				lineItem.ItemObject = firstItem;
				lineItem.ItemObjectList = items;
				lineItem.ItemType = ALCOrderLineItemType.Return;
				orderLines.Add(lineIndex.ToString(), lineItem);
				lineIndex++;

				// Collects each distinct non-empty SiteId, taken from the first item of each
				// return group. Only the keys are passed on.
				if (!string.IsNullOrEmpty(firstItem.SiteId) && !returnSites.ContainsKey(firstItem.SiteId))
				{
					returnSites.Add(firstItem.SiteId, "NA");
				}
			}

			List<string> returnSiteIds = new List<string>(returnSites.Keys);

			foreach (KeyValuePair<string, List<ALCItem>> cartEntry in soldDictionary)
			{
				List<ALCItem> items = cartEntry.Value;
				ALCItem firstItem = items[0];
				ALCOrderLineItem lineItem = new ALCOrderLineItem();
				// The sold quantity likewise comes from the id-keyed line edited in the popups.
				lineItem.OrderedQuantity = itemDictionary["Sold"][firstItem.id].OrderedQuantity;
				lineItem.Name = firstItem.ItemBoth;
				lineItem.ItemObject = firstItem;
				lineItem.ItemObjectList = items;
				lineItem.ItemType = ALCOrderLineItemType.Sold;
				orderLines.Add(lineIndex.ToString(), lineItem);
				lineIndex++;
			}

			Dictionary<string, object> parameters = new Dictionary<string, object>();
			parameters.Add("sourcePage", this);
			parameters.Add("itemDictionary", orderLines);
			parameters.Add("returnSiteId", returnSiteIds);
			if (backgroundOOD != null)
			{
				parameters.Add("backgroundOOD", backgroundOOD);
			}
			// The customer page is asked to run its search only when there are no returns.
			parameters.Add("runSearch", returnCount == 0 ? "true" : "false");

			// The current content is saved before the busy state and restored after navigation, so
			// the page shows its layout again when the user comes back.
			View currentContent = Content;
			IsBusyLoading(true, false, null, null);
			Page page = (Page)Activator.CreateInstance(typeof(PG_SelectCustomer), new object[] { parameters });
			await Navigation.PushAsync(page, true);
			Content = currentContent;
		}

		/// <summary>
		/// Marks Refresh as tapped, which lets offline-mode users see Next after the next build.
		/// The refresh runs in the background only when the device is online.
		/// </summary>
		private void OnRefreshClicked(object sender, EventArgs e)
		{
			refreshTapped = true;
			DependencyService.Get<IApp>().GetNetworkStatus();
			if (App.Session.IsConnected)
			{
				IsBusyLoading(true, false, null, null);
				Task.Run(() => RefreshItems());
			}
		}

		/// <summary>
		/// Re-looks-up every placeholder item. Each id group containing one is dropped from its
		/// cart and its barcodes are sent back to the session: the sold cart first through
		/// AddItemAfterRefresh, then the return cart through AddItemToSellScanFromList.
		/// </summary>
		private void RefreshItems()
		{
			List<string> barcodes = new List<string>();
			List<ALCItem> itemsToRefresh = new List<ALCItem>();
			foreach (KeyValuePair<string, List<ALCItem>> cartEntry in soldDictionary)
			{
				foreach (ALCItem cartItem in cartEntry.Value)
				{
					if (cartItem.ItemNeedsRefresh)
					{
						itemsToRefresh.Add(cartItem);
						barcodes.Add(cartItem.BarcodeName);
					}
				}
			}

			// Removal is by id, so other barcodes under the same id are dropped along with the
			// placeholder. The count is decremented once per removed item.
			foreach (ALCItem item in itemsToRefresh)
			{
				soldList.Remove(item);
				if (soldDictionary.ContainsKey(item.id))
				{
					soldDictionary.Remove(item.id);
				}
				soldCount--;
			}

			// Uses the refresh path for sold items, which leads back to AddItemOnRefresh with its
			// cross-cart duplicate check.
			App.Session.AddItemAfterRefresh(barcodes, this, ALCDCUSellType.Sell);

			// New lists are created because the previous ones were handed to the session.
			barcodes = new List<string>();
			itemsToRefresh = new List<ALCItem>();
			foreach (KeyValuePair<string, List<ALCItem>> cartEntry in returnDictionary)
			{
				foreach (ALCItem cartItem in cartEntry.Value)
				{
					if (cartItem.ItemNeedsRefresh)
					{
						itemsToRefresh.Add(cartItem);
						barcodes.Add(cartItem.BarcodeName);
					}
				}
			}

			foreach (ALCItem item in itemsToRefresh)
			{
				returnList.Remove(item);
				if (returnDictionary.ContainsKey(item.id))
				{
					returnDictionary.Remove(item.id);
				}
				returnCount--;
			}

			// Returns use the same lookup path as manual entry, with its final flag set to false.
			App.Session.AddItemToSellScanFromList(barcodes, this, ALCDCUSellType.Return, false);
		}

		/// <summary>
		/// Joins the rejected names one per line into a single alert, posted to the main thread
		/// because it runs inside Task.Run.
		/// </summary>
		private void ShowNotAllowedItems()
		{
			Device.BeginInvokeOnMainThread(() =>
			{
				DisplayAlert(Definitions.Translation("TR-00036", "default", null), Definitions.Translation("TR-00144", null, new List<string> { string.Join(",\n", notAllowedItems) }), Definitions.Translation("TR-00032", "default", null));
			});
		}

		/// <summary>
		/// Updates the loading label, then asks the session for order detail data for this page. It
		/// runs on a background thread started by BuildSaleLayout.
		/// </summary>
		private void LoadOrderDetailDataInBackground()
		{
			LoadingODDinBackground(true);
			App.Session.RetrieveOrderDetailData(this, null, null, null, null, false, null);
		}

		#endregion
	}
}
