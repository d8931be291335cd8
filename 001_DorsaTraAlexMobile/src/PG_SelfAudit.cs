/*
 * Runs an inventory self-audit. It builds or restores a tree of sites, departments, items and
 * barcodes (masterMap), merges freshly resolved scan details into it, draws it as a page and
 * submits the outcome as an audit case. The constructor picks the path: scanned barcodes go
 * through CreateMasterMap, which merges and then displays, while a parameterless start reloads the
 * stored tree. DisplaySelfAuditUI rebuilds the whole view after every change, whether from the
 * scan merge, AddItem or the per-item popup via AddNoBarcode. Saving needs a signature from
 * ProcessSignature; CreateLineItemResults then serializes the tree on a background task, and
 * ShowResult or NotificationStatus restore the page.
 */
using Xamarin.Forms;
using XamForms.Controls;
using System;
using System.IO;
using System.Net.Http;
using System.Windows.Input;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Plugin.Media.Abstractions;

namespace DorsaTra.AlexMobile
{
    /// <summary>
    /// Audit state lives in fields shared by the UI builders and the event callbacks.
    /// signatureImage, layoutSignature and _notifyPicker are reassigned on every redraw, so
    /// callbacks act on the most recently built controls.
    /// </summary>
    public class PG_SelfAudit : ALCBasePage
    {
		/// <summary>
		/// Barcodes passed in under the "barcodes" key; only their Barcode strings are used, to
		/// fetch full details.
		/// </summary>
		List<ALCBarcode> receivedBarcodes;
		/// <summary>
		/// Detailed records returned for those strings. CreateMasterMap may insert these very
		/// objects into an item's Barcodes list, after overwriting their audit counts.
		/// </summary>
		List<ALCBarcode> receivedBarcodesInfo;
        /// <summary>
        /// Refreshed from the session on every redraw and also read by ResetNotifyPicker.
        /// </summary>
        Dictionary<string, string> currentUser = new Dictionary<string, string>();
        /// <summary>
        /// Recreated by each DisplaySelfAuditUI call; item popups and the back button use whichever
        /// instance is current.
        /// </summary>
        PopupLayout popUpLayout = new PopupLayout();
		/// <summary>
		/// Page content captured after the UI is built and again when saving starts; ShowResult and
		/// NotificationStatus put it back in place of the busy view.
		/// </summary>
		View previousContent;
        Image signatureImage;
        StackLayout layoutSignature; 
        /// <summary>
        /// Base64 signature image kept from ProcessSignature and sent with the audit case.
        /// </summary>
        string base64encodedSignature;
        /// <summary>
        /// Set only by ProcessSignature; the save button refuses to submit while it is false.
        /// </summary>
        bool auditSigned;
		Picker _notifyPicker;
		List<ALCNotifies> notifiesList;
        /// <summary>
        /// When true, ResetNotifyPicker appends a create-contact entry as the last picker item, and
        /// choosing that last item opens PG_CreateContact instead of selecting a contact.
        /// </summary>
        bool allowCreateUser;
        bool notificationSent;
        /// <summary>
        /// Contact id sent with the audit case; set by the picker handler, or directly by
        /// ResetNotifyPicker for end users.
        /// </summary>
        string selectedContactId;

        List<ALC_InventorySite> _masterMap;
        /// <summary>
        /// Never returns null, because the getter creates an empty list on demand. The setter
        /// persists through SaveMasterMap, but in-place edits such as Add or count changes are not
        /// saved until the property is assigned again or SaveMasterMap is called directly, as
        /// CreateMasterMap does at its end.
        /// </summary>
        List<ALC_InventorySite> masterMap 
        { 
            get
            {
                if(_masterMap == null)
                    _masterMap = new List<ALC_InventorySite>();
                return _masterMap;
            } 
            set
            {
                _masterMap = value;
                DependencyService.Get<IApp>().SaveMasterMap(value);
            }

        }


		/// <summary>
		/// Reloads the comment that the editor's TextChanged handler saves on every keystroke, so
		/// text typed earlier survives this page being created again.
		/// </summary>
		string _comments = DependencyService.Get<IApp>().GetAuditComment();
       
        #region Constructor    
        /// <summary>
        /// Chooses between merging new scans and restoring the stored map. A dictionary holding a
        /// non-empty "barcodes" list has its barcodes resolved through SFGetBarcodesInfoAudit and
        /// merged. An empty list, or a null lookup result, takes the no-barcodes path. No
        /// parameters shows the stored map. A dictionary without that key builds and shows nothing
        /// from here.
        /// </summary>
        public PG_SelfAudit(object parameters = null)
        {      
			
	        //Clear scanned barcodes list
			App.Session.scannedCodes = null;

			Title = Definitions.Translation("TR-00022");
	        Icon = "iconUpdate.png";
	        BackgroundColor = Definitions.ALCPageBackground250;

			if (parameters != null) {
				// Throws InvalidCastException unless the caller passes a Dictionary<string,
				// object>; the "barcodes" value must likewise be a List<ALCBarcode>.
				var parameter = (Dictionary<string, object>)parameters;
				if (parameter.ContainsKey ("barcodes")) {
					receivedBarcodes = (List<ALCBarcode>)parameter ["barcodes"];
					if(receivedBarcodes.Count > 0)
					{
						List<string> scannedBarcodes = new List<string>();
						foreach (ALCBarcode barcode in receivedBarcodes)
						{
							scannedBarcodes.Add(barcode.Barcode);
						}

                        // Only the barcode strings are sent. The returned records carry the site,
                        // location and item data that CreateMasterMap uses for placement.
                        receivedBarcodesInfo = App.Session.SFGetBarcodesInfoAudit (scannedBarcodes, typeof(PG_BarcodeDetail));

						// A null result means no details came back. The scans are then not merged
						// and the map is only loaded.
						if(receivedBarcodesInfo == null)
						{
							CreateMasterMap (true);
						}
						else
						{
							CreateMasterMap (false);
						}
					}
					else
					{
						CreateMasterMap (true);
					}
				}
			} else {
                // Assigning through the setter writes the loaded map straight back to storage; if
                // nothing is stored, the getter supplies an empty list.
                masterMap = DependencyService.Get<IApp>().GetMasterMap();
				DisplaySelfAudit ();
			}
        }	
        #endregion

