/*
 * Builds a page for updating one or more scanned cylinder barcodes: moving them to a department,
 * optionally notifying a contact, adding a comment and, for a single barcode, setting the
 * pressure. The constructor stores the barcode list, and DisplayUpdate works out summary data on a
 * background task before building the layout on the main thread. The update button writes one
 * history record per processable barcode through the session. RecordsUpdated and
 * NotificationStatus restore the saved content and report the outcome. CreatedContact and
 * CreatedDepartment add an entry and refill their picker; the page passes itself as "page" to the
 * creation pages it opens.
 */
using System;
using System.Net.Http;
using System.Collections.Generic;

using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using System.Threading.Tasks;

namespace DorsaTra.AlexMobile
{
    public class PG_Update : ALCBasePage
    {

        /// <summary>
        /// Lists every notify contact by name, plus a trailing "create contact" entry when
        /// allowCreateUser is set; its handler keeps selectedContactId in step with the selection.
        /// </summary>
        Picker notifyPicker;
        /// <summary>
        /// Set in DisplayUpdateUI from the current user's flag; it decides whether
        /// ResetNotifyPicker appends the create entry and whether the last picker index opens the
        /// create page.
        /// </summary>
        bool allowCreateUser = false;
        private List<ALCNotifies> notifiesList;
        /// <summary>
        /// Lists only active departments, in departmentList order, plus an optional trailing create
        /// entry; GetActiveDepartment relies on that same ordering to map an index back to a
        /// department.
        /// </summary>
        Picker moveToPicker;
        bool allowCreateDepartment = false;
        private List<ALCDepartment> departmentList;
        Slider pressureSlider;
        Entry commentEntry;
        /// <summary>
        /// Pressure parsed from the single barcode when the slider was built; the update compares
        /// against it to decide whether a new pressure is sent.
        /// </summary>
        double oldPressureValue = 0;

        /// <summary>
        /// One entry per distinct barcode string, keeping the first record seen; RemoveBarcode
        /// edits it and rebuilds barcodeRecords from it.
        /// </summary>
        Dictionary<string, ALCBarcode> barcodesDictionary;
        /// <summary>
        /// Source list for the page. It may hold duplicates when passed in, but after any removal
        /// it is rebuilt from the dictionary, so it is then unique.
        /// </summary>
        private List<ALCBarcode> barcodeRecords;

        /// <summary>
        /// True only when the caller passed the string "true"; it hides the remove icons and the
        /// confirm button, and sends the result back to barcodeDetailPage instead of going home.
        /// </summary>
        bool fromBarcodeDetail = false;
        string selectedLocation;
        string selectedPressure;
        string selectedLastUpdatedDate;

        /// <summary>
        /// Set while the rows are drawn when any record has neither a site object nor a barcode id;
        /// the update button refuses to proceed while it is true.
        /// </summary>
        bool notProcessableBarcodesInList = false;

        PG_BarcodeDetail barcodeDetailPage;

        /// <summary>
        /// Layout saved before the busy indicator is shown, so the outcome callbacks can put the
        /// form back in place.
        /// </summary>
        View previousContent = null;

        /// <summary>
        /// Id of the chosen notify contact, or null when none is picked; it is sent both in the
        /// history records and to the notification call.
        /// </summary>
        String selectedContactId;

		/// <summary>
		/// Created on first use by the update handler and only appended to; RecordsUpdated turns it
		/// into the text of the notification.
		/// </summary>
		List<ALCUpdatedBarcode> updatedBarcodesList = null;

        /// <summary>
        /// Drops a barcode string from the unique set and redraws the whole page from what remains.
        /// An unknown barcode is ignored, but the page is still redrawn.
        /// </summary>
        public void RemoveBarcode(string barcodeToRemove)
        {

            if (barcodesDictionary.ContainsKey(barcodeToRemove))
            {
                barcodesDictionary.Remove(barcodeToRemove);
            }

            // Rebuilding from the dictionary collapses duplicates, so after a removal each barcode
            // appears once even if the original list repeated it.
            barcodeRecords = new List<ALCBarcode>();

            foreach (KeyValuePair<string, ALCBarcode> record in barcodesDictionary)
            {
                barcodeRecords.Add(record.Value);
            }

            DisplayUpdate();
        }


        /// <summary>
        /// Overwritten with each row's site id while the rows are drawn, so it ends up holding the
        /// last site seen; it becomes the siteId passed to the create-contact page.
        /// </summary>
        private String _barcodeSite = "";

        /// <summary>
        /// Starts as an empty site object and is replaced only by a non-null record site, so
        /// history records for barcodes without a site fall back to this id.
        /// </summary>
        private ALCSite firstEncounteredSiteObject = new ALCSite();

