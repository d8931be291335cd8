/*
 * Records moving a barcoded item to another department and, optionally, notifying a contact. The
 * constructor reads two create permissions from the session user dictionary, then loads the notify
 * contacts for the parent record's site on a background task and calls DisplayMove, which builds
 * the pickers and buttons on the main thread. The department picker is filled from the parent
 * page's departmentList, the contact picker from notifiesList, and when permitted the last entry
 * of each opens a modal create page whose result is added through CreatedDepartment or
 * CreatedContact. Confirming builds a Barcode_History__c field dictionary, adds GPS on a
 * background task and passes it with this page to App.Session.CreateSfdcRecords. RecordsUpdated
 * restores the saved view, updates the parent page and sends the notification, and
 * NotificationStatus shows its outcome and navigates back.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace DorsaTra.AlexMobile
{
    public class PG_Move : ALCBasePage
    {
        //Private Attributes
        private PG_BarcodeDetail parentPage;
        /// <summary>
        /// Items are the contact names in notifiesList order, followed by the create-contact entry
        /// when allowCreateUser is true.
        /// </summary>
        private Picker notifyPicker;
        /// <summary>
        /// When true, the last notify picker item is the create-contact entry rather than a
        /// contact.
        /// </summary>
        private bool allowCreateUser = false;
        /// <summary>
        /// Loaded on the constructor's background task before DisplayMove runs; ResetNotifyPicker
        /// enumerates it, and CreatedContact appends to it.
        /// </summary>
        private List<ALCNotifies> notifiesList;
        /// <summary>
        /// Only active departments are listed, followed by the create-department entry when
        /// allowCreateDepartment is true.
        /// </summary>
        private Picker moveToPicker;
        private bool allowCreateDepartment = false;
        /// <summary>
        /// Holds the same list object as parentPage.departmentList when that is set, so departments
        /// added by CreatedDepartment also appear in the parent's list.
        /// </summary>
        private List<ALCDepartment> departmentList;
        /// <summary>
        /// Stays null until a contact name is matched in the notify picker handler.
        /// </summary>
        private string selectedContactId;
        /// <summary>
        /// Holds the form view while the busy indicator is shown, so RecordsUpdated can put the
        /// form back.
        /// </summary>
        private Xamarin.Forms.View previousContent;
        /// <summary>
        /// Starts as "NA" in DisplayMove; ResetMovePicker or a picker selection replaces it, and
        /// RecordsUpdated reports it as the destination.
        /// </summary>
        private string selectedDepartmentName;
        private string selectedDepartmentId;
        private Entry commentEntry;

        /// <summary>
        /// The parameters object is expected to be the PG_BarcodeDetail page this move was opened
        /// from.
        /// </summary>
        public PG_Move(Object parameters = null) : base()
        {
            ((IApp)DependencyService.Get<IApp>()).WriteToConsole("[PG_Move] __constructor start.");

            //Page Properties
            this.Title = Definitions.Translation("TR-00002");
            this.Icon = new FileImageSource { File = "iconConfirmation.png" };
            this.BackgroundColor = Definitions.ALCPageBackground250;

            //Retrieve parameters
            parentPage = parameters as PG_BarcodeDetail;

            //Permissions
            Dictionary<string, string> dic = App.Session.RetrieveCurrentUserDictionary();
            // Each permission becomes true only for the exact strings "true", "True" or "TRUE"; a
            // missing key, a null dictionary or any other spelling leaves it false.
            if (dic != null)
            {
                if (dic.ContainsKey("OFD_Allow_Create_Contact__c"))
                {
                    string valueString = dic["OFD_Allow_Create_Contact__c"];
                    this.allowCreateUser = (valueString == "true" || valueString == "True" || valueString == "TRUE");
                }

                if (dic.ContainsKey("OFD_Allow_Create_Department__c"))
                {
                    string valueString = dic["OFD_Allow_Create_Department__c"];
                    this.allowCreateDepartment = (valueString == "true" || valueString == "True" || valueString == "TRUE");
                }
            }

            // The contact list is fetched off the UI thread; each missing link in the
            // parentPage.record.SiteObject.id chain is logged and leaves siteId null for the
            // query.
            System.Threading.Tasks.Task.Run(() => {

                ((IApp)DependencyService.Get<IApp>()).WriteToConsole("[PG_Move] notifiesList start.");

                string siteId = null;

                if (parentPage == null)
                {
                    ((IApp)DependencyService.Get<IApp>()).WriteToConsole("[PG_Move] parentPage is NULL");
                } else if (parentPage.record == null)
                {
                    ((IApp)DependencyService.Get<IApp>()).WriteToConsole("[PG_Move] parentPage.record is NULL");
                } else if (parentPage.record.SiteObject == null)
                {
                    ((IApp)DependencyService.Get<IApp>()).WriteToConsole("[PG_Move] parentPage.record.SiteObject is NULL");
                } else if (parentPage.record.SiteObject.id == null)
                {
                    ((IApp)DependencyService.Get<IApp>()).WriteToConsole("[PG_Move] parentPage.record.SiteObject.id is NULL");
                } else { 
                    siteId = parentPage.record.SiteObject.id;
                }

                // DisplayMove is called only after the list is assigned, because ResetNotifyPicker
                // inside it enumerates notifiesList.
                notifiesList = App.Session.RetrieveNotifiesList(null, null, siteId);
                DisplayMove();
            });
        }

        private void DisplayMove()
        {
            ((IApp)DependencyService.Get<IApp>()).WriteToConsole("[PG_Move] => DisplayMove start.");

            // DisplayMove is reached from a background task, so all control creation and the
            // Content assignment are marshalled to the main thread.
            Device.BeginInvokeOnMainThread(() =>
            {
                StackLayout mainStackLayout = new StackLayout
                {
                    BackgroundColor = Definitions.Color245,
                    Spacing = 0.0,
                    HorizontalOptions = LayoutOptions.FillAndExpand,
                    VerticalOptions = LayoutOptions.FillAndExpand
                };

                departmentList = parentPage.departmentList;
                // An empty list keeps ResetMovePicker's loop and the later index lookups from
                // failing when the parent has no departments.
                if (departmentList == null) departmentList = new List<ALCDepartment>();

                StackLayout firstLayout = new StackLayout()
                {
                    Orientation = StackOrientation.Horizontal,
                    Padding = new Thickness(10.0, 5.0, 10.0, 5.0),
                    BackgroundColor = Definitions.Color245
                };
                firstLayout.Children.Add(new Label()
                {
                    TextColor = Color.FromHex("333333"),
                    Text = Definitions.Translation("TR-00150"),
                    FontSize = 12.0
                });

                moveToPicker = new Picker { Title = Definitions.Translation("TR-00014"), VerticalOptions = LayoutOptions.CenterAndExpand, AutomationId = "moveTo_picker" };
                // Defaults are set before ResetMovePicker, which may overwrite the index and the
                // selected name and id when a department matches the item's current location.
                this.moveToPicker.SelectedIndex = -1;
                this.moveToPicker.WidthRequest = 200;
                this.moveToPicker.HeightRequest = 45;
                this.selectedDepartmentName = "NA";
                this.selectedDepartmentId = "NA";

                // The list is filled before the SelectedIndexChanged handler is attached, so the
                // initial preselection does not run the handler.
                ResetMovePicker();

                this.moveToPicker.SelectedIndexChanged += async (object sender, EventArgs args) => {

                    // With create permission the last item is the create entry; for example three
                    // active departments give items 0 to 3 and index 3 opens the create page. The
                    // index is cleared first so the entry does not stay selected.
                    if (this.moveToPicker.SelectedIndex == this.moveToPicker.Items.Count - 1 && this.allowCreateDepartment)
                    {
                        this.moveToPicker.SelectedIndex = -1;
                        moveToPicker.Title = Definitions.Translation("TR-00014");

                        // The create page receives this page under "page" and the site id under
                        // "siteId" when the parent has a site record; CreatedDepartment is the
                        // method for adding the resulting department.
                        Dictionary<string, object> departmentParameters = new Dictionary<string, object>();
                        departmentParameters.Add("page", this);
                        if (parentPage._siteRecord != null)
                        {
                            departmentParameters.Add("siteId", parentPage._siteRecord.id);
                        }
                        PG_CreateDepartment newPage = (PG_CreateDepartment)Activator.CreateInstance(typeof(PG_CreateDepartment), departmentParameters);
                        await this.Navigation.PushModalAsync(newPage, true);
                    }
                    else if (this.moveToPicker.SelectedIndex > -1 && this.moveToPicker.SelectedIndex < this.moveToPicker.Items.Count)
                    {
                        selectedDepartmentName = this.departmentList[this.moveToPicker.SelectedIndex].Name;
                        selectedDepartmentId = this.departmentList[this.moveToPicker.SelectedIndex].id;
                    }
                };

                firstLayout.Children.Add(moveToPicker);

                mainStackLayout.Children.Add(firstLayout);

                StackLayout secondLayout = new StackLayout()
                {
                    Orientation = StackOrientation.Horizontal,
                    HorizontalOptions = LayoutOptions.Fill,
                    Padding = new Thickness(10.0, 5.0, 10.0, 5.0),
                    BackgroundColor = Definitions.Color245
                };
                secondLayout.Children.Add(new Label()
                {
                    TextColor = Color.FromHex("333333"),
                    Text = Definitions.Translation("TR-00027"),
                    FontSize = 12.0
                });

                notifyPicker = new Picker { Title = Definitions.Translation("TR-00027") };
                ResetNotifyPicker();
                // Same pattern as the department picker: the trailing entry opens the
                // create-contact page when allowed, any other choice resolves a contact id.
                notifyPicker.SelectedIndexChanged += async (object sender, EventArgs args) => {

                    //Check if we selected to Add Contact
                    if (notifyPicker.SelectedIndex == notifyPicker.Items.Count - 1 && this.allowCreateUser)
                    {
                        notifyPicker.SelectedIndex = -1;
                        notifyPicker.Title = Definitions.Translation("TR-00027");

                        Dictionary<string, object> contactParameters = new Dictionary<string, object>();
                        contactParameters.Add("page", this);
                        if (parentPage._siteRecord != null)
                        {
                            contactParameters.Add("siteId", parentPage._siteRecord.id);
                        }
                        PG_CreateContact newPage = (PG_CreateContact)Activator.CreateInstance(typeof(PG_CreateContact), contactParameters);
                        await this.Navigation.PushModalAsync(newPage, true);
                    }
                    else
                    {
                        // Reached when the index is cleared, including the -1 set just above on
                        // the create path, which raises this event again.
                        if (notifyPicker.SelectedIndex == -1) return;

                        string selectedName = notifyPicker.Items[notifyPicker.SelectedIndex];
                        // Contacts are matched by display name, so with duplicate names the last
                        // match in notifiesList supplies the id.
                        foreach (ALCNotifies notify in notifiesList)
                        {
                            if (selectedName == notify.Name)
                            {
                                this.selectedContactId = notify.id;
                            }
                        }
                    }
                };
                this.notifyPicker.WidthRequest = 200;
                this.notifyPicker.HeightRequest = 45;
                secondLayout.Children.Add(notifyPicker);

                mainStackLayout.Children.Add(new BoxView
                {
                    Color = Color.Black,
                    HeightRequest = 1.0
                });
                mainStackLayout.Children.Add(secondLayout);


                Label commentLabel = new Label()
                {
                    TextColor = Color.FromHex("333333"),
                    Text = Definitions.Translation("TR-00244"),
                    FontSize = 12.0
                };
                // The comment label and entry sit in the same horizontal row as the notify picker.
                secondLayout.Children.Add(commentLabel);

                this.commentEntry = new Entry { Placeholder = Definitions.Translation("TR-00244") };
                secondLayout.Children.Add(this.commentEntry);

                StackLayout orderLayout = new StackLayout()
                {
                    HorizontalOptions = LayoutOptions.Fill,
                    Orientation = StackOrientation.Vertical,
                    Padding = new Thickness(10.0, 5.0, 10.0, 5.0)
                };
                ALCButtonHack cancelButton = new ALCButtonHack
                {
                    Text = Definitions.Translation("TR-00049"),
                    HorizontalOptions = LayoutOptions.FillAndExpand
                };
                cancelButton.BackgroundColor = Definitions.ColorBrandBlue;
                cancelButton.SetParameters(Definitions.ColorBrandBlue, 0, 0, 16, true, 10, true);

                cancelButton.Clicked += (object sender, EventArgs args) => {

                    // Cancel leaves without saving anything.
                    RootPage.getInstance().NavigateBack();
                };
                orderLayout.Children.Add(cancelButton);

                // Confirm button: validates the selections, asks for confirmation and submits the
                // history record.
                ALCButtonHack clearLocalButton = new ALCButtonHack
                {
                    AutomationId = "confirm_move",
                    Text = Definitions.Translation("TR-00015"),
                    HorizontalOptions = LayoutOptions.FillAndExpand
                };
                clearLocalButton.BackgroundColor = Definitions.ColorBrandBlue;
                clearLocalButton.SetParameters(Definitions.ColorBrandBlue, 0, 0, 16, true, 10, true);

                clearLocalButton.Clicked += async (object sender, EventArgs args) => {

                    // Ignores indices beyond the item lists.
                    if (this.moveToPicker.SelectedIndex > this.moveToPicker.Items.Count - 1 || this.notifyPicker.SelectedIndex > this.notifyPicker.Items.Count - 1) return;

                    // A destination department is required; a missing contact only needs the
                    // user's confirmation below.
                    if (moveToPicker.SelectedIndex == -1)
                    {
                        await DisplayAlert(Definitions.Translation("TR-00030"), Definitions.Translation("TR-00154"), Definitions.Translation("TR-00032"));
                        return;
                    }

                    if(notifyPicker.SelectedIndex == -1)
                    {
                        bool resultAnswer = await DisplayAlert(Definitions.Translation("TR-00030"), Definitions.Translation("TR-00034"), Definitions.Translation("TR-00017"), Definitions.Translation("TR-00018"));

                        if(!resultAnswer)
                        {
                            return;
                        }
                    }

                    string movingTo = this.departmentList[this.moveToPicker.SelectedIndex].Name;

                    // Always true here since -1 returned earlier; the name is taken from the
                    // picker text and the id found by matching that name in departmentList, last
                    // match winning.
                    if (moveToPicker.SelectedIndex != -1)
                    {
                        selectedDepartmentName = moveToPicker.Items[moveToPicker.SelectedIndex];

                        foreach (ALCDepartment de in this.departmentList)
                        {
                            if (de.Name == selectedDepartmentName)
                            {
                                selectedDepartmentId = de.id;
                            }
                        }
                    }

                    // Proceeds only when the destination differs from the location label (when the
                    // label exists) or from the record's Location. For example, label "Store" and
                    // Location "Store" with "Store" selected skip to the alert in the else branch;
                    // a null label with Location "Store" and "Lab" selected proceeds.
                    if ((parentPage.lblBarcodeLocation != null && parentPage.lblBarcodeLocation.Text != selectedDepartmentName) || parentPage.record.Location != selectedDepartmentName)
                    {
                        // The confirmation text receives the current location, the label text if
                        // present otherwise the record's Location, followed by the destination
                        // name.
                        bool resultAnswer = await DisplayAlert(Definitions.Translation("TR-00015"), Definitions.Translation("TR-00016", null, new List<string> { ((parentPage.lblBarcodeLocation != null) ? parentPage.lblBarcodeLocation.Text : parentPage.record.Location), selectedDepartmentName }), Definitions.Translation("TR-00017"), Definitions.Translation("TR-00018"));

                        if (resultAnswer)
                        {
                            Dictionary<string, string> newBarcodeHistoryRecord = new Dictionary<string, string>();
                            newBarcodeHistoryRecord.Add("objectAPIName", "Barcode_History__c");
                            newBarcodeHistoryRecord.Add("Barcode__c", this.parentPage.record.BarcodeId);
                            newBarcodeHistoryRecord.Add("Department__c", this.selectedDepartmentId);
                            // UTC time with milliseconds and no zone suffix.
                            newBarcodeHistoryRecord.Add("Timestamp__c", DateTime.UtcNow.ToString("yyyy-MM-ddTHH:mm:ss.fff"));
                            // An empty string is sent when no contact was picked.
                            newBarcodeHistoryRecord.Add("Contact_To_Notify__c", notifyPicker.SelectedIndex == -1 ? "" : this.selectedContactId);
                            newBarcodeHistoryRecord.Add("Comment__c", this.commentEntry.Text);

                            if (parentPage._siteRecord != null)
                            {
                                newBarcodeHistoryRecord.Add("Site__c", parentPage._siteRecord.id);
                            }
                            // The current user id is attached only when the session dictionary has
                            // it.
                            Dictionary<string, string> dic = App.Session.RetrieveCurrentUserDictionary();
                            if (dic != null)
                            {
                                if (dic.ContainsKey("UserInfo_userId"))
                                {
                                    newBarcodeHistoryRecord.Add("User__c", dic["UserInfo_userId"]);
                                }
                            }

                            // The form is saved before IsBusyLoading replaces the view, so
                            // RecordsUpdated can restore it.
                            previousContent = this.Content;
                            IsBusyLoading(true);

                            // GPS lookup and submission run off the UI thread; coordinates are
                            // added only when a position is returned.
                            System.Threading.Tasks.Task.Run(async () => {

                                Position currentGPS = await ((IApp)DependencyService.Get<IApp>()).GetGPSCoordinatesBarcodeHistory();
                                if (currentGPS != null)
                                {
                                    // Commas are replaced with dots so cultures using a decimal
                                    // comma still produce values like "45.12" instead of "45,12".
                                    newBarcodeHistoryRecord.Add("GPS_Location__latitude__s", currentGPS.Latitude.ToString().Replace(",", "."));
                                    newBarcodeHistoryRecord.Add("GPS_Location__longitude__s", currentGPS.Longitude.ToString().Replace(",", "."));
                                }

                                App.Session.AddTrackingDetail(0, 0, 0, 1, 0, 0);
                                // Submits the single record and passes this page along with it.
                                App.Session.CreateSfdcRecords(new List<Dictionary<string, string>> { newBarcodeHistoryRecord }, this);
                            });
                        }
                    } else
                    {
                        await DisplayAlert(Definitions.Translation("TR-00036"), Definitions.Translation("TR-00173"), Definitions.Translation("TR-00032"));
                    }
                };
                orderLayout.Children.Add(clearLocalButton);
                Definitions.AddHorizontalSeparator(mainStackLayout, 2);
                mainStackLayout.Children.Add(orderLayout);
                Definitions.AddHorizontalSeparator(mainStackLayout, 2);

                // ALCTopMenu wraps the built layout, and its layoutBase becomes the page content.
                ALCTopMenu topMenuComponent = new ALCTopMenu(this, mainStackLayout, pageTitle: this.Title, showNav: false);
                this.Content = topMenuComponent.layoutBase;
            });
        }

        /// <summary>
        /// Rebuilds the contact list from notifiesList and selects preselectedName when given; with
        /// duplicate names the last one is selected, and a null or unmatched name leaves nothing
        /// selected. Clearing the index first keeps the old selection from pointing into the
        /// emptied list.
        /// </summary>
        public void ResetNotifyPicker(string preselectedName = null)
        {
            this.notifyPicker.SelectedIndex = -1;
            this.notifyPicker.Items.Clear();
            int preselectedIndex = -1;
            foreach (ALCNotifies notify in this.notifiesList)
            {
                this.notifyPicker.Items.Add(notify.Name);

                if (preselectedName != null && preselectedName == notify.Name)
                {
                    preselectedIndex = (this.notifyPicker.Items.Count - 1);
                }
            }

            if (this.allowCreateUser)
            {
                // The create entry is appended after all contacts, so a preselected index never
                // points at it.
                this.notifyPicker.Items.Add(Definitions.Translation("TR-00038"));
            }
            // Once the handler is attached, this assignment raises SelectedIndexChanged, which
            // sets selectedContactId for the preselected contact.
            this.notifyPicker.SelectedIndex = preselectedIndex;
        }

        /// <summary>
        /// Adds the created contact to the list and selects it by name.
        /// </summary>
        public void CreatedContact(ALCNotifies newContact)
        {
            this.notifiesList.Add(newContact);
            this.ResetNotifyPicker(newContact.Name);
        }

        /// <summary>
        /// Rebuilds the department list from active departments only. Within the loop a match on
        /// preselectedName is followed by the current-location check, and later departments
        /// overwrite earlier ones, so the last matching department sets the index. For example,
        /// with Store (current location) before Lab (preselectedName "Lab"), Lab ends up selected.
        /// </summary>
        public void ResetMovePicker(string preselectedName = null)
        {
            this.moveToPicker.SelectedIndex = -1;
            this.moveToPicker.Items.Clear();
            int preselectedIndex = -1;
            foreach (ALCDepartment de in this.departmentList)
            {
                if (de.Active)
                {
                    this.moveToPicker.Items.Add(de.Name);
                    if (preselectedName != null && preselectedName == de.Name)
                    {
                        preselectedIndex = (this.moveToPicker.Items.Count - 1);
                    }
                    // The location label is checked first; when it is absent or different, the
                    // record's Location is compared instead, and a match also sets the selected
                    // name and id.
                    if (parentPage.lblBarcodeLocation != null && parentPage.lblBarcodeLocation.Text == de.Name)
                    {
                        preselectedIndex = (this.moveToPicker.Items.Count - 1);
                        this.selectedDepartmentName = de.Name;
                        this.selectedDepartmentId = de.id;
                    } else if (parentPage.record.Location == de.Name)
                    {
                        preselectedIndex = (this.moveToPicker.Items.Count - 1);
                        this.selectedDepartmentName = de.Name;
                        this.selectedDepartmentId = de.id;
                    }
                }
            }

            if (this.allowCreateDepartment)
            {
                this.moveToPicker.Items.Add(Definitions.Translation("TR-00187"));
            }
            // When called after the handler is attached, this assignment runs the handler for the
            // chosen index.
            this.moveToPicker.SelectedIndex = preselectedIndex;
        }

        /// <summary>
        /// The department goes into the list shared with the parent page and is preselected by
        /// name; it appears in the picker only if marked Active.
        /// </summary>
        public void CreatedDepartment(ALCDepartment newDepartment)
        {
            this.departmentList.Add(newDepartment);
            this.ResetMovePicker(newDepartment.Name);
        }

        /// <summary>
        /// Restores the saved form on the main thread; on success it updates the parent page and
        /// sends the move notification, otherwise it shows an error alert.
        /// </summary>
        public void RecordsUpdated(bool state)
        {
            ((IApp)DependencyService.Get<IApp>()).WriteToConsole("[PG_Move] [RecordsUpdated] start");
            Device.BeginInvokeOnMainThread(() => {
                if (this.previousContent != null)
                {
                    this.Content = this.previousContent;
                }

                ((IApp)DependencyService.Get<IApp>()).WriteToConsole("[PG_Move] [RecordsUpdated] start 1");

                if (parentPage == null)
                {
                    ((IApp)DependencyService.Get<IApp>()).WriteToConsole("[PG_Move] [RecordsUpdated] parentPage is null.");
                } else
                {
                    ((IApp)DependencyService.Get<IApp>()).WriteToConsole("[PG_Move] [RecordsUpdated] parentPage NOT null.");

                    if (parentPage.record == null)
                    {
                        ((IApp)DependencyService.Get<IApp>()).WriteToConsole("[PG_Move] [RecordsUpdated] parentPage.record is null.");
                    }
                    else
                    {
                        ((IApp)DependencyService.Get<IApp>()).WriteToConsole("[PG_Move] [RecordsUpdated] parentPage.record NOT null.");
                    }
                }

                if (state)
                {
                    ((IApp)DependencyService.Get<IApp>()).WriteToConsole("[PG_Move] [RecordsUpdated] parentPage.record.Barcode = " + parentPage.record.Barcode);
                    ((IApp)DependencyService.Get<IApp>()).WriteToConsole("[PG_Move] [RecordsUpdated] parentPage.record.Barcode = " + parentPage.record.ItemNumber);
                    ((IApp)DependencyService.Get<IApp>()).WriteToConsole("[PG_Move] [RecordsUpdated] parentPage.record.Barcode = " + parentPage.record.Location);
                    ((IApp)DependencyService.Get<IApp>()).WriteToConsole("[PG_Move] [RecordsUpdated] selectedDepartmentName = " + selectedDepartmentName);

                    // MovedFrom takes the record's Location before the parent page's
                    // UpdateRecordInfo call, and MovedTo is the chosen department name.
                    ALCUpdatedBarcode updatedBarcode = new ALCUpdatedBarcode();
                    updatedBarcode.Barcode = parentPage.record.Barcode;
                    updatedBarcode.ItemNumber = parentPage.record.ItemNumber;
                    updatedBarcode.MovedFrom = parentPage.record.Location;
                    updatedBarcode.MovedTo = selectedDepartmentName;
                    updatedBarcode.Pressure = "BLANK";
                    if (parentPage.record.SiteObject != null)
                    {
                        updatedBarcode.Site = parentPage.record.SiteObject.id;
                    }
                    updatedBarcode.UpdateType = Definitions.Translation("TR-00020");

                    //Update local data
                    parentPage.UpdateRecordInfo(selectedDepartmentName, "BLANK", DateTime.UtcNow.ToString("yyyy-MM-ddTHH:mm:ss.fffZ"));

                    ((IApp)DependencyService.Get<IApp>()).WriteToConsole("[PG_Move] [RecordsUpdated] SendUpdateNotification start.");
                    // The contact id may be null when no contact was chosen; this page is passed
                    // along with the update string.
                    App.Session.SendUpdateNotification(this, this.selectedContactId, Definitions.CreateUpdatedBarcodesString(new List<ALCUpdatedBarcode> { updatedBarcode }));
                }
                else
                {
                    // The failure alert is not awaited, so the main-thread callback returns
                    // immediately.
                    this.DisplayAlert(Definitions.Translation("TR-00036"), Definitions.Translation("TR-00155"), Definitions.Translation("TR-00032"));
                }
            });
        }

        /// <summary>
        /// async void: shows the success or failure alert and navigates back only after the alert
        /// is dismissed, in either case.
        /// </summary>
        public async void NotificationStatus(bool state)
        {
            if (state)
            {
                await DisplayAlert(Definitions.Translation("TR-00030"), Definitions.Translation("TR-00156"), Definitions.Translation("TR-00032"));
            }
            else
            {
                await DisplayAlert(Definitions.Translation("TR-00030"), Definitions.Translation("TR-00157"), Definitions.Translation("TR-00032"));
            }
            RootPage.getInstance().NavigateBack();
        }
    }
}