		/// <summary>
		/// Picks a base tree, merges the scan details, persists the result and redraws. The stored
		/// map wins when it has sites; otherwise App.Session.auditingSite is used. If barcodes were
		/// resolved but auditingSite is empty, the user is warned and sent home instead of merging.
		/// </summary>
		public void CreateMasterMap(bool noBarcodesReceived)
		{
			// No usable scan details: fall back through the stored map, then the session site
			// list, and finally a single empty site named after auditingSiteName. Either way
			// masterMap holds at least one site.
			if (noBarcodesReceived == true) 
			{
               if(DependencyService.Get<IApp>().GetMasterMap() != null && DependencyService.Get<IApp>().GetMasterMap().Count > 0)
                {
                    masterMap= DependencyService.Get<IApp>().GetMasterMap();
                }
                else if(App.Session.auditingSite.Count > 0)
                {
                    masterMap = App.Session.auditingSite;
                }
                else
                {
                    masterMap.Add(new ALC_InventorySite{Name = App.Session.auditingSiteName, Departments = new List<ALC_InventoryDepartments>()});
                }

			} 
			else if (App.Session.auditingSite.Count > 0) 
			{  

				// Preferring the stored map carries over counts merged by earlier scans. Because
				// auditingSite is non-empty here, masterMap is guaranteed a first site for
				// barcodes whose site is unknown.
				if(DependencyService.Get<IApp>().GetMasterMap() != null && DependencyService.Get<IApp>().GetMasterMap().Count > 0)
				{
                    masterMap = DependencyService.Get<IApp>().GetMasterMap();
				}
				else
				{
                    masterMap = App.Session.auditingSite;
				}
               

				// Each record is placed at the deepest level that matches: site by SiteObject.id,
				// department by Location name, item by ItemId, barcode by its string. Missing
				// levels are created under a "Not Allocated" department. Records with no matching
				// site go to the first site.
				foreach (ALCBarcode barcode in receivedBarcodesInfo)
				{
					// Only barcodes already recorded in scannedUniqueBarcodes get their value
					// replaced with the item number; unknown keys are not added.
					if(App.Session.scannedUniqueBarcodes.ContainsKey(barcode.Barcode))
						App.Session.scannedUniqueBarcodes[barcode.Barcode] = barcode.ItemNumber;

					// A null SiteObject is treated as a missing site (-1) rather than
					// dereferenced.
					var locatedSiteIndex = barcode.SiteObject == null ? -1 : masterMap.FindIndex(a=> a.Id == barcode.SiteObject.id);
					if (locatedSiteIndex != -1) 
					{   
						// The site's scanned count rises before any lower level is checked. It
						// therefore counts the record even when it ends up in a new item or in the
						// Not Allocated department.
						masterMap[locatedSiteIndex].AuditScannedCount += 1;

						// Departments are matched by name against the barcode's Location, not by
						// id.
						var locatedDepsIndex = masterMap[locatedSiteIndex].Departments.FindIndex(a=> a.Name == barcode.Location);  
						if (locatedDepsIndex != -1) 
						{   
							masterMap[locatedSiteIndex].Departments[locatedDepsIndex].AuditScannedCount +=  1;  
							// AuditShow marks a department or item as audited. DisplaySelfAuditUI
							// lists such departments in its first pass and gives such items their
							// own rows.
							masterMap[locatedSiteIndex].Departments[locatedDepsIndex].AuditShow =  true;   

							var locatedItemIndex = masterMap[locatedSiteIndex].Departments[locatedDepsIndex].Items.FindIndex(a=> a.Id == barcode.ItemId);  
							if (locatedItemIndex != -1) 
							{   
								masterMap[locatedSiteIndex].Departments[locatedDepsIndex].Items[locatedItemIndex].AuditScannedCount +=  1;   
								masterMap[locatedSiteIndex].Departments[locatedDepsIndex].Items[locatedItemIndex].AuditShow =  true;   

								var locatedBarcodeIndex = masterMap[locatedSiteIndex].Departments[locatedDepsIndex].Items[locatedItemIndex].Barcodes.FindIndex(a=> a.Barcode == barcode.Barcode);  
								if (locatedBarcodeIndex != -1) 
								{   
									// Repeat-scan guard: the barcode count is raised, and if it
									// passes 1 it is lowered again together with the item,
									// department and site counts raised just above. Example: a
									// barcode already at 1 goes to 2 and back to 1, and its
									// parents end unchanged, so a barcode scanned twice counts
									// once.
									masterMap[locatedSiteIndex].Departments[locatedDepsIndex].Items[locatedItemIndex].Barcodes[locatedBarcodeIndex].AuditScannedCount +=  1;  
									if(masterMap[locatedSiteIndex].Departments[locatedDepsIndex].Items[locatedItemIndex].Barcodes[locatedBarcodeIndex].AuditScannedCount > 1)
	                                {
	                                    masterMap[locatedSiteIndex].Departments[locatedDepsIndex].Items[locatedItemIndex].Barcodes[locatedBarcodeIndex].AuditScannedCount += -1;  
	                                    masterMap[locatedSiteIndex].Departments[locatedDepsIndex].Items[locatedItemIndex].AuditScannedCount += -1;  
	                                    masterMap[locatedSiteIndex].Departments[locatedDepsIndex].AuditScannedCount += -1; 
	                                    masterMap[locatedSiteIndex].AuditScannedCount += -1;    
	                                }                                    
								} 
								else
								{  
									// A barcode not yet listed under its item is treated as an
									// expected one too. Its scanned and system counts are both set
									// to 1, and the item, department and site Counts each grow by
									// 1, so CreateLineItemResults files it as matched.
									barcode.AuditScannedCount=1;                                    
                                    barcode.AuditNoBarcodeCount=1;

									masterMap[locatedSiteIndex].Departments[locatedDepsIndex].Items[locatedItemIndex].Barcodes.Add(barcode);  
									masterMap[locatedSiteIndex].Departments[locatedDepsIndex].Items[locatedItemIndex].Count +=  1;   
									masterMap[locatedSiteIndex].Departments[locatedDepsIndex].Count +=  1;   
									masterMap[locatedSiteIndex].Count +=  1; 
								}

							}
							else
							{    
								// The item is unknown in this department, so a new item is built
								// from the record's item fields with both counts at 1. Department
								// and site Counts grow by 1; the department's scanned count was
								// already raised above.
								ALC_InventoryItems newItem = new ALC_InventoryItems();
								newItem.AuditScannedCount = 1;
								newItem.AuditShow = true;
								newItem.Count = 1;
								newItem.CylinderColor = barcode.ItemCylinderColor;
								newItem.CylinderPicture = barcode.ItemCylinderPicture;
								newItem.HItem = barcode.HarmonyItemNumber;
								newItem.Id = barcode.ItemId;
								newItem.Name = barcode.ItemNumber;
								newItem.ShortDescription = barcode.ItemShortDescription;  
								newItem.Description = barcode.ItemDescription;  
								barcode.AuditScannedCount=1;
								barcode.AuditNoBarcodeCount=1;

								newItem.Barcodes = new List<ALCBarcode>{barcode};
								masterMap[locatedSiteIndex].Departments[locatedDepsIndex].Items.Add(newItem);  
								masterMap[locatedSiteIndex].Departments[locatedDepsIndex].Count += 1;  
								masterMap[locatedSiteIndex].Count += 1;  
							}

						} 
						else
						{   
							// The Location is not found in the site, so the record goes under the
							// site's "Not Allocated" department, found by that exact name.
							var naLocatedDepsIndex = masterMap[locatedSiteIndex].Departments.FindIndex(a=> a.Name == "Not Allocated");   
							if (naLocatedDepsIndex != -1) 
							{   
								// Handled like a located department, including the same
								// repeat-scan guard.
								masterMap[locatedSiteIndex].Departments[naLocatedDepsIndex].AuditScannedCount +=  1;  
								masterMap[locatedSiteIndex].Departments[naLocatedDepsIndex].AuditShow =  true;  

								var locatedItemIndex = masterMap[locatedSiteIndex].Departments[naLocatedDepsIndex].Items.FindIndex(a=> a.Id == barcode.ItemId);  
								if (locatedItemIndex != -1) 
								{   
									masterMap[locatedSiteIndex].Departments[naLocatedDepsIndex].Items[locatedItemIndex].AuditScannedCount +=  1;   
									masterMap[locatedSiteIndex].Departments[naLocatedDepsIndex].Items[locatedItemIndex].AuditShow =  true;   

									var locatedBarcodeIndex = masterMap[locatedSiteIndex].Departments[naLocatedDepsIndex].Items[locatedItemIndex].Barcodes.FindIndex(a=> a.Barcode == barcode.Barcode);  
									if (locatedBarcodeIndex != -1) 
									{   
										masterMap[locatedSiteIndex].Departments[naLocatedDepsIndex].Items[locatedItemIndex].Barcodes[locatedBarcodeIndex].AuditScannedCount +=  1;  
										if(masterMap[locatedSiteIndex].Departments[naLocatedDepsIndex].Items[locatedItemIndex].Barcodes[locatedBarcodeIndex].AuditScannedCount > 1)
	                                    {
	                                        masterMap[locatedSiteIndex].Departments[naLocatedDepsIndex].Items[locatedItemIndex].Barcodes[locatedBarcodeIndex].AuditScannedCount += -1;  
	                                        masterMap[locatedSiteIndex].Departments[naLocatedDepsIndex].Items[locatedItemIndex].AuditScannedCount += -1;  
	                                        masterMap[locatedSiteIndex].Departments[naLocatedDepsIndex].AuditScannedCount += -1; 
	                                        masterMap[locatedSiteIndex].AuditScannedCount += -1;    
	                                    }
									} 
									else
									{  
										barcode.AuditScannedCount=1;
										barcode.AuditNoBarcodeCount=1;

										masterMap[locatedSiteIndex].Departments[naLocatedDepsIndex].Items[locatedItemIndex].Barcodes.Add(barcode);  
										masterMap[locatedSiteIndex].Departments[naLocatedDepsIndex].Items[locatedItemIndex].Count +=  1;   
										masterMap[locatedSiteIndex].Departments[naLocatedDepsIndex].Count +=  1;   
										masterMap[locatedSiteIndex].Count +=  1; 
									}
								}
								else
								{   
									// Here the new item starts with a system Count of 0, unlike
									// the located-department case, yet the department and site
									// Counts still grow by 1.
									ALC_InventoryItems newItem = new ALC_InventoryItems();
									newItem.AuditScannedCount = 1;
									newItem.AuditShow = true;
									newItem.Count = 0;
									newItem.Description = barcode.ItemDescription;
									newItem.CylinderColor = barcode.ItemCylinderColor;
									newItem.CylinderPicture = barcode.ItemCylinderPicture;
									newItem.HItem = barcode.HarmonyItemNumber;
									newItem.Id = barcode.ItemId;
									newItem.Name = barcode.ItemNumber;
									newItem.ShortDescription = barcode.ItemShortDescription; 
									barcode.AuditScannedCount=1;
									barcode.AuditNoBarcodeCount=1;

									newItem.Barcodes = new List<ALCBarcode>{barcode};
									masterMap[locatedSiteIndex].Departments[naLocatedDepsIndex].Items.Add(newItem);  
									masterMap[locatedSiteIndex].Departments[naLocatedDepsIndex].Count += 1;  
									masterMap[locatedSiteIndex].Count += 1;  
								}
							}
							else
							{  
								// With no Not Allocated department yet, one is created with Id
								// "NA_" plus the site id, holding just this item at counts of 1.
								// Only the site Count is raised, because the new department
								// already starts at 1.
								ALC_InventoryItems newItem = new ALC_InventoryItems();
								newItem.AuditScannedCount = 1;
								newItem.AuditShow = true;
								newItem.Count = 1;
								newItem.Description = barcode.ItemDescription;
								newItem.CylinderColor = barcode.ItemCylinderColor;
								newItem.CylinderPicture = barcode.ItemCylinderPicture;
								newItem.HItem = barcode.HarmonyItemNumber;
								newItem.Id = barcode.ItemId;
								newItem.Name = barcode.ItemNumber;
								newItem.ShortDescription = barcode.ItemShortDescription; 
								barcode.AuditScannedCount=1;
								barcode.AuditNoBarcodeCount=1;

								newItem.Barcodes = new List<ALCBarcode>{barcode};
		
								ALC_InventoryDepartments newDepartment = new ALC_InventoryDepartments();
								newDepartment.AuditScannedCount = 1;
								newDepartment.AuditShow = true;
								newDepartment.Count = 1;
								newDepartment.Id = "NA_" + barcode.SiteObject.id;
								newDepartment.Name = "Not Allocated";
								newDepartment.Items = new List<ALC_InventoryItems>{newItem};
								masterMap[locatedSiteIndex].Departments.Add(newDepartment);
								masterMap[locatedSiteIndex].Count +=  1;                    
							}

						}
					} 
					else
					{   
						// Site not found or SiteObject null: the record goes to the first site in
						// masterMap. Unlike the located-site path, the site's own scanned count is
						// not raised first, and no system Count changes anywhere in this branch.
						var locatedSiteIndex2 = 0;
							var naLocatedDepsIndex = masterMap[locatedSiteIndex2].Departments.FindIndex(a=> a.Name == "Not Allocated");   
							if (naLocatedDepsIndex != -1) 
							{   
								masterMap[locatedSiteIndex2].Departments[naLocatedDepsIndex].AuditScannedCount +=  1;  
								masterMap[locatedSiteIndex2].Departments[naLocatedDepsIndex].AuditShow =  true;   

								var locatedItemIndex = masterMap[locatedSiteIndex2].Departments[naLocatedDepsIndex].Items.FindIndex(a=> a.Id == barcode.ItemId);  
								if (locatedItemIndex != -1) 
								{   
									masterMap[locatedSiteIndex2].Departments[naLocatedDepsIndex].Items[locatedItemIndex].AuditScannedCount +=  1;   
									masterMap[locatedSiteIndex2].Departments[naLocatedDepsIndex].Items[locatedItemIndex].AuditShow =  true;   

									var locatedBarcodeIndex = masterMap[locatedSiteIndex2].Departments[naLocatedDepsIndex].Items[locatedItemIndex].Barcodes.FindIndex(a=> a.Barcode == barcode.Barcode);  
									if (locatedBarcodeIndex != -1) 
									{   
										masterMap[locatedSiteIndex2].Departments[naLocatedDepsIndex].Items[locatedItemIndex].Barcodes[locatedBarcodeIndex].AuditScannedCount += 1;    

										if(masterMap[locatedSiteIndex2].Departments[naLocatedDepsIndex].Items[locatedItemIndex].Barcodes[locatedBarcodeIndex].AuditScannedCount > 1)
										{
											masterMap[locatedSiteIndex2].Departments[naLocatedDepsIndex].Items[locatedItemIndex].Barcodes[locatedBarcodeIndex].AuditScannedCount += -1;  
											masterMap[locatedSiteIndex2].Departments[naLocatedDepsIndex].Items[locatedItemIndex].AuditScannedCount += -1;  
											masterMap[locatedSiteIndex2].Departments[naLocatedDepsIndex].AuditScannedCount += -1; 
											masterMap[locatedSiteIndex2].AuditScannedCount += -1;    
										}
									}
									else
									{
										// A new barcode here gets a scanned count of 1 but keeps
										// the AuditNoBarcodeCount it arrived with; the item's
										// Count is left as it was.
										masterMap[locatedSiteIndex2].Departments[naLocatedDepsIndex].Items[locatedItemIndex].AuditShow =  true;   
										barcode.AuditScannedCount=1;
										masterMap[locatedSiteIndex2].Departments[naLocatedDepsIndex].Items[locatedItemIndex].Barcodes.Add(barcode);  
									}
								}
								else
								{   
									// New item with a system Count of 0. The one description is
									// copied into DescriptionFR as well, so the popup has text in
									// either language.
									ALC_InventoryItems newItem = new ALC_InventoryItems();
									newItem.AuditScannedCount = 1;
									newItem.AuditShow = true;
									newItem.Count = 0;
									newItem.Description = barcode.ItemDescription;
									newItem.DescriptionFR = barcode.ItemDescription;
									newItem.CylinderColor = barcode.ItemCylinderColor;
									newItem.CylinderPicture = barcode.ItemCylinderPicture;
									newItem.HItem = barcode.HarmonyItemNumber;
									newItem.Id = barcode.ItemId;
									newItem.Name = barcode.ItemNumber;
									newItem.ShortDescription = barcode.ItemShortDescription; 
									barcode.AuditScannedCount=1; 

									newItem.Barcodes = new List<ALCBarcode>{barcode};
									masterMap[locatedSiteIndex2].Departments[naLocatedDepsIndex].Items.Add(newItem);    
								}
							}
							else
							{     
								ALC_InventoryItems newItem = new ALC_InventoryItems();
								newItem.AuditScannedCount = 1;
								newItem.AuditShow = true;
								newItem.Count = 0;
								newItem.Description = barcode.ItemDescription;
								newItem.DescriptionFR = barcode.ItemDescription;
								newItem.CylinderColor = barcode.ItemCylinderColor;
								newItem.CylinderPicture = barcode.ItemCylinderPicture;
								newItem.HItem = barcode.HarmonyItemNumber;
								newItem.Id = barcode.ItemId;
								newItem.Name = barcode.ItemNumber;
								newItem.ShortDescription = barcode.ItemShortDescription; 
								barcode.AuditScannedCount=1;

								newItem.Barcodes = new List<ALCBarcode>{barcode}; 

								ALC_InventoryDepartments newDepartment = new ALC_InventoryDepartments();
								newDepartment.AuditScannedCount = 1;
								newDepartment.AuditShow = true;
								newDepartment.Count = 0;
								// The department id uses the barcode's site id when present,
								// otherwise the first site's id.
								newDepartment.Id = "NA_" + (barcode.SiteObject?.id ?? masterMap[locatedSiteIndex2].Id);
								newDepartment.Name = "Not Allocated";
								newDepartment.Items = new List<ALC_InventoryItems>{newItem};
								masterMap[locatedSiteIndex2].Departments.Add(newDepartment);                 
							}    
					}
				}
			} 
			else 
			{ 
				// Barcodes were resolved but there is no auditing site to merge them into, so the
				// user is alerted and navigation goes to the home page.
				IsBusyLoading (true);
				DisplayAlert (Definitions.Translation ("TR-00023"), Definitions.Translation ("TR-00240"), Definitions.Translation ("TR-00032"));
				MenuItem backMenuItem = new MenuItem { Title = Definitions.Translation ("TR-00053"), IconSource = "iconHome.png", TargetType = typeof (PG_Home) };
				App.RootPageInstance.NavigateTo (backMenuItem);
			}

			// Persists the in-place edits the setter could not see, so a later parameterless start
			// restores these counts.
			DependencyService.Get<IApp>().SaveMasterMap(masterMap);
			DisplaySelfAudit ();
		}