        public PG_Update(object parameters = null)
        {

            // The department list is loaded for end users even when no parameters are given,
            // before any early return.
            if (App.Session.GetUserType() == ALCUserType.End_User)
            {
                App.Session.departmentsForUpdate = App.Session.RetrieveDepartmentList("");
            }

            // Without parameters, or without a "barcodes" key, the constructor returns before
            // DisplayUpdate is called, so no content is built.
            if (parameters == null)
            {
                return;
            }

            this.Title = Definitions.Translation("TR-00022");
            this.Icon = (FileImageSource)("iconUpdate.png");
            this.BackgroundColor = Definitions.ALCPageBackground250;

            var arguments = (Dictionary<String, Object>)parameters;

            if (arguments.ContainsKey("barcodes"))
	    	{
	       		barcodeRecords = (List<ALCBarcode>)arguments["barcodes"];
	    	}
	    	else
	    	{
	       		return;
	    	}

            if (arguments.ContainsKey("fromBarcodeDetail"))
            {
                // Only the exact string "true" counts; any other value, such as "True", leaves the
                // flag false.
                fromBarcodeDetail = (((string)arguments["fromBarcodeDetail"]) == "true");

                if (arguments.ContainsKey("updatePage"))
                {
                    barcodeDetailPage = (arguments["updatePage"]) as PG_BarcodeDetail;
                }
            }

            DisplayUpdate();
        }

        private void DisplayUpdate()
        {
            // Runs the data gathering off the UI thread; DisplayUpdateUI then switches to the main
            // thread for every layout change.
            Task.Run(() =>
            {
                DisplayUpdateUI();
            });
        }

        
        /// <summary>
        /// Derives the location title, the site set and the user's permissions from the barcode
        /// list, then builds the list of rows, the move/notify/comment form, the pressure slider or
        /// multi-site message, and the action buttons.
        /// </summary>
        private void DisplayUpdateUI()
        {

            // Create unique list of barcodes
            barcodesDictionary = new Dictionary<string, ALCBarcode>();
            // Unlike the dictionary, this list keeps duplicates, so two copies of one barcode make
            // the page count as a multi-barcode update and produce two history records.
            List<ALCBarcode> processableBarcodeRecords = new List<ALCBarcode>();

            foreach (ALCBarcode record in barcodeRecords)
            {
                if (!barcodesDictionary.ContainsKey(record.Barcode))
                {
                    barcodesDictionary.Add(record.Barcode, record);
                }

                processableBarcodeRecords.Add(record);
            }

            string bcLocation = null;

            string firstEncounteredBarcodeSiteId = null;

            bool isMultiSite = false;

            foreach (ALCBarcode record in processableBarcodeRecords)
			{
                // The first record that has a site fixes the reference site id; records without a
                // site are skipped here and never count as a different site.
                if (firstEncounteredBarcodeSiteId == null && record.SiteObject != null)
                {
                    firstEncounteredBarcodeSiteId = record.SiteObject.id;

                    firstEncounteredSiteObject = record.SiteObject;
                }

                // Locations stay unset while leading records have empty locations. For example,
                // locations null then "A" give "A" with no mixed marker, while "A" then null give
                // the marker.
                if (String.IsNullOrEmpty(bcLocation))
				{
					bcLocation = record.Location;
				}

                // Example: site ids S1, none, S2 give isMultiSite true at the third record; S1,
                // none, S1 leave it false.
                if (record.SiteObject != null && firstEncounteredBarcodeSiteId != record.SiteObject.id)
                {
                    isMultiSite = true;
                }

                // Once two locations differ, the title becomes a mixed-location marker. The
                // loop goes on so later records are still checked for a different site.
                if (bcLocation != record.Location)
				{
					bcLocation = "- " + Definitions.Translation("TR-00146") + " -";
				}
			}

			// Applies a default title when every record's location was empty.
			if (String.IsNullOrEmpty(bcLocation))
			{
				bcLocation = Definitions.Translation("TR-00147");

			}

			// The dictionary is empty only when barcodeRecords is empty, such as after the last
			// barcode is removed; in that case only a message is shown.
			if (barcodesDictionary.Count == 0)
			{
				Device.BeginInvokeOnMainThread(() =>
				{
					// Building Container Layout
					StackLayout nonConformStack = new StackLayout
					{
						HorizontalOptions = LayoutOptions.Center,
						Padding = new Thickness(0, 10, 0, 0)
					};

					var emptyCamLabel = new Label
					{
						TextColor = Color.FromHex("333333"),
						Text = Definitions.Translation("TR-00003"),
						FontAttributes = FontAttributes.Bold
					};

					nonConformStack.Children.Add(emptyCamLabel);

					var infoMessageTopMenu = new ALCTopMenu(this, nonConformStack, this.Title, false);
					this.Content = infoMessageTopMenu.layoutBase;
					return;
				});

				return;
			}

			bool isSingle = false;

			// The count includes duplicates, so the pressure slider appears only when exactly one
			// record was passed in.
			if (processableBarcodeRecords.Count == 1)
			{
				isSingle = true;
			}

			departmentList = App.Session.departmentsForUpdate;

			string site = null;

            // Only users of this type filter the notify list by the reference site; other users
            // pass a null site.
            if (App.Session.GetUserType() == ALCUserType.ALC_ESR_User)
			{
				site = firstEncounteredBarcodeSiteId;
			}

            notifiesList = App.Session.RetrieveNotifiesList(null, null, site);

            Dictionary<String, String> currentUser = App.Session.RetrieveCurrentUserDictionary();

			if (currentUser != null)
			{
				if (currentUser.ContainsKey("OFD_Allow_Create_Contact__c"))
				{
					string aValue = currentUser["OFD_Allow_Create_Contact__c"];
					// Only these three spellings enable creation; any other value, or a missing
					// key, leaves the field false.
					allowCreateUser = (aValue == "true" || aValue == "True" || aValue == "TRUE");
				}
			}

			if (currentUser != null)
			{
				if (currentUser.ContainsKey("OFD_Allow_Create_Department__c"))
                {
                    string aValue = currentUser["OFD_Allow_Create_Department__c"];
                    allowCreateDepartment = (aValue == "true" || aValue == "True" || aValue == "TRUE");
                }
            }

			Device.BeginInvokeOnMainThread(() =>
			{

                // Building Container Layout
                StackLayout currentCHStack = new StackLayout
				{
					HorizontalOptions = LayoutOptions.Fill,
					Padding = new Thickness(5, 2, 5, 2),
					BackgroundColor = Definitions.Color245,
					Spacing = 0
				};


				// Reset before each redraw so that removing the last incomplete barcode clears the
				// block on the update button.
				notProcessableBarcodesInList = false;

				// Rows are drawn from barcodeRecords, so duplicate records each get their own row.
				foreach (ALCBarcode bc in barcodeRecords)
				{
					bool containsCompleteInfo = true;

					// A record counts as incomplete only when both the site object and the barcode
					// id are missing; either one alone is enough to treat it as complete.
					if (bc.SiteObject == null && bc.BarcodeId == null)
					{
						containsCompleteInfo = false;
						notProcessableBarcodesInList = true;
					}

					StackLayout ctStackLayout0 = new StackLayout
					{
						Orientation = StackOrientation.Horizontal,
						HorizontalOptions = LayoutOptions.FillAndExpand,
						WidthRequest = 300,
						BackgroundColor = Definitions.Color245
					};

					var cylImage = Definitions.GetCylinderIcon(bc.ItemCylinderPicture, bc.ItemCylinderColor);
					cylImage.HorizontalOptions = LayoutOptions.Start;
					cylImage.VerticalOptions = LayoutOptions.End;
					cylImage.WidthRequest = 36;
					cylImage.HeightRequest = 65;

					ctStackLayout0.Children.Add(cylImage);

					StackLayout ctStackLayout = new StackLayout
					{
						HorizontalOptions = LayoutOptions.FillAndExpand,
						WidthRequest = 250
					};

					ctStackLayout0.Children.Add(ctStackLayout);


					StackLayout nameLabelStackLayout = new StackLayout
					{
						Orientation = StackOrientation.Horizontal,
						HorizontalOptions = LayoutOptions.FillAndExpand,
						WidthRequest = 250
					};

					// Complete rows show the barcode followed by the item number; incomplete rows
					// show the barcode with a translated suffix in red and a translated
					// placeholder description.
					string barcodeNameString = bc.Barcode + ((containsCompleteInfo) ? 
					                                         (" " + bc.ItemNumber + " ") : " - " + Definitions.Translation("TR-00148"));

					var barcodeLabel = new Label
					{
						TextColor = Color.FromHex("333333"),
						Text = barcodeNameString,
						FontAttributes = FontAttributes.Bold,
						FontSize = 14
					};

					if (!containsCompleteInfo)
					{
						barcodeLabel.TextColor = Color.Red;
					}

					ctStackLayout.Children.Add(barcodeLabel);

					ctStackLayout.Children.Add(nameLabelStackLayout);

                    StackLayout descLabelStackLayout = new StackLayout
                    {
                        HorizontalOptions = LayoutOptions.FillAndExpand,
                        WidthRequest = 200
                    };

					var barcodeDescLabel = new Label
					{
						TextColor = Color.FromHex("333333"),
						Text = (containsCompleteInfo) ? bc.ItemShortDescription : Definitions.Translation("TR-00149"),
						FontSize = 12,
						LineBreakMode = LineBreakMode.WordWrap
					};

                    descLabelStackLayout.Children.Add(barcodeDescLabel);

                    nameLabelStackLayout.Children.Add(descLabelStackLayout);

					StackLayout imageLabelStackLayout = new StackLayout
					{
						HorizontalOptions = LayoutOptions.EndAndExpand,
                        VerticalOptions = LayoutOptions.FillAndExpand,
                        WidthRequest = 50,
                        Orientation = StackOrientation.Horizontal
					};

					// Removal is offered only when the page was not opened from a barcode detail
					// page.
					if (!fromBarcodeDetail)
					{
						Image removeImage = new Image
						{
							Aspect = Aspect.AspectFit,
							VerticalOptions = LayoutOptions.Center,
							HorizontalOptions = LayoutOptions.End
						};

						removeImage.Source = ImageSource.FromResource("DorsaTra.AlexMobile.Images.removeIcon.png");

						removeImage.WidthRequest = 35;
						removeImage.HeightRequest = 35;

						var tapGestureRecognizerRemove = new TapGestureRecognizer();

						// The handler captures this row's barcode string; tapping removes every
						// copy of it and redraws the page.
						tapGestureRecognizerRemove.Tapped += (s, e) =>
						{
							// REMOVE TAPED

							RemoveBarcode(bc.Barcode);
						};

						removeImage.GestureRecognizers.Add(tapGestureRecognizerRemove);

						imageLabelStackLayout.Children.Add(removeImage);
					}

					nameLabelStackLayout.Children.Add(imageLabelStackLayout);

					string siteNameString = null;

					// The site name and current location lines appear only for rows that have a
					// site object; an empty location is shown as "-".
					if (bc.SiteObject != null)
					{
						siteNameString = bc.SiteObject.Name;
						_barcodeSite = bc.SiteObject.id;

						if (!String.IsNullOrEmpty(siteNameString))
						{
							Label siteLabel = new Label
							{
								TextColor = Color.FromHex("333333"),
								Text = siteNameString,
								FontSize = 12,
								LineBreakMode = LineBreakMode.WordWrap
							};

							ctStackLayout.Children.Add(siteLabel);
						}

					}

					string currLocString = null;

					if (bc.SiteObject != null)
					{
						currLocString = bc.Location;

						if (String.IsNullOrEmpty(currLocString))
						{
							currLocString = "-";
						}

						Label currLocLabel = new Label
						{
							TextColor = Color.FromHex("333333"),
							Text = currLocString,
							FontSize = 12,
							LineBreakMode = LineBreakMode.WordWrap
						};

						ctStackLayout.Children.Add(currLocLabel);
					}
							

					Definitions.AddHorizontalSeparator(currentCHStack, 5);

					currentCHStack.Children.Add(ctStackLayout0);

					Definitions.AddHorizontalSeparator(currentCHStack, 5);
				}

				Definitions.AddHorizontalSeparator(currentCHStack, 10);

				Definitions.AddHorizontalSeparatorLine(currentCHStack, Color.Gray, 1);

				// The move, notify and comment controls exist only in this branch. When sites are
				// mixed, moveToPicker, notifyPicker and commentEntry are not created here.
				if ((processableBarcodeRecords.Count) > 0 && isMultiSite == false)
				{
					StackLayout stLocLayout0 = new StackLayout
					{
						Orientation = StackOrientation.Vertical
					};

					stLocLayout0.Padding = new Thickness(10, 5, 10, 5);
					stLocLayout0.BackgroundColor = Definitions.Color245;

					var moveToLabelp = new Label
					{
						TextColor = Color.FromHex("333333"),
						Text = Definitions.Translation("TR-00150"),
						FontSize = 12
					};

					stLocLayout0.Children.Add(moveToLabelp);

					// Starts with the shared location, or the mixed-location marker, as its prompt
					// text.
					moveToPicker = new Picker { Title = bcLocation };

					moveToPicker.SelectedIndex = -1;

					moveToPicker.WidthRequest = 300;
					moveToPicker.HeightRequest = 45;

					// Fills the items before the handler below is attached, so this first fill
					// does not run the create-department check.
					ResetMovePicker();

					moveToPicker.SelectedIndexChanged += async (sender, args) =>
					{

						// The last index is the create entry only when creation is allowed; the
						// selection is cleared first, so the chosen value never stays on the
						// create entry.
						if (moveToPicker.SelectedIndex == (moveToPicker.Items.Count - 1) && allowCreateDepartment)
						{
							moveToPicker.SelectedIndex = -1;
							moveToPicker.Title = bcLocation;

							var parameters = new Dictionary<string, Object>();
							parameters.Add("page", this);
                            // For this role, the reference site of the barcodes is passed to the
                            // create page as both an id and an object.
                            if (currentUser["OFD_Community_Role__c"] == "ALC ESR")
							{
								parameters.Add("siteId", firstEncounteredBarcodeSiteId);
                                parameters.Add("siteObj", firstEncounteredSiteObject);
							}

							Page createDepartmentPage = (Page)Activator.CreateInstance(typeof(PG_CreateDepartment), parameters);
							await this.Navigation.PushModalAsync(createDepartmentPage, true);
						}
					};

					stLocLayout0.Children.Add(moveToPicker);

					currentCHStack.Children.Add(stLocLayout0);

					StackLayout stLayout0 = new StackLayout
					{
						Orientation = StackOrientation.Vertical,
						HorizontalOptions = LayoutOptions.Fill
					};

                    stLayout0.Padding = new Thickness(10, 5, 10, 5);
                    stLayout0.BackgroundColor = Definitions.Color245;

					var notifyLabelp = new Label
					{
						TextColor = Color.FromHex("333333"),
						Text = Definitions.Translation("TR-00027"),
						FontSize = 12
					};

					stLayout0.Children.Add(notifyLabelp);

					notifyPicker = new Picker { Title = Definitions.Translation("TR-00027") };

					// Called before the handler is attached; a later CreatedContact call does run
					// the handler, which sets selectedContactId from the preselected name.
					ResetNotifyPicker();

					notifyPicker.SelectedIndexChanged += async (sender, args) =>
					{

						// A cleared selection, including the reset done by ResetNotifyPicker,
						// removes any chosen contact.
						if (notifyPicker.SelectedIndex == -1)
						{
							selectedContactId = null;
							return;
						}

						if (notifyPicker.SelectedIndex == (notifyPicker.Items.Count - 1) && allowCreateUser)
						{
							// Setting the index to -1 here runs this handler again and clears
							// selectedContactId before the create page opens.
							notifyPicker.SelectedIndex = -1;
							notifyPicker.Title = Definitions.Translation("TR-00027");

							var parameters = new Dictionary<string, Object>();
							parameters.Add("page", this);
							parameters.Add("siteId", _barcodeSite);

							Page createContactPage = (Page)Activator.CreateInstance(typeof(PG_CreateContact), parameters);
							await this.Navigation.PushModalAsync(createContactPage, true);
						}
						else {
							string selectedName = notifyPicker.Items[notifyPicker.SelectedIndex];

							// Looks up the contact id by display name; if two contacts share a
							// name, the last one in notifiesList wins.
							foreach (ALCNotifies notif in notifiesList)
							{
								if (selectedName == notif.Name)
								{
									selectedContactId = notif.id;
								}
							}
						}
					};

					notifyPicker.WidthRequest = 300;
					notifyPicker.HeightRequest = 45;

					stLayout0.Children.Add(notifyPicker);

					var commentLabel = new Label
					{
						TextColor = Color.FromHex("333333"),
						Text = Definitions.Translation("TR-00244"),
						FontSize = 12
					};

					stLayout0.Children.Add(commentLabel);

					commentEntry = new Entry
					{
						Placeholder = Definitions.Translation("TR-00244")
					};

					stLayout0.Children.Add(commentEntry);

					currentCHStack.Children.Add(stLayout0);
				}

				if (isSingle)
				{
					ALCBarcode singleBarcode = processableBarcodeRecords[0];

                    StackLayout stLayout1 = new StackLayout
                    {
                        Orientation = StackOrientation.Vertical,
                        HorizontalOptions = LayoutOptions.Fill
                    };

                    stLayout1.Padding = new Thickness(10, 5, 10, 5);
                    stLayout1.BackgroundColor = Definitions.Color245;

					var pressureLabel = new Label
					{
						TextColor = Color.FromHex("333333"),
                        Text = Definitions.Translation("TR-00151"),
						FontSize = 12
					};

					Definitions.AddHorizontalSeparator(stLayout1, 2);

					stLayout1.Children.Add(pressureLabel);

					Definitions.AddHorizontalSeparator(stLayout1, 2);

					double pressureValue;
					// A missing or unparsable pressure leaves the value at 0, and the slider
					// covers 0 to 100.
					double.TryParse(singleBarcode.Pressure, out pressureValue);

					pressureSlider = new Slider
					{
						Maximum = 100,
						Scale = 1,
						Value = pressureValue
					};

					oldPressureValue = pressureValue;

					pressureSlider.ValueChanged += (object sender, ValueChangedEventArgs e) => {

                        GASConnect.Track_App_Event("Navigation", "Click", "Pression_Bouteille", 94);
					};

					// The label follows the slider's value; for example, 37.6 is displayed as "...
					// - 38 %" through the F0 format.
					pressureLabel.BindingContext = pressureSlider;

					pressureLabel.SetBinding(Label.TextProperty,
											 new Binding(path: "Value", mode: BindingMode.OneWay,
														 stringFormat: Definitions.Translation("TR-00151") + " - {0:F0} %"));

					Definitions.AddHorizontalSeparator(stLayout1, 2);

					stLayout1.Children.Add(pressureSlider);

					Definitions.AddHorizontalSeparator(stLayout1, 2);
					currentCHStack.Children.Add(new BoxView { Color = Color.Black, HeightRequest = 1 });
					currentCHStack.Children.Add(stLayout1);
				}

				// When sites are mixed, only an informational message is added, and no update
				// button is created below.
				if (isMultiSite)
				{
					StackLayout stLayout0 = new StackLayout
					{
						Orientation = StackOrientation.Vertical,
						HorizontalOptions = LayoutOptions.Fill
					};

					stLayout0.Padding = new Thickness(10, 5, 10, 5);
					stLayout0.BackgroundColor = Definitions.Color245;

					var siteChangeLabel = new Label
					{
						TextColor = Color.FromHex("333333"),
						Text = Definitions.Translation("TR-00202"),
						FontSize = 12
					};

					Definitions.AddHorizontalSeparator(stLayout0, 2);

					stLayout0.Children.Add(siteChangeLabel);

					Definitions.AddHorizontalSeparator(stLayout0, 2);

					currentCHStack.Children.Add(new BoxView { Color = Color.Black, HeightRequest = 1 });
					currentCHStack.Children.Add(stLayout0);
				}

				StackLayout mainNextActionTable = new StackLayout
				{
                    Orientation = StackOrientation.Horizontal,
                    HorizontalOptions = LayoutOptions.Fill
				};

				mainNextActionTable.Padding = new Thickness(10, 5, 10, 5);

				if (!fromBarcodeDetail)
				{
					ALCButtonHack confirmButton = new ALCButtonHack
					{
						Text = Definitions.Translation("TR-00152"),
                        HorizontalOptions = LayoutOptions.FillAndExpand
					};

                    confirmButton.BackgroundColor = Definitions.ColorBrandBlue;

                    confirmButton.SetParameters(Definitions.ColorBrandBlue, 0, 0, 16, true, 10, true);

					// Passes every barcode string on the page, together with this page type, to
					// the session's scan and shows the loading indicator first.
					confirmButton.Clicked += (sender, args) =>
					{
						List<string> barcodeStrings = new List<string>();

						foreach (ALCBarcode bc in barcodeRecords)
						{
							barcodeStrings.Add(bc.Barcode);
						}

						RootPage.getInstance().StartLoading();

						App.Session.StartScan(true, typeof(PG_Update), barcodeStrings);
					};

					mainNextActionTable.Children.Add(confirmButton);
				}
				// Uses the same condition as the form above, so the handler can rely on
				// moveToPicker and notifyPicker having been created.
				if ((processableBarcodeRecords.Count) > 0 && isMultiSite == false)
				{
					ALCButtonHack updateButton = new ALCButtonHack
					{
						Text = Definitions.Translation("TR-00153"),
                        HorizontalOptions = LayoutOptions.FillAndExpand
					};

                    updateButton.BackgroundColor = Definitions.ColorBrandBlue;

					updateButton.SetParameters(Definitions.ColorBrandBlue, 0, 0, 16, true, 10, true);
					updateButton.Clicked += async (sender, args) =>
					{
						GASConnect.Track_App_Event("Navigation", "Click", "Item_Confirmez_MAJ", 53);

						// IN CASE OF VALIDATION BY POPUP

						if (notProcessableBarcodesInList)
						{
							await DisplayAlert(Definitions.Translation("TR-00030"),
											   Definitions.Translation("TR-00246"),
											   Definitions.Translation("TR-00032"));
							return;
						}


						// Returns without a message if either picker's index is past its items.
						if (moveToPicker.SelectedIndex > moveToPicker.Items.Count - 1 || notifyPicker.SelectedIndex > notifyPicker.Items.Count - 1)
						{
							return;
						}

						if (moveToPicker.SelectedIndex == -1)
						{
							await DisplayAlert(Definitions.Translation("TR-00030"),
											   Definitions.Translation("TR-00154"),
											   Definitions.Translation("TR-00032"));
							return;
						}

						// Having no contact is allowed, but only after the user accepts the
						// confirmation prompt.
						if (notifyPicker.SelectedIndex == -1)
						{
							var popupConfirmation = await DisplayAlert(Definitions.Translation("TR-00030"),
																	   Definitions.Translation("TR-00034"),
							                                           Definitions.Translation("TR-00017"),
																	   Definitions.Translation("TR-00018"));

							if (!popupConfirmation)
							{
								return;
							}
						}

						// Maps the picker index to the n-th active department; the trailing create
						// entry has no matching department and yields null.
						ALCDepartment selectedDepartment = GetActiveDepartment(moveToPicker.SelectedIndex);

						if (selectedDepartment == null)
						{
							return;
						}

						selectedLocation = selectedDepartment.Name;

						// "BLANK" stays as the pressure shown in the update summary unless a
						// single barcode's pressure changed.
						selectedPressure = "BLANK";

						// The slider value is truncated to an int, and multi-barcode updates use
						// "0" without ever reading the slider.
						string newPressureStringValue = (isSingle) ? ((int)pressureSlider.Value).ToString() : "0";

						// Saved before the busy state replaces the view, so a failure or success
						// callback can restore it.
						previousContent = this.Content;

						IsBusyLoading(true);

						// The record building and the session call run off the UI thread, while
						// the values read from pickers and the slider were taken beforehand or are
						// read inside.
						Task.Run( async () =>
                        {

                            Position gpsPosition = null;
                            // A position cached in the session is preferred; otherwise the
                            // platform service is asked for one, which may yield null and leave
                            // out the GPS fields.
                            if (App.Session.GpsPosition == null)
                            {
								gpsPosition = await DependencyService.Get<IApp>().GetGPSCoordinatesBarcodeHistory();
							}
							else {
								gpsPosition = App.Session.GpsPosition;
							}

							if (isSingle)
							{
								ALCBarcode singleBarcode = processableBarcodeRecords[0];

								// The comparison is done on strings. For example, an old value of
								// 40 gives "40", and a slider left at 40 also gives "40", so the
								// pressure stays "BLANK"; an old value of 40.5 differs from "40"
								// even when the slider is untouched.
								if (newPressureStringValue != oldPressureValue.ToString())
								{
									selectedPressure = newPressureStringValue;
								}

								// Kept with a trailing Z for the detail page; the record's own
								// timestamp below uses the same UTC clock but no zone suffix.
								selectedLastUpdatedDate = DateTime.UtcNow.ToString("yyyy-MM-ddTHH:mm:ss.fffZ");

                                if (updatedBarcodesList == null)
                                {
                                    updatedBarcodesList = new List<ALCUpdatedBarcode>();
                                }

                                ALCUpdatedBarcode newUpdatedBarcode = new ALCUpdatedBarcode();

                                newUpdatedBarcode.Barcode = singleBarcode.Barcode;
                                newUpdatedBarcode.ItemNumber = singleBarcode.ItemNumber;
                                newUpdatedBarcode.MovedFrom = singleBarcode.Location;
                                newUpdatedBarcode.MovedTo = selectedLocation;
                                newUpdatedBarcode.Pressure = selectedPressure;
                                newUpdatedBarcode.UpdateType = Definitions.Translation("TR-00205");
                                newUpdatedBarcode.Contact = selectedContactId;
                                // A barcode without a site is tagged with the reference site taken
                                // from the first record that had one.
                                if (singleBarcode.SiteObject == null)
                                {
                                    if (firstEncounteredSiteObject != null)
                                    {
                                        newUpdatedBarcode.Site = firstEncounteredSiteObject.id;
                                    }
                                }
                                else {
                                    newUpdatedBarcode.Site = singleBarcode.SiteObject.id;
                                }

                                updatedBarcodesList.Add(newUpdatedBarcode);

                                List<Dictionary<String, String>> objectsToCreate = new List<Dictionary<string, string>>();

								Dictionary<String, String> objectInfo = new Dictionary<String, String>();

								objectInfo.Add("objectAPIName", "Barcode_History__c");
								objectInfo.Add("Barcode__c", singleBarcode.BarcodeId);
								objectInfo.Add("Department__c", selectedDepartment.id);

								// This second check compares the doubles directly, so the
								// Pressure__c field is added only when the slider moved from the
								// parsed value.
								if (pressureSlider.Value != oldPressureValue)
								{
									objectInfo.Add("Pressure__c", ((int)pressureSlider.Value).ToString());
								}

								objectInfo.Add("Timestamp__c", DateTime.UtcNow.ToString("yyyy-MM-ddTHH:mm:ss.fff"));
								objectInfo.Add("Contact_To_Notify__c", selectedContactId);
                                objectInfo.Add("Comment__c", commentEntry.Text);

								Dictionary<String, String> currentUser = App.Session.RetrieveCurrentUserDictionary();

								if (currentUser != null)
								{
									if (currentUser.ContainsKey("UserInfo_userId"))
									{
                                        objectInfo.Add("User__c", currentUser["UserInfo_userId"]);
									}
								}

								if (gpsPosition != null)
								{
									// The decimal commas some cultures produce are replaced so the
									// coordinates always use a dot separator.
									objectInfo.Add("GPS_Location__latitude__s", gpsPosition.Latitude.ToString().Replace(",","."));
									objectInfo.Add("GPS_Location__longitude__s", gpsPosition.Longitude.ToString().Replace(",", "."));
								}

								objectsToCreate.Add(objectInfo);

                                // One history record is created here; the page passes itself so
                                // the outcome can be handed back to it.
                                App.Session.CreateSfdcRecords(objectsToCreate, this);
							}
							else { 

								// Multiple Barcodes

								List<Dictionary<String, String>> objectsToCreate = new List<Dictionary<string, string>>();

								// Each processable record, duplicates included, gets its own
								// summary entry and history record sharing the same department,
								// contact, comment and location; no pressure field is sent.
								foreach (ALCBarcode bc in processableBarcodeRecords)
								{

                                    if (updatedBarcodesList == null)
                                    {
                                        updatedBarcodesList = new List<ALCUpdatedBarcode>();
                                    }

                                    ALCUpdatedBarcode newUpdatedBarcode = new ALCUpdatedBarcode();

                                    newUpdatedBarcode.Barcode = bc.Barcode;
                                    newUpdatedBarcode.ItemNumber = bc.ItemNumber;
                                    newUpdatedBarcode.MovedFrom = bc.Location;
                                    newUpdatedBarcode.MovedTo = selectedLocation;
                                    newUpdatedBarcode.Pressure = selectedPressure;
                                    newUpdatedBarcode.UpdateType = Definitions.Translation("TR-00205");
                                    newUpdatedBarcode.Contact = selectedContactId;

                                    if (bc.SiteObject == null)
                                    {
                                        if (firstEncounteredSiteObject != null)
                                        {
                                            newUpdatedBarcode.Site = firstEncounteredSiteObject.id;
                                        }
                                    }
                                    else
                                    {
                                        newUpdatedBarcode.Site = bc.SiteObject.id;
                                    }

                                    updatedBarcodesList.Add(newUpdatedBarcode);


									Dictionary<String, String> objectInfo = new Dictionary<String, String>();

									objectInfo.Add("objectAPIName", "Barcode_History__c");
									objectInfo.Add("Barcode__c", bc.BarcodeId);
									objectInfo.Add("Department__c", selectedDepartment.id);
									objectInfo.Add("Timestamp__c", DateTime.UtcNow.ToString("yyyy-MM-ddTHH:mm:ss.fff"));
									objectInfo.Add("Contact_To_Notify__c", selectedContactId);
                                    objectInfo.Add("Comment__c", commentEntry.Text);

									Dictionary<String, String> currentUser = App.Session.RetrieveCurrentUserDictionary();

									if (currentUser != null)
									{
										if (currentUser.ContainsKey("UserInfo_userId"))
										{
                                            objectInfo.Add("User__c", currentUser["UserInfo_userId"]);
										}
									}

									if (gpsPosition != null)
									{
										objectInfo.Add("GPS_Location__latitude__s", gpsPosition.Latitude.ToString().Replace(",", "."));
										objectInfo.Add("GPS_Location__longitude__s", gpsPosition.Longitude.ToString().Replace(",", "."));
									}

									objectsToCreate.Add(objectInfo);
								}

								// All records are sent in one call after the loop.
								App.Session.CreateSfdcRecords(objectsToCreate, this);

							}
						});

					};

					mainNextActionTable.Children.Add(updateButton);
				}


				Definitions.AddHorizontalSeparator(currentCHStack, 2);

				currentCHStack.Children.Add(mainNextActionTable);

				Definitions.AddHorizontalSeparator(currentCHStack, 2);

				// The finished layout is wrapped in the page's top menu and also stored as
				// previousContent, so that it is what a later restore brings back.
				var topMenu = new ALCTopMenu(this, currentCHStack, this.Title, false, null, fromBarcodeDetail);
				this.Content = topMenu.layoutBase;

				previousContent = this.Content;

			});
		}