		/// <summary>
		/// Hands the rebuild to the main thread; DisplaySelfAuditUI also queues its own layout work
		/// there.
		/// </summary>
		void DisplaySelfAudit()
		{            
			Device.BeginInvokeOnMainThread(async () =>
			{
				DisplaySelfAuditUI();
			});
		}

		/// <summary>
		/// Rebuilds the page from masterMap. Each site gets a header, its audited departments first
		/// and untouched ones after, then its scan button, comment, signature, contact picker and
		/// save button. Every change to the map calls this, so previous controls and the popup
		/// layout are discarded each time.
		/// </summary>
		public void DisplaySelfAuditUI()
		{
			// Within this page only ShowResult turns the busy indicator off again.
			if (!App.Session.auditInventoryRetrieved)
			{ 
				IsBusyLoading (true);
			}  

			// A fresh popup layout for each rebuild, shared by ALCTopMenu and every item row.
			popUpLayout = new PopupLayout();

			Device.BeginInvokeOnMainThread(async () =>
				{    
					StackLayout siteLayout = new StackLayout
					{
						HorizontalOptions = LayoutOptions.Fill,  
						Padding = new Thickness(0, 0, 0, 2),
						BackgroundColor = Definitions.Color245,
						Spacing = 0
					}; 
 
					// The action controls below are built inside this loop, so each site gets its
					// own set. The signature, picker and comment fields end up pointing at the
					// last site's controls.
					foreach(ALC_InventorySite site in masterMap)
					{ 
						StackLayout resultSiteLayout = new StackLayout
						{
							HorizontalOptions = LayoutOptions.FillAndExpand,     
							Spacing = 0
						}; 

						StackLayout titleHolder1 = new StackLayout
						{
							HorizontalOptions = LayoutOptions.FillAndExpand, 
							VerticalOptions = LayoutOptions.CenterAndExpand,  
							BackgroundColor = Definitions.ColorBrandBlue,
							Padding = new Thickness(10, 5, 0, 5),
							Orientation = StackOrientation.Horizontal, 
						};

						Label siteLabel = new Label()
						{  
							HorizontalOptions = LayoutOptions.StartAndExpand,
							VerticalOptions = LayoutOptions.CenterAndExpand, 
							Text = site.Name,
							FontSize = 16,
						    TextColor = Color.White
						};
						titleHolder1.Children.Add(siteLabel); 

                        // This badge shows the session-wide count of unique scanned barcodes, not
                        // a per-site figure. Tapping it logs the session barcode collections and
                        // opens the scanned-list page.
                        int sitecount = App.Session.scannedUniqueBarcodes.Count;  
                        StackLayout siteCountLayout = SetQuantity(sitecount.ToString(), true);

	                    var tapGestureRecognizer = new TapGestureRecognizer();
						tapGestureRecognizer.Tapped += (object sender, EventArgs e) => 
						{               
							App.Session.OutputObjectToConsole(App.Session.allScannedBarcodes);
							App.Session.OutputObjectToConsole(App.Session.scannedUniqueBarcodes);
                            var newPage = (Page)Activator.CreateInstance(typeof(PG_SelfAudit_ScannedList));
                            Navigation.PushAsync(newPage, true);
						}; 
                        siteCountLayout.GestureRecognizers.Add(tapGestureRecognizer); 

                        titleHolder1.Children.Add(siteCountLayout);


                        // The second badge shows the site's system Count. Values longer than three
                        // characters (1000 and up, or -100 and below) get a plain bold label at
                        // size 18; SetQuantity would shrink them to 12.
                        sitecount = site.Count;  
						StackLayout siteCountLayout2 = new StackLayout
						{
							HorizontalOptions = LayoutOptions.End, 
							VerticalOptions = LayoutOptions.FillAndExpand,
							WidthRequest = 60,
							HeightRequest = 50, 
						};
                        
                        if(sitecount.ToString().Length > 3)
                        {
                        	Label siteCountLabel2 = new Label()
                        	{
                         		TextColor = Color.FromHex("ffffff")
                        	};
                        	sitecount = site.Count;
                        	siteCountLabel2.Text = sitecount.ToString(); 
                         	siteCountLabel2.FontAttributes = FontAttributes.Bold;
                         	siteCountLabel2.FontSize = 18;
                         	siteCountLabel2.HeightRequest = 50;
                         	siteCountLabel2.HorizontalOptions = LayoutOptions.Center; 
                             siteCountLabel2.VerticalOptions = LayoutOptions.Center; 
                         	siteCountLabel2.HorizontalTextAlignment = TextAlignment.Center;
                         	siteCountLabel2.VerticalTextAlignment = TextAlignment.Center;
                         	siteCountLayout2.Children.Add(siteCountLabel2);

                        }
                        else
                        {
                        	sitecount = site.Count;
                        	siteCountLayout2 = SetQuantity(sitecount.ToString(), false);
                        }

						titleHolder1.Children.Add(siteCountLayout2);
						resultSiteLayout.Children.Add(titleHolder1);
 
						// First pass: departments marked AuditShow, each with its Count badge,
						// rows for visible items and an add button for the hidden ones.
						foreach(ALC_InventoryDepartments department in site.Departments)
						{
							if(department.AuditShow)
							{
							StackLayout resultDepartmentLayout = new StackLayout
							{
								HorizontalOptions = LayoutOptions.FillAndExpand, 
								Padding = new Thickness(0,0,0,0)
							}; 
      
							StackLayout titleHolder2 = new StackLayout
							{
								HorizontalOptions = LayoutOptions.FillAndExpand, 
								VerticalOptions = LayoutOptions.CenterAndExpand,  
								BackgroundColor = Definitions.Color200,
								Padding = new Thickness (5,3,0,3),
								Orientation = StackOrientation.Horizontal, 
							};

							Label departmentLabel = new Label()
							{
								HorizontalOptions = LayoutOptions.StartAndExpand,
								VerticalOptions = LayoutOptions.CenterAndExpand, 
								Text = department.Name,
								FontSize = 16
							};
							titleHolder2.Children.Add(departmentLabel); 
       
							sitecount = department.Count;
							StackLayout siteCountLayout3 = SetQuantity(sitecount.ToString());
							titleHolder2.Children.Add(siteCountLayout3);

							resultDepartmentLayout.Children.Add(titleHolder2);  

							// Items are listed by descending system Count, and only those with
							// AuditShow get a row.
							foreach(ALC_InventoryItems item in from x in department.Items orderby x.Count descending select x)
							{
								if(item.AuditShow)
								{
								CreateNewItemLayout(resultDepartmentLayout, item, popUpLayout, site.Name, department.Name);   
								}
							}
							// Hidden items are collected by Name for PG_SelfAuditAdd. AddItem also
							// locates items by name, and FindIndex takes the first match.
							List<string> itemsToAdd = new List<string>();
							foreach(ALC_InventoryItems item in department.Items)
							{
								if(!item.AuditShow)
								{
									itemsToAdd.Add(item.Name);
								}
							}
							if(itemsToAdd.Count > 0)
							{
								resultDepartmentLayout.Children.Add(CreateNewPicker(itemsToAdd, department.Name, site.Name));
							}
							resultDepartmentLayout.Children.Add(new BoxView{HeightRequest = 5});
							resultSiteLayout.Children.Add(resultDepartmentLayout);  
							}
						}

						// Second pass: departments with no audit activity get only their header
						// and the add button, placed after all audited departments.
						foreach(ALC_InventoryDepartments department in site.Departments)
						{
							if(!department.AuditShow)
							{
								 StackLayout resultDepartmentLayout = new StackLayout
								 {
								 	HorizontalOptions = LayoutOptions.FillAndExpand, 
								 	Padding = new Thickness(0,0,0,0)
								 }; 
      
								 StackLayout titleHolder2 = new StackLayout
								 {
								 	HorizontalOptions = LayoutOptions.FillAndExpand, 
								 	VerticalOptions = LayoutOptions.CenterAndExpand,  
								 	BackgroundColor = Definitions.Color200,
								 	Padding = new Thickness (5,3,0,3),
								 	Orientation = StackOrientation.Horizontal, 
								 };

								 Label departmentLabel = new Label()
								 {
								 	HorizontalOptions = LayoutOptions.StartAndExpand,
								 	VerticalOptions = LayoutOptions.CenterAndExpand, 
								 	Text = department.Name,
								 	FontSize = 16
								 };
								 titleHolder2.Children.Add(departmentLabel); 
       
								 sitecount = department.Count;
								 StackLayout siteCountLayout3 = SetQuantity(sitecount.ToString());
								 titleHolder2.Children.Add(siteCountLayout3);

								 resultDepartmentLayout.Children.Add(titleHolder2);  
							
								 List<string> itemsToAdd = new List<string>();
								 foreach(ALC_InventoryItems item in department.Items)
								 {
								 	if(!item.AuditShow)
								 	{
								 		itemsToAdd.Add(item.Name);
								 	}
								 }
								 if(itemsToAdd.Count > 0)
								 {
								 	resultDepartmentLayout.Children.Add(CreateNewPicker(itemsToAdd, department.Name, site.Name));
								 }
								 resultDepartmentLayout.Children.Add(new BoxView{HeightRequest = 5});
								 resultSiteLayout.Children.Add(resultDepartmentLayout);  
							}
						}


						siteLayout.Children.Add(resultSiteLayout); 

   

						// Per-site action area holding start scan, comment, signature, contact
						// picker and save.
						StackLayout buttonHolder = new StackLayout
						{
							Orientation = StackOrientation.Vertical, 
							HorizontalOptions = LayoutOptions.Fill, 
							Padding = new Thickness (10,5,10,5),
						};  

						ALCButtonHack buttonStartScan = new ALCButtonHack
			        	{  
							Text = Definitions.Translation("TR-00152"), 
							HorizontalOptions = LayoutOptions.FillAndExpand,
							BackgroundColor = Definitions.ColorBrandBlue,
						};
						buttonStartScan.SetParameters (Definitions.ColorBrandBlue, 0, 0, 16, true, 10, true);

						// Turns on both busy indicators and starts a scan, passing this page's
						// type to StartScan.
						buttonStartScan.Clicked += (object sender, EventArgs args) => 
						{       
							IsBusyLoading (true); 
							RootPage.getInstance().StartLoading();
							App.Session.StartScan(true, typeof(PG_SelfAudit)); 
						};
						buttonHolder.Children.Add (buttonStartScan); 

						Label commentLabel = new Label { Text = Definitions.Translation("TR-00096") }; 
						Editor commentEntry = new Editor{ Text = _comments, VerticalOptions=LayoutOptions.FillAndExpand, };
						// Each edit resizes the editor to the measured text height plus 10. It
						// also saves the comment at once, which is where the _comments field
						// initializer reads it back.
						commentEntry.TextChanged += delegate 
						{
							commentEntry.HeightRequest = DependencyService.Get<ITextMeter>().MeasureTextSize(commentEntry.Text, commentEntry.Width, commentEntry.FontSize, commentEntry.FontFamily)+10;
							_comments = commentEntry.Text;
							DependencyService.Get<IApp>().SaveAuditComment(_comments);
						};

						buttonHolder.Children.Add(commentLabel);
						buttonHolder.Children.Add(commentEntry);

						StackLayout signatureLayoutHolder = new StackLayout
						{
							Orientation = StackOrientation.Vertical, 
							HorizontalOptions = LayoutOptions.Fill, 
							Padding = new Thickness (10,7,10,7),
							Spacing = 5
						}; 
						buttonHolder.Children.Add(signatureLayoutHolder);

						Label signatureLabel = new Label{ 
							TextColor = Color.FromHex("333333"), 
							Text = Definitions.Translation("TR-00125"),
							FontAttributes = FontAttributes.Bold,
							FontSize = 14
						}; 
						signatureLayoutHolder.Children.Add(signatureLabel);

						// The signature strip is a 50-high grey area between two black lines.
						// Tapping it starts the platform signature capture for this page;
						// ProcessSignature is what fills signatureImage and resizes the strip.
						ALCContainer signatureCanvasContainer = new ALCContainer(signatureLayoutHolder, Color.Black, 3, 0, true);
						Definitions.AddHorizontalSeparatorLine(signatureCanvasContainer.Canvas, Color.Black);

						layoutSignature = new StackLayout { BackgroundColor = Definitions.Color200, HeightRequest = 50,};
						signatureCanvasContainer.Canvas.Children.Add (layoutSignature);

						Definitions.AddHorizontalSeparatorLine(signatureCanvasContainer.Canvas, Color.Black);

						signatureImage = new Image{Aspect= Aspect.AspectFit,};
						var tapGesture = new TapGestureRecognizer();
						tapGesture.Tapped += (s, e) => 
						{
							DependencyService.Get<IApp>().StartSignatureCaptureAudit(this);
						};

						layoutSignature.GestureRecognizers.Add (tapGesture);
						layoutSignature.Children.Add (signatureImage);

						StackLayout selectCustomerLayoutHolder = new StackLayout
						{
							Orientation = StackOrientation.Vertical, 
							HorizontalOptions = LayoutOptions.Fill, 
							Padding = new Thickness (10,7,10,7),
							Spacing = 5
						}; 

						// Only the exact strings "true", "True" and "TRUE" enable contact
						// creation. A missing key leaves allowCreateUser unchanged.
						currentUser = App.Session.RetrieveCurrentUserDictionary();
						if (currentUser != null && currentUser.ContainsKey("OFD_Allow_Create_Contact__c"))
						{
							var flag = currentUser["OFD_Allow_Create_Contact__c"];
							allowCreateUser = (flag == "true" || flag == "True" || flag == "TRUE");
						}

						// Contacts are looked up for the first site in masterMap, whatever site
						// this loop is on.
						notifiesList = App.Session.RetrieveNotifiesList(masterMap[0].Id, null, masterMap[0].Id);				
						Label selectCustomerLabel = new Label{ 
							TextColor = Color.FromHex("333333"), 
							Text = Definitions.Translation("TR-00243"),
							FontAttributes = FontAttributes.Bold,
						};
						selectCustomerLayoutHolder.Children.Add (selectCustomerLabel);

						_notifyPicker = new Picker
						{
							Title = Definitions.Translation("TR-00028"),
							VerticalOptions = LayoutOptions.StartAndExpand,
						};
						// The picker is filled before the handler below is attached, so the
						// initial preselection does not run the handler. ResetNotifyPicker sets
						// selectedContactId itself in the end-user case.
						ResetNotifyPicker();

						_notifyPicker.SelectedIndexChanged += async (object sender, EventArgs args) =>
						{
							// Ignores the -1 set by ResetNotifyPicker and by the create-contact
							// branch, both of which re-enter this handler.
							if (_notifyPicker.SelectedIndex == -1)
								return;

							// The last entry is the create-contact option only when
							// allowCreateUser added it; otherwise it is an ordinary contact.
							if (_notifyPicker.SelectedIndex == _notifyPicker.Items.Count - 1 && allowCreateUser)
							{
								// Clearing the selection keeps the create entry from staying
								// chosen. CreatedContact rebuilds the list with a new contact
								// preselected.
								_notifyPicker.SelectedIndex = -1;
								_notifyPicker.Title = Definitions.Translation("TR-00027");
								var parameterDictionary = new Dictionary<string, object>();
								parameterDictionary.Add("page", this);
								// The create-contact page receives this page and the first site's
								// id.
								parameterDictionary.Add("siteId", masterMap[0].Id);
								var newPage = (Page)Activator.CreateInstance(typeof(PG_CreateContact), parameterDictionary);
								await Navigation.PushModalAsync(newPage, true);
							} else
							{
								// Maps the chosen name back to an id. The loop has no break, so
								// the last contact with that name wins when names repeat.
								var selectedName = _notifyPicker.Items[_notifyPicker.SelectedIndex];
								foreach (ALCNotifies notify in notifiesList)
								{
									if (selectedName == notify.Name)
									{
										selectedContactId = notify.id;
									}
								}
							}
						};

						selectCustomerLayoutHolder.Children.Add(_notifyPicker);
						buttonHolder.Children.Add(selectCustomerLayoutHolder);
			        
						ALCButton saveAuditButton = new ALCButton
			        	{  
							HorizontalOptions = LayoutOptions.FillAndExpand,
							Text = Definitions.Translation("TR-00213"), 
							BorderRadius = 0,
						};
			        	// Submission needs a signature. Serialization and case creation run on a
			        	// background task while previousContent is captured and the busy view
			        	// shown; ShowResult or NotificationStatus restore that content.
			        	saveAuditButton.Clicked += (object sender, EventArgs e) => 
			        	{   
							if (auditSigned)
							{
								Task.Run (() => { 
									CreateLineItemResults ();
								});
							} else
							{
								DisplayAlert(Definitions.Translation ("TR-00036"), Definitions.Translation ("TR-00241"), Definitions.Translation ("TR-00032"));
								return;
							}
							previousContent = Content;
			            	IsBusyLoading (true);
			        	};  
			        	buttonHolder.Children.Add (saveAuditButton); 

						Definitions.AddHorizontalSeparator(siteLayout, 2);
						siteLayout.Children.Add(buttonHolder); 
						Definitions.AddHorizontalSeparator(siteLayout, 2);
					}

					// ALCTopMenu wraps the built layout, and its popLayout becomes the content
					// when usePopLayout is set.
					ALCTopMenu topMenuHolder = new ALCTopMenu(this, siteLayout,Title, true, popUpLayout);
					if(topMenuHolder.usePopLayout == true)
						Content = topMenuHolder.popLayout;
					else
						Content = topMenuHolder.layoutBase;
					previousContent = Content;
			});
		}

		/// <summary>
		/// Returns a button that opens PG_SelfAuditAdd modally, passing the captured list of hidden
		/// item names and the department and site names.
		/// </summary>
		public ALCButton CreateNewPicker(List<string> itemsToAdd, string department, string site)
		{
			ALCButton addItemButton = new ALCButton{ 
				Text = Definitions.Translation("TR-00177"), 
				HorizontalOptions = LayoutOptions.Start,
				BorderRadius = 0,
			};

			addItemButton.Clicked += (object sender, EventArgs e) => 
			{ 

				Navigation.PushModalAsync ((Page)new PG_SelfAuditAdd (this, itemsToAdd, department, site));
			};  
			return addItemButton; 
		}


		/// <summary>
		/// Marks an item as audited and counts one unit against its barcode-less entry. Site,
		/// department and item are found by name, so each must exist, or the -1 from FindIndex
		/// makes the indexer throw. The department and item scanned counts rise by 1, as does the
		/// "No Barcode" entry, or failing that "No Ballance". If neither exists, a "No Barcode"
		/// entry at 1 is added, then the page is rebuilt.
		/// </summary>
		public void AddItem(string item, string department, string site)
		{
			var locatedSiteIndex = masterMap.FindIndex(a=> a.Name == site); 
			var locatedDepsIndex = masterMap[locatedSiteIndex].Departments.FindIndex(a=> a.Name == department);   
			masterMap[locatedSiteIndex].Departments[locatedDepsIndex].AuditScannedCount +=  1;  
			masterMap[locatedSiteIndex].Departments[locatedDepsIndex].AuditShow =  true;   

			var locatedItemIndex = masterMap[locatedSiteIndex].Departments[locatedDepsIndex].Items.FindIndex(a=> a.Name == item);  

			masterMap[locatedSiteIndex].Departments[locatedDepsIndex].Items[locatedItemIndex].AuditScannedCount +=  1;   
			masterMap[locatedSiteIndex].Departments[locatedDepsIndex].Items[locatedItemIndex].AuditShow =  true;   

			var locatedBarcodeIndex = masterMap[locatedSiteIndex].Departments[locatedDepsIndex].Items[locatedItemIndex].Barcodes.FindIndex(a=> a.Barcode == "No Barcode");  

			if(locatedBarcodeIndex==-1)
				locatedBarcodeIndex = masterMap[locatedSiteIndex].Departments[locatedDepsIndex].Items[locatedItemIndex].Barcodes.FindIndex(a=> a.Barcode == "No Ballance");  

			if (locatedBarcodeIndex != -1) 
			{  
				masterMap[locatedSiteIndex].Departments[locatedDepsIndex].Items[locatedItemIndex].Barcodes[locatedBarcodeIndex].AuditScannedCount +=  1;   
			} 
			else
			{
				masterMap[locatedSiteIndex].Departments[locatedDepsIndex].Items[locatedItemIndex].Barcodes.Add(new ALCBarcode{Barcode = "No Barcode", AuditScannedCount = 1});
			}
            DisplaySelfAuditUI();
		}