		/// <summary>
		/// Returns the department at the given position among active departments only, which
		/// matches the order ResetMovePicker uses. For example, with active A, inactive B and
		/// active C, index 1 gives C. An index of -1 or one past the end returns null.
		/// </summary>
		private ALCDepartment GetActiveDepartment(int pickerIndex)
		{
			int activeIndex = -1;

			foreach (ALCDepartment dep in departmentList)
			{
				if (dep.Active)
				{
					activeIndex++;

					if (activeIndex == pickerIndex)
					{
						return dep;
					}
				}
			}

			return null;
		}


		/// <summary>
		/// Rebuilds the contact list and, when a name is given, selects the last entry with that
		/// name; with no match, or when no name is given, the picker ends with nothing selected.
		/// </summary>
		public void ResetNotifyPicker(string preselectedName = null)
		{
			// Clearing the selection before the items keeps the index valid while the list is
			// replaced.
			notifyPicker.SelectedIndex = -1;

			notifyPicker.Items.Clear();

			int preselectedContactIndex = -1;

			foreach (ALCNotifies notReport in notifiesList)
			{
				notifyPicker.Items.Add(notReport.Name);

				if (preselectedName != null)
				{
					if (preselectedName == notReport.Name)
					{
						preselectedContactIndex = notifyPicker.Items.Count - 1;
					}
				}
			}

			if (allowCreateUser)
			{
				notifyPicker.Items.Add(Definitions.Translation("TR-00038"));
			}

			// Set last, after the items exist, so the selection handler can resolve the name to an
			// id.
			notifyPicker.SelectedIndex = preselectedContactIndex;

		}