        /// <summary>
        /// Applies a signed change to an item's barcode-less quantity. The item's scanned count and
        /// its "No Barcode" or "No Ballance" entry both move by diff; department and site counts
        /// stay. Example: a popup opened at 2 and confirmed at 5 gives diff 3, taking the entry
        /// from 2 to 5. With no entry, one is created at diff. The caller redraws.
        /// </summary>
        public void AddNoBarcode(string site, string department, string item, int diff)
		{
			var locatedSiteIndex = masterMap.FindIndex(a=> a.Name == site); 
			var locatedDepsIndex = masterMap[locatedSiteIndex].Departments.FindIndex(a=> a.Name == department);     
			var locatedItemIndex = masterMap[locatedSiteIndex].Departments[locatedDepsIndex].Items.FindIndex(a=> a.Name == item);  

			masterMap[locatedSiteIndex].Departments[locatedDepsIndex].Items[locatedItemIndex].AuditScannedCount +=  diff;  

			var locatedBarcodeIndex = masterMap[locatedSiteIndex].Departments[locatedDepsIndex].Items[locatedItemIndex].Barcodes.FindIndex(a=> a.Barcode == "No Barcode");  

			if (locatedBarcodeIndex == -1)
				locatedBarcodeIndex = masterMap[locatedSiteIndex].Departments[locatedDepsIndex].Items[locatedItemIndex].Barcodes.FindIndex(a=> a.Barcode == "No Ballance");

			if (locatedBarcodeIndex != -1) 
			{  					
				masterMap[locatedSiteIndex].Departments[locatedDepsIndex].Items[locatedItemIndex].Barcodes[locatedBarcodeIndex].AuditScannedCount += diff; 

                // An entry is removed only when both its scanned and system counts are 0, so a "No
                // Ballance" entry with a nonzero system count stays.
                if (masterMap[locatedSiteIndex].Departments[locatedDepsIndex].Items[locatedItemIndex].Barcodes[locatedBarcodeIndex].AuditScannedCount == 0
					&& masterMap[locatedSiteIndex].Departments[locatedDepsIndex].Items[locatedItemIndex].Barcodes[locatedBarcodeIndex].AuditNoBarcodeCount == 0)
				{
					masterMap[locatedSiteIndex].Departments[locatedDepsIndex].Items[locatedItemIndex].Barcodes.RemoveAt(locatedBarcodeIndex);
				}
			} 
			else
			{
                masterMap[locatedSiteIndex].Departments[locatedDepsIndex].Items[locatedItemIndex].Barcodes.Add(new ALCBarcode{Barcode = "No Barcode", AuditScannedCount = diff});
			}
		}



		/// <summary>
		/// Appends one item row showing the scanned count in a black circle and the system Count
		/// beside it. Tapping the row opens a popup listing each barcode's audit and system counts,
		/// plus a stepper for the barcode-less quantity that AddNoBarcode applies on confirm.
		/// </summary>
		public void CreateNewItemLayout(StackLayout departmentLayout, ALC_InventoryItems itemObj, PopupLayout popUpLayout, string siteName, string departmentName)
		{
			StackLayout itemHolder = new StackLayout
			{
				Orientation = StackOrientation.Horizontal, 
				HorizontalOptions = LayoutOptions.FillAndExpand, 
				Padding = new Thickness (10,0,0,0),
				Spacing = 0
			}; 
      
			Label itemLabel = new Label()
			{
				HorizontalOptions = LayoutOptions.StartAndExpand,
				VerticalOptions = LayoutOptions.CenterAndExpand, 
				Text = itemObj.Name 
			};
			itemHolder.Children.Add(itemLabel); 
       
			StackLayout itemCountLayout = SetQuantity(itemObj.AuditScannedCount.ToString(), true, false, 16, true);
			itemHolder.Children.Add(itemCountLayout);
			itemHolder.Children.Add(new BoxView{VerticalOptions = LayoutOptions.FillAndExpand, WidthRequest = 1, BackgroundColor = Definitions.Color230,});
			itemHolder.Children.Add(new BoxView{VerticalOptions = LayoutOptions.FillAndExpand, WidthRequest = 1, BackgroundColor = Definitions.Color235,});

			StackLayout itemCountLayout2 = SetQuantity(itemObj.Count.ToString(), false, false, 16, true);
			itemHolder.Children.Add(itemCountLayout2);

			var tapGestureRecognizer = new TapGestureRecognizer();
			tapGestureRecognizer.Tapped += (object s, EventArgs e) => 
			{
				var screenSize = DependencyService.Get<IApp>().GetScreenSize();

				var baseLayout = new StackLayout
				{
					HorizontalOptions = LayoutOptions.Center,
					VerticalOptions = LayoutOptions.Center,
					WidthRequest = screenSize.Width,
					HeightRequest = screenSize.Height,
					BackgroundColor = Color.FromRgba(0,0,0,175),
				};

				var entryLayoutHeight = 450;

				var entryLayout = new StackLayout
				{
					HorizontalOptions = LayoutOptions.Center,
					VerticalOptions = LayoutOptions.Center,
					WidthRequest = screenSize.Width,
					HeightRequest = entryLayoutHeight,
					BackgroundColor = Definitions.Color200,
					Padding = new Thickness(3,3)
				};


				StackLayout holderLayout = new StackLayout
				{
					HorizontalOptions = LayoutOptions.FillAndExpand,          
					VerticalOptions = LayoutOptions.FillAndExpand,
					Orientation = StackOrientation.Vertical,
				};

				StackLayout containerLayout = new StackLayout
				{
					HorizontalOptions = LayoutOptions.FillAndExpand,
					BackgroundColor = Color.FromRgb(190,190,190),
					Padding = new Thickness (3, 3),
					Orientation = StackOrientation.Vertical,
				};

				StackLayout childHolder0 = new StackLayout   
				{ 
					Orientation = StackOrientation.Horizontal,
					HorizontalOptions = LayoutOptions.CenterAndExpand,
				}; 
				containerLayout.Children.Add(childHolder0);

                Image itemInfo = new Image
                {
                    Aspect = Aspect.AspectFit,          
                    HorizontalOptions = LayoutOptions.Center, 
                    VerticalOptions = LayoutOptions.CenterAndExpand
                }; 
                childHolder0.Children.Add(itemInfo);
                itemInfo.Source = ImageSource.FromResource ("DorsaTra.AlexMobile.Images.infoIcon.png");
                itemInfo.WidthRequest = 25;
                itemInfo.HeightRequest = 25;     


				Label itemInfoLabel = new Label
				{                
					HorizontalOptions = LayoutOptions.Center, 
					VerticalOptions = LayoutOptions.CenterAndExpand,    
					Text = itemObj.Name + (itemObj.HItem != null ? "(" + itemObj.HItem + ")" : ""),
					FontSize = 18, 
				}; 
				childHolder0.Children.Add(itemInfoLabel); 
				// Language "En" shows Description; any other value shows DescriptionFR.
				var lang = Definitions.GetLanguageToUse("default");


				Label itemInfoDescLabel = new Label
				{                
					HorizontalOptions = LayoutOptions.CenterAndExpand, 
					VerticalOptions = LayoutOptions.CenterAndExpand,    
					Text = lang.ToString() == "En" ? itemObj.Description : itemObj.DescriptionFR,
					FontSize = 14,
					IsVisible = false
				}; 
				containerLayout.Children.Add(itemInfoDescLabel); 

				var tapGestureRecognizerLegend1 = new TapGestureRecognizer();
				tapGestureRecognizerLegend1.Tapped += (object sender, EventArgs elem) => 
				{
					itemInfoDescLabel.IsVisible = !itemInfoDescLabel.IsVisible;
				}; 
				itemInfo.GestureRecognizers.Add (tapGestureRecognizerLegend1);

				holderLayout.Children.Add(containerLayout);

				StackLayout scrollHolderLayout = new StackLayout     
				{             
					HorizontalOptions = LayoutOptions.FillAndExpand,
					VerticalOptions = LayoutOptions.FillAndExpand
				};

				ScrollView inventoryItemLayout = new ScrollView     
				{                          
					Content = scrollHolderLayout,
					HorizontalOptions = LayoutOptions.FillAndExpand,
				};

				StackLayout headerLayout = new StackLayout 
				{ 
					Orientation = StackOrientation.Horizontal,
					HorizontalOptions = LayoutOptions.EndAndExpand         
				}; 

				Label barcodeHeader = new Label {WidthRequest = 60, HorizontalOptions = LayoutOptions.CenterAndExpand, Text = "Audit"}; 
				Label sysCountHeader = new Label {WidthRequest = 60, HorizontalOptions = LayoutOptions.CenterAndExpand, Text = "System"}; 

				headerLayout.Children.Add(barcodeHeader); 
				headerLayout.Children.Add(sysCountHeader); 
				holderLayout.Children.Add(headerLayout);
				holderLayout.Children.Add(inventoryItemLayout);
		 
				int totalCountSystem = 0;

				foreach (ALCBarcode barcode in itemObj.Barcodes)
				{	 
					StackLayout childHolder1 = new StackLayout   
					{   
						Orientation = StackOrientation.Horizontal,
						HorizontalOptions = LayoutOptions.FillAndExpand,
					}; 
					// "No Ballance" entries are labelled "No Barcode", and a nonzero system count
					// on them is shown with a leading minus sign.
					Label barcodeLabel = new Label {HorizontalOptions = LayoutOptions.FillAndExpand, Text = barcode.Barcode == "No Ballance"? "No Barcode" : barcode.Barcode, FontSize = 16}; 
					Label barcodeLabelSc = new Label 
					{   
						WidthRequest = 60,  
						HorizontalOptions = LayoutOptions.End,
						Text = barcode.AuditScannedCount.ToString()
					}; 

					Label barcodeLabelNB = new Label 
					{   
						WidthRequest = 60,  
						HorizontalOptions = LayoutOptions.End,
						Text =  (barcode.Barcode == "No Ballance" && barcode.AuditNoBarcodeCount != 0? "-" : "") + barcode.AuditNoBarcodeCount
					}; 

					childHolder1.Children.Add(barcodeLabel);
					childHolder1.Children.Add(barcodeLabelSc);
					childHolder1.Children.Add(barcodeLabelNB);
					scrollHolderLayout.Children.Add(childHolder1);
				}

				StackLayout childHolder2 = new StackLayout   
				{   
					Orientation = StackOrientation.Horizontal,
					HorizontalOptions = LayoutOptions.FillAndExpand,
				}; 
				Label totalHeader1 = new Label {HorizontalOptions = LayoutOptions.EndAndExpand, Text = "Total   ", FontSize = 16}; 
				// The Audit total is the item's own scanned count, not a sum of the barcode rows;
				// the System total is the item's Count.
				totalCountSystem = totalCountSystem + itemObj.AuditScannedCount;
				Label totalHeader = new Label {WidthRequest = 60, HorizontalOptions = LayoutOptions.End, Text = totalCountSystem.ToString()};       
				Label totalHeader2 = new Label {WidthRequest = 60, HorizontalOptions = LayoutOptions.End, Text = itemObj.Count.ToString()};

				childHolder2.Children.Add(totalHeader1);
				childHolder2.Children.Add(totalHeader);
				childHolder2.Children.Add(totalHeader2);
				scrollHolderLayout.Children.Add(childHolder2);
				scrollHolderLayout.Children.Add(new BoxView(){HeightRequest=1, HorizontalOptions = LayoutOptions.FillAndExpand, Color = Color.FromRgb(150,150,150)});

				entryLayout.Children.Add(holderLayout);
				// The spacer centres the 450-high panel vertically. It is half the screen height
				// minus half the panel height: an 800-high screen gives 400 - 225 = 175.
				baseLayout.Children.Add(new BoxView{HeightRequest = (int)(((screenSize.Height/2) - entryLayoutHeight/2))});
				baseLayout.Children.Add(entryLayout);

				StackLayout noBarcodeLayoutHolder = new StackLayout
				{
					HorizontalOptions = LayoutOptions.FillAndExpand, 
					VerticalOptions = LayoutOptions.End,
					Orientation = StackOrientation.Horizontal, 
				};

				StackLayout entryParentLayout = new StackLayout
				{
					HorizontalOptions = LayoutOptions.StartAndExpand,
					Orientation = StackOrientation.Horizontal, 
				};

				// The stepper starts from the scanned count of the barcode-less entry; if both "No
				// Barcode" and "No Ballance" exist, the later one in the list wins. start keeps
				// this value so the confirm button can send only the difference.
				int qnoBarcodeQty = 0;
				foreach (ALCBarcode barcode in itemObj.Barcodes)
				{
					if (barcode.Barcode == "No Barcode" || barcode.Barcode == "No Ballance") {
						qnoBarcodeQty = barcode.AuditScannedCount;
					}
				}
				var start = qnoBarcodeQty;

				var itemNoBarcodesFieldLabel = new Label { VerticalOptions = LayoutOptions.CenterAndExpand, Text = "No Barcodes" };
				var cylinders = new Entry { Keyboard = Keyboard.Numeric, Text = qnoBarcodeQty.ToString() };
				// Keeps the entry numeric. Empty text becomes "0", parsable text is rewritten in
				// normal form ("007" becomes "7"), and anything int.Parse rejects puts the
				// previous text back.
				cylinders.TextChanged += (object sender, TextChangedEventArgs args) => {
					var oCylinders = sender as Entry;
					try
					{
						if (String.IsNullOrEmpty(args.NewTextValue)) {
							oCylinders.Text = "0";
						} else {
							oCylinders.Text = int.Parse(args.NewTextValue).ToString();
						}
					}
					catch (Exception ex) 
					{
						oCylinders.Text = args.OldTextValue;
					}
				};

				var decreaseNoBarcodeQtyButton = new ALCButton { Text = "-", HorizontalOptions = LayoutOptions.Start, WidthRequest = 40, HeightRequest = 40, VerticalOptions = LayoutOptions.End };
				// Stops at 0, so the minus button never takes the quantity below zero.
				decreaseNoBarcodeQtyButton.Clicked += (object sender, EventArgs eQty) => {
					if (int.Parse(cylinders.Text) > 0) {
						qnoBarcodeQty = int.Parse(cylinders.Text);
						qnoBarcodeQty--;
						cylinders.Text = qnoBarcodeQty.ToString();
					}

				};

				var increaseNoBarcodeQtyButton = new ALCButton { Text = "+", HorizontalOptions = LayoutOptions.End, WidthRequest = 40, HeightRequest = 40, VerticalOptions = LayoutOptions.End };
				increaseNoBarcodeQtyButton.Clicked += (object sender, EventArgs eQty) => {
					qnoBarcodeQty = int.Parse(cylinders.Text);
					qnoBarcodeQty++;
					cylinders.Text = qnoBarcodeQty.ToString();
				};

				entryParentLayout.Children.Add(itemNoBarcodesFieldLabel);
				entryParentLayout.Children.Add(decreaseNoBarcodeQtyButton);
				entryParentLayout.Children.Add(cylinders);
				entryParentLayout.Children.Add(increaseNoBarcodeQtyButton);

				ALCButton addItemButton = new ALCButton { Text = Definitions.Translation("TR-00032"), HorizontalOptions = LayoutOptions.End, WidthRequest = 60, HeightRequest = 40, VerticalOptions = LayoutOptions.End };
				// Only a changed value is applied, as end minus start. The page is rebuilt either
				// way before the popup closes.
				addItemButton.Clicked += (object sender, EventArgs args) => {
					int end = int.Parse(cylinders.Text);
					if (start != end) {
						AddNoBarcode (siteName, departmentName, itemObj.Name, end-start);
					}
                    DisplaySelfAuditUI();
                    popUpLayout.DismissPopup();

				};

				noBarcodeLayoutHolder.Children.Add(entryParentLayout);
				noBarcodeLayoutHolder.Children.Add(addItemButton);



				holderLayout.Children.Add(noBarcodeLayoutHolder);
				popUpLayout.ShowPopup(baseLayout);
			};
			itemHolder.GestureRecognizers.Add (tapGestureRecognizer);

			// Inserting at the current count appends the row after earlier ones, keeping the
			// caller's descending Count order.
			departmentLayout.Children.Insert (departmentLayout.Children.Count, itemHolder);   
		}