		/// <summary>
		/// Adds the new contact to the list the name lookup uses before refilling, so selecting it
		/// resolves to its id.
		/// </summary>
		public void CreatedContact(ALCNotifies newContact)
		{

			notifiesList.Add(newContact);

			ResetNotifyPicker(newContact.Name);
		}

		/// <summary>
		/// Rebuilds the department list from active departments only, appends the create entry when
		/// allowed, and selects the named department if it is active and present.
		/// </summary>
		public void ResetMovePicker(string preselectedName = null)
		{
			moveToPicker.SelectedIndex = -1;

			moveToPicker.Items.Clear();

			int preselectedContactIndex = -1;

			foreach (ALCDepartment dep in departmentList)
			{
				if (dep.Active)
				{
					moveToPicker.Items.Add(dep.Name);

					if (preselectedName != null)
					{
						if (preselectedName == dep.Name)
						{
							preselectedContactIndex = moveToPicker.Items.Count - 1;
						}
					}
				}
			}

			if (allowCreateDepartment)
			{
				moveToPicker.Items.Add(Definitions.Translation("TR-00187"));
			}

			moveToPicker.SelectedIndex = preselectedContactIndex;

		}

		/// <summary>
		/// The new department shows up in the picker, and in GetActiveDepartment, only if it is
		/// marked active.
		/// </summary>
		public void CreatedDepartment(ALCDepartment newDepartment)
		{

			departmentList.Add(newDepartment);

			ResetMovePicker(newDepartment.Name);
		}