        /// <summary>
        /// Serializes masterMap into three strings (matched, system and unknown barcodes) and
        /// submits them through CreateAuditCase. Each item adds one record to every string: site,
        /// department and item ids each followed by "###,###", the item's barcodes joined by
        /// "###-###", then "###,###", the item Count and "###;###". Example:
        /// "S###,###D###,###I###,###B1###-###B2###,###4###;###".
        /// </summary>
        public void CreateLineItemResults()
        {
			string scannedBarcodesString = "";
			string systemBarcodesString = "";
			string uknownBarcodesString = "";

			foreach (ALC_InventorySite site in masterMap) {    
				foreach (ALC_InventoryDepartments department in site.Departments) {
					foreach (ALC_InventoryItems item in department.Items) {                   
						scannedBarcodesString = scannedBarcodesString + site.Id + "###,###" + 
							department.Id + "###,###" +
							item.Id + "###,###"; 
						
						systemBarcodesString = systemBarcodesString + site.Id + "###,###" + 
							department.Id + "###,###" +
							item.Id + "###,###"; 

						uknownBarcodesString = uknownBarcodesString + site.Id + "###,###" + 
							department.Id + "###,###" +
							item.Id + "###,###"; 
						
						int barcodesFound = 0;
						int barcodesNotFound = 0;
						int barcodesDontMatch = 0;
						// Each real barcode goes to exactly one string by comparing its scanned
						// count with its system count: equal goes to matched, more scanned to the
						// system string, fewer scanned to unknown. The separator counters reset
						// for each item, so "###-###" only appears between barcodes of the same
						// item.
						foreach (ALCBarcode itemBarcode in item.Barcodes) {		
							if(itemBarcode.Barcode != "No Barcode" && itemBarcode.Barcode != "No Ballance")
							{
								DependencyService.Get<IApp>().WriteToConsole("Comparing AuditScannedCount to AuditNoBarcodeCount: "+itemBarcode.AuditScannedCount + " = " + itemBarcode.AuditNoBarcodeCount);
								if(itemBarcode.AuditScannedCount == itemBarcode.AuditNoBarcodeCount)
								{
									if (barcodesFound != 0) { 
										scannedBarcodesString = scannedBarcodesString + "###-###"; 
									}
									scannedBarcodesString = scannedBarcodesString + itemBarcode.Barcode;
									barcodesFound++;
								}

								if(itemBarcode.AuditScannedCount > itemBarcode.AuditNoBarcodeCount)
								{
									if (barcodesNotFound != 0) { 
										systemBarcodesString = systemBarcodesString + "###-###"; 
									}
									systemBarcodesString = systemBarcodesString + itemBarcode.Barcode;
									barcodesNotFound ++;
								}

								if(itemBarcode.AuditScannedCount < itemBarcode.AuditNoBarcodeCount)
								{
									if (barcodesDontMatch != 0) { 
										uknownBarcodesString = uknownBarcodesString + "###-###"; 
									}
									uknownBarcodesString = uknownBarcodesString + itemBarcode.Barcode;
									barcodesDontMatch ++;
								}
							}
							else {
								// Barcode-less entries are expanded into one token per unit. With
								// fewer scanned than expected, the first scanned units are matched
								// and the rest go to unknown: scanned 1 and system 3 gives 1
								// matched and 2 unknown. Otherwise the first system units are
								// matched and the extra scanned units go to the system string: 3
								// and 1 gives 1 matched and 2 system.
								if(itemBarcode.AuditScannedCount < itemBarcode.AuditNoBarcodeCount)
								{
									for (int i = 0; i < itemBarcode.AuditNoBarcodeCount; i++) {
										if(i < itemBarcode.AuditScannedCount)
										{
											if (barcodesFound != 0) { 
												scannedBarcodesString = scannedBarcodesString + "###-###"; 
											}
											scannedBarcodesString = scannedBarcodesString + itemBarcode.Barcode;
											barcodesFound++;
										}
										else
										{
											if (barcodesDontMatch != 0) { 
												uknownBarcodesString = uknownBarcodesString + "###-###"; 
											}
											uknownBarcodesString = uknownBarcodesString + itemBarcode.Barcode;
											barcodesDontMatch ++;
										}
									}
								} else {
									for (int i = 0; i < itemBarcode.AuditScannedCount; i++) {
										if(i < itemBarcode.AuditNoBarcodeCount)
										{																
											if (barcodesFound != 0) { 
												scannedBarcodesString = scannedBarcodesString + "###-###"; 
											}
											scannedBarcodesString = scannedBarcodesString + itemBarcode.Barcode;
											barcodesFound++;
										}
										else
										{
											if (barcodesNotFound != 0) { 
												systemBarcodesString = systemBarcodesString + "###-###"; 
											}
											systemBarcodesString = systemBarcodesString + itemBarcode.Barcode;
											barcodesNotFound ++;
										}
									}
								}
							}
						}

						// Every item closes its record in all three strings, even when it added no
						// barcodes to that string.
						scannedBarcodesString = scannedBarcodesString + "###,###" + item.Count + "###;###";
						systemBarcodesString = systemBarcodesString + "###,###" + item.Count + "###;###";
						uknownBarcodesString = uknownBarcodesString + "###,###" + item.Count + "###;###";
					}
				}
 
			}

			// The "ESRAuditSite" setting drives the site id. When it is "true", end users get
			// their first accessible site and others the selected audit site, or "" if neither
			// exists. Otherwise depot clerks get the first map site, and everyone else gets the
			// setting's raw value, where "false" also becomes the first map site.
			string siteId = "";
			if (DependencyService.Get<IApp> ().GetSettings ("ESRAuditSite") == "true") {
				if (App.Session.GetUserType () == ALCUserType.End_User) {
					List<ALCSite> siteList = new List<ALCSite> ();
					siteList = App.Session.SFGetAccessibleSitesList ();
					if (siteList.Count > 0) {
						siteId = siteList [0].id;
					}
				} else {
					var selectedSite = App.Session.selectedAuditSite;
					if (selectedSite != null) {
						siteId = selectedSite.Id;
					}
				}
			} else if (App.Session.GetUserType () == ALCUserType.DepotClerk_User) {
				siteId = "false";
			} else {
				siteId = DependencyService.Get<IApp> ().GetSettings ("ESRAuditSite");
			}

			if (siteId == "false") {
				siteId = masterMap [0].Id;
			}
           
			App.Session.CreateAuditCase(this, scannedBarcodesString, systemBarcodesString, uknownBarcodesString, _comments, siteId, base64encodedSignature, selectedContactId); 
        }


		/// <summary>
		/// Clears the busy view and restores the saved content on the main thread, then reacts to
		/// two exact response texts. "Something went wrong." shows an error alert. "Case Created"
		/// clears the saved comment and map and goes home with DisplayAuditNotification set. Any
		/// other text only restores the page.
		/// </summary>
		public void ShowResult(string response)
		{
			Device.BeginInvokeOnMainThread(async () =>
				{ 
					IsBusyLoading (false);
					Content = previousContent;
                    
                    switch(response)
                    {
                        case "Something went wrong.":
                            await DisplayAlert (Definitions.Translation ("TR-00218"), Definitions.Translation ("TR-00023"), Definitions.Translation ("TR-00032"));
                            break;

                        case "Case Created":
                            DependencyService.Get<IApp>().SaveAuditComment("");    

							// Saving null replaces the stored tree that CreateMasterMap and the
							// parameterless constructor would otherwise reload.
							DependencyService.Get<IApp>().SaveMasterMap (null);    
                            RootPage parentNavigator = App.RootPageInstance;
                            MenuItem homeMenuItem = new MenuItem { Title = Definitions.Translation ("TR-00053"), IconSource = "iconHome.png", TargetType = typeof (PG_Home) };
                            Dictionary<string, object> parameters = new Dictionary<string, object> ();
                            parameters.Add ("DisplayAuditNotification", "true");
                            parentNavigator.NavigateTo (homeMenuItem, parameters, false);
                         break;
                    }    
				});
		}

		/// <summary>
		/// Puts back the saved content if there is any, then shows one alert on success; on failure
		/// it first navigates home and then alerts.
		/// </summary>
		public void NotificationStatus(bool state)
		{
			Device.BeginInvokeOnMainThread(async () =>
			{        
				if (previousContent != null) {                 
					Content = previousContent;
				}
				var PARENTPAGE = RootPage.getInstance ();

				if (state) {
					DisplayAlert (Definitions.Translation ("TR-00030"), Definitions.Translation ("TR-00035"), Definitions.Translation ("TR-00032"));
				} else {
					PARENTPAGE.GoToHomePage ();
					DisplayAlert (Definitions.Translation ("TR-00030"), Definitions.Translation ("TR-00037"), Definitions.Translation ("TR-00032"));
				}
			});
		}

		/// <summary>
		/// Builds a 60 by 50 badge: an optional 40 by 40 circle image under a centred 40 by 40
		/// label. Both the circle and the text are black for items and white otherwise. Each sits
		/// at the parent's centre minus 20 (half its size), giving x 10 and y 5 in a 60 by 50
		/// holder. Text longer than three characters drops to font size 12 to fit.
		/// </summary>
		StackLayout SetQuantity(String qty, Boolean addCircle = false, Boolean bold = true, int fontSize = 18, Boolean isItem = false)
		{            

			StackLayout parentLayout = new StackLayout
			{
				HorizontalOptions = LayoutOptions.End, 
				VerticalOptions = LayoutOptions.FillAndExpand,
				WidthRequest = 60,
				HeightRequest = 50, 
			};

			var quantityLayoutHolder = new RelativeLayout
			{
				WidthRequest = 60,
				HeightRequest = 50, 
			};
                        
            if(addCircle)
            {
				Image qtyCircle = new Image
				{
					Aspect = Aspect.AspectFit,  
					WidthRequest = 40,
					HeightRequest = 40,
					HorizontalOptions = LayoutOptions.Center,
					VerticalOptions = LayoutOptions.Center,
				}; 
				if (isItem) {
					qtyCircle.Source = ImageSource.FromResource ("DorsaTra.AlexMobile.Images.qtyBg_black.png");
				} else {
					qtyCircle.Source = ImageSource.FromResource ("DorsaTra.AlexMobile.Images.qtyBg_white.png");
				}

				quantityLayoutHolder.Children.Add(qtyCircle, Constraint.RelativeToParent((parent) =>
                       {
                           return parent.Width / 2 - 20;
                       }), Constraint.RelativeToParent((parent) =>
                                               {
                           return parent.Height / 2 - 20;
                       }));
            }


			parentLayout.Children.Add (quantityLayoutHolder);

			Label qtyLabel = new Label()
			{
			    TextColor = isItem ? Color.Black : Color.White, 
				Text = qty,
				FontAttributes = bold ? FontAttributes.Bold : FontAttributes.None,
				FontSize = fontSize,
				HorizontalOptions = LayoutOptions.Center, 
				VerticalOptions = LayoutOptions.Center, 
				WidthRequest = 40,
				HeightRequest = 40, 
				HorizontalTextAlignment = TextAlignment.Center,
				VerticalTextAlignment = TextAlignment.Center
			};

			if(qty.ToString().Length > 3)
			{
				qtyLabel.FontSize = 12;
			}

			quantityLayoutHolder.Children.Add(qtyLabel, Constraint.RelativeToParent((parent) =>
				{
					return parent.Width / 2 - 20;
				}), Constraint.RelativeToParent((parent) =>
					{
						return parent.Height / 2 - 20;
					}));

			return parentLayout;
		}


		/// <summary>
		/// Stores the base64 signature for submission and decodes it into signatureImage. The strip
		/// is sized to the image's current width with the captured aspect ratio: sizeW 400 and
		/// sizeH 100 on a 300-wide image give height 75. It then marks the audit as signed, which
		/// enables saving; invalid base64 throws FormatException before that flag is set.
		/// </summary>
		public void ProcessSignature (String signatureBase64, float sizeW, float sizeH)
		{
			base64encodedSignature = signatureBase64;

			//create image in the canvas
			Byte[] ImageFotoBase64 = Convert.FromBase64String (base64encodedSignature);
			// The factory builds a new stream over the same decoded bytes each time the image
			// source asks for one.
			signatureImage.Source = ImageSource.FromStream (() => new MemoryStream (ImageFotoBase64));
			layoutSignature.WidthRequest = signatureImage.Width;
			float relation = sizeH/sizeW;
			layoutSignature.HeightRequest = signatureImage.Width* relation;

			auditSigned = true;
		}

		/// <summary>
		/// Rebuilds the picker from notifiesList. The selection is the last contact whose name
		/// equals preselectedName or, for an "End User" role, the user's own contact, whichever
		/// comes later in the list; the own-contact match also sets selectedContactId directly. The
		/// create entry, when allowed, is appended last so the change handler can recognise it by
		/// position.
		/// </summary>
		public void ResetNotifyPicker(string preselectedName = null)
		{
			_notifyPicker.SelectedIndex = -1;
			_notifyPicker.Items.Clear();

			int selectedIndex = -1;
			foreach (ALCNotifies notify in notifiesList)
			{
				_notifyPicker.Items.Add(notify.Name);
				if (preselectedName != null &&  preselectedName == notify.Name)
				{
					selectedIndex = _notifyPicker.Items.Count - 1;
				}

				// Reads both keys through the indexer, so currentUser must hold
				// "OFD_Community_Role__c" and "OFD_ContactId" whenever the list has entries.
				if (currentUser["OFD_Community_Role__c"] == "End User" && notify.id == currentUser["OFD_ContactId"]) {
					selectedIndex = _notifyPicker.Items.Count - 1;
					selectedContactId = notify.id;
				}
			}

			if (allowCreateUser)
			{
				_notifyPicker.Items.Add(Definitions.Translation("TR-00038"));
			}

			_notifyPicker.SelectedIndex = selectedIndex;
		}

		/// <summary>
		/// Adds the newly created contact and rebuilds the picker with it preselected. Moving from
		/// -1 to that index runs the change handler, which records the contact's id as
		/// selectedContactId.
		/// </summary>
		public void CreatedContact(ALCNotifies newContact)
		{
			notifiesList.Add (newContact);
			ResetNotifyPicker(newContact.Name);
		}

        /// <summary>
        /// Takes over the hardware back button so it only closes the current popup; returning true
        /// stops the page from being popped.
        /// </summary>
        protected override bool OnBackButtonPressed()
        {
            popUpLayout.DismissPopup();
            return true;
        }
    }
}