		/// <summary>
		/// On success, sends the notification built from the updated barcode summaries to the
		/// selected contact on a background task; on failure, it restores the form and shows an
		/// error.
		/// </summary>
		public void RecordsUpdated(bool state)
		{
			if (state)
			{
				Task.Run(() =>
				{
					App.Session.SendUpdateNotification(this, selectedContactId, Definitions.CreateUpdatedBarcodesString(updatedBarcodesList));
				});
			}
			else {
				Device.BeginInvokeOnMainThread(() =>
				{
					if (previousContent != null)
					{
						Content = previousContent;
					}

					DisplayAlert(Definitions.Translation("TR-00036"),
								 Definitions.Translation("TR-00155"),
								 Definitions.Translation("TR-00032"));
				});
			}
		}

		/// <summary>
		/// Restores the saved layout first, then either hands the new location, pressure and update
		/// time back to the detail page and navigates back, or goes to the home page. The result is
		/// reported in both cases.
		/// </summary>
		public void NotificationStatus(bool state)
		{
			Device.BeginInvokeOnMainThread(() =>
			{
				if (previousContent != null)
				{
					Content = previousContent;
				}

				if (state)
				{

					if (!fromBarcodeDetail)
					{
						DisplayUpdateNotification();
					}
					else {

						// Only the single-barcode path sets selectedLastUpdatedDate, so after a
						// multi-barcode update it holds null or an older value.
						barcodeDetailPage.UpdateRecordInfo(selectedLocation, selectedPressure, selectedLastUpdatedDate);

						RootPage.getInstance().NavigateBack();
					}

					DisplayAlert(Definitions.Translation("TR-00030"),
								 Definitions.Translation("TR-00156"),
								 Definitions.Translation("TR-00032"));


				}
				else {
					
						RootPage.getInstance().GoToHomePage();

					DisplayAlert(Definitions.Translation("TR-00030"),
								 Definitions.Translation("TR-00157"),
								 Definitions.Translation("TR-00032"));
				}

			});
		}

		/// <summary>
		/// Waits for the user to close the message before going to the home page.
		/// </summary>
		public async void DisplayUpdateNotification()
		{
			await DisplayAlert(Definitions.Translation("TR-00030"),
									Definitions.Translation("TR-00156"),
									Definitions.Translation("TR-00032"));

			RootPage.getInstance().GoToHomePage();
		}

	}
}
