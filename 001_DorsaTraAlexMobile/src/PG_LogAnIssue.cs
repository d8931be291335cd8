/*
 * Builds the issue-reporting page for a site. When parameters are given, it reads the site, loads
 * that site's contacts into a notify picker, and lays out sections for a reason, a description, a
 * star priority, an item list and a submit button. Other pages add items later through
 * RenderNewItems and RenderNewBarcodes, which append labels to itemsLayout, and through
 * CreatedContact, which adds a newly made contact and rebuilds the picker. SubmitCase joins the
 * description with every item label and passes it, with the chosen contact, email, _priority, site
 * id and reason, to App.Session.SubmitAnIssue on a background task. ShowResult then reports the
 * outcome on the main thread.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Xamarin;
using Xamarin.Forms;
using ZXing.Net.Mobile.Forms;

namespace DorsaTra.AlexMobile
{
	public class PG_LogAnIssue : ALCBasePage
	{
		//GLOBALS
		public Dictionary<string, string> currentUser;

		/// <summary>
		/// Contacts for the site; picker items are their names in list order, shifted down by one
		/// when allowCreateUser puts the create-contact entry at index 0.
		/// </summary>
		public List<ALCNotifies> notifiesList;
        public StackLayout itemsLayout;
        public StackLayout mainLayout;
        public ALCSite site;
        public Picker notifyPicker;
        public Picker caseReasonPicker;
        public Editor descriptionEntry;
        public Entry contactEmail;
        /// <summary>
        /// Id of the contact picked in notifyPicker, sent with the case; it is set by the picker
        /// handler and by ResetNotifyPicker.
        /// </summary>
        public string selectedContactId;
        public string description;
        /// <summary>
        /// Stays false unless the user field is exactly "true", "True" or "TRUE"; when true, picker
        /// index 0 opens contact creation instead of naming a contact.
        /// </summary>
        public bool allowCreateUser;
        /// <summary>
        /// Star count chosen by the user, from 1 to the number of stars; RenderPriorityStars sets
        /// it to 3 by default.
        /// </summary>
        public int _priority;

        public PG_LogAnIssue(object parameters = null)
        {
            IsBusyLoading(true);
            Title = Definitions.Translation("TR-00247");

            mainLayout = new StackLayout
            {
                VerticalOptions = LayoutOptions.FillAndExpand,
                HorizontalOptions = LayoutOptions.Fill,
                Padding = new Thickness(0, 0, 0, 2),
                BackgroundColor = Definitions.Color245,
                Spacing = 0
            };

            currentUser = App.Session.RetrieveCurrentUserDictionary();
            if (currentUser != null)
            {
                if (currentUser.ContainsKey("OFD_Allow_Create_Contact__c"))
                {
                    var okToCreateContact = currentUser["OFD_Allow_Create_Contact__c"];
                    allowCreateUser = (okToCreateContact == "true" || okToCreateContact == "True" || okToCreateContact == "TRUE");
                }
            }

            // Without parameters only the empty mainLayout is shown inside the top menu, and the
            // pickers, entries and site remain unset.
            if (parameters != null)
            {
                // Falls back to a new ALCSite when the dictionary has no "siteObj" key, so site is
                // not null for the site.id reads that follow.
                site = new ALCSite();
                var parameter = (Dictionary<string, object>)parameters;
                if (parameter.ContainsKey("siteObj"))
                {
                    site = (ALCSite)parameter["siteObj"];
                }
                notifiesList = App.Session.RetrieveNotifiesList(site.id, null, site.id);
                var notifiesWrapper = new StackLayout
                {
                    Orientation = StackOrientation.Vertical,
                    HorizontalOptions = LayoutOptions.Fill,
                    Padding = new Thickness(10, 7, 10, 7),
                    Spacing = 5
                };
                var notifiesLbl = new Label
                {
                    Text = Definitions.Translation("TR-00243"),
                    TextColor = Color.FromHex("333333"),
                    FontAttributes = FontAttributes.Bold
                };
                notifiesWrapper.Children.Add(notifiesLbl);
                notifyPicker = new Picker
                {
                    Title = Definitions.Translation("TR-00028"),
                    VerticalOptions = LayoutOptions.StartAndExpand
                };
                // Created before the picker handler and ResetNotifyPicker, both of which write the
                // selected contact's email into it.
                contactEmail = new Entry();

                notifyPicker.SelectedIndexChanged += async (sender, e) =>
                {
                    // Index 0 means the create-contact entry only when allowCreateUser is true;
                    // otherwise index 0 is the first contact and goes to the else branch.
                    if (notifyPicker.SelectedIndex == 0 && allowCreateUser)
                    {
                        // Clearing the selection fires this handler again with -1; the else branch
                        // then matches nothing because of the SelectedIndex >= 0 test, so the
                        // email and contact id stay as they were.
                        notifyPicker.SelectedIndex = -1;
                        notifyPicker.Title = Definitions.Translation("TR-00027");
                        var pageParams = new Dictionary<string, object>();
                        pageParams.Add("page", this);
						pageParams.Add("siteId", site.id);
                        // The page receives this page and the site id, so the new contact can come
                        // back through CreatedContact.
                        Page page2 = (Page)Activator.CreateInstance(typeof(DorsaTra.AlexMobile.PG_CreateContact), new object[] { pageParams });
                        await this.Navigation.PushModalAsync(page2, true);
                    }
                    else
                    {
                        // Matches the selected text against contact names rather than using the
                        // index, so the optional leading entry does not shift the lookup; if two
                        // contacts share a name, the later one in the list wins.
                        foreach (var tempData in notifiesList)
                        {
                            if (((Picker)sender).SelectedIndex >= 0 && tempData.Name == ((Picker)sender).Items[((Picker)sender).SelectedIndex])
                            {
                                contactEmail.Text = tempData.Email;
                                this.selectedContactId = tempData.id;
                            }
                        }
                    }
                    
                };
                // Called after the handler is attached, so a preselection made here also raises
                // SelectedIndexChanged.
                ResetNotifyPicker();

                notifiesWrapper.Children.Add(notifyPicker);
                notifiesWrapper.Children.Add(contactEmail);


                mainLayout.Children.Add(notifiesWrapper);

                // Category WRAPPER
                var reasonWrapper = new StackLayout
                {
                    Orientation = StackOrientation.Vertical,
                    HorizontalOptions = LayoutOptions.Fill,
                    Padding = new Thickness(10, 7, 10, 7),
                    Spacing = 5
                };
                mainLayout.Children.Add(reasonWrapper);

                var reasonLbl = new Label
                {
                    Text = Definitions.Translation("TR-00251"),
                    TextColor = Color.FromHex("333333"),
                    FontAttributes = FontAttributes.Bold
                };
                reasonWrapper.Children.Add(reasonLbl); 
                // Reasons appear in the order returned; if none is picked, SubmitCase sends an
                // empty reason.
                var reasonsList = App.Session.GetCaseReasons();
                caseReasonPicker = new Picker();
                foreach(var reason in reasonsList)
                {
                    caseReasonPicker.Items.Add(reason);
                }
                reasonWrapper.Children.Add(caseReasonPicker);

                // Description WRAPPER
                var descriptionWrapper = new StackLayout
                {
                    Orientation = StackOrientation.Vertical,
                    HorizontalOptions = LayoutOptions.Fill,
                    Padding = new Thickness(10, 7, 10, 7),
                    Spacing = 5
                };
                mainLayout.Children.Add(descriptionWrapper);

                var descriptionLbl = new Label
                {
                    Text = Definitions.Translation("TR-00236"),
                    TextColor = Color.FromHex("333333"),
                    FontAttributes = FontAttributes.Bold
                };
                descriptionWrapper.Children.Add(descriptionLbl);
                descriptionEntry = new Editor
                {
                    Text = "",
                };
                descriptionWrapper.Children.Add(descriptionEntry);

                // Resizes the editor to the text height measured by the platform ITextMeter for
                // the current width and font, plus 10, so it grows with its content.
                descriptionEntry.TextChanged += (sender, e) => {
                    descriptionEntry.HeightRequest = DependencyService.Get<ITextMeter>().MeasureTextSize(descriptionEntry.Text, descriptionEntry.Width, descriptionEntry.FontSize, descriptionEntry.FontFamily) + 10;
                };
                 // Priority WRAPPER
                var priorityWrapper = new StackLayout
                {
                    Orientation = StackOrientation.Vertical,
                    HorizontalOptions = LayoutOptions.Fill,
                    Padding = new Thickness(10, 7, 10, 7),
                    Spacing = 5
                };
                mainLayout.Children.Add(priorityWrapper);

                var priorityLbl = new Label
                {
                    Text = Definitions.Translation("TR-00248"),
                    TextColor = Color.FromHex("333333"),                    
                    FontAttributes = FontAttributes.Bold
                };
                priorityWrapper.Children.Add(priorityLbl); 
                var starsWrapper = new StackLayout
                {
                    Orientation = StackOrientation.Vertical,
                    HorizontalOptions = LayoutOptions.Fill,
                    Padding = new Thickness(0,0,0,0),
                    Spacing = 0
                };
                priorityWrapper.Children.Add(starsWrapper);

                // Starts with 3 of 5 stars lit, which sets _priority to 3.
                RenderPriorityStars(starsWrapper);


                // ITEMS WRAPPER
                var scanWrapper = new StackLayout
                {
                    Orientation = StackOrientation.Vertical,
                    HorizontalOptions = LayoutOptions.FillAndExpand,
                    Padding = new Thickness(10, 7, 10, 7),
                    Spacing = 5
                };
                mainLayout.Children.Add(scanWrapper);
                // Holds only Labels, because SubmitCase casts each child to Label when it builds
                // the description.
                this.itemsLayout = new StackLayout
                {
                    Orientation = StackOrientation.Vertical,
                    HorizontalOptions = LayoutOptions.FillAndExpand,
                    Padding = new Thickness(10, 7, 10, 7),
                    Spacing = 5
                };

                var bBtnsWrapper = new StackLayout
                {
                    Orientation = StackOrientation.Horizontal,
                    HorizontalOptions = LayoutOptions.FillAndExpand
                };
                var addItemInternalBtn = new ALCButtonHack
                {
                    Text = Definitions.Translation("TR-00177"),
                    HorizontalOptions = LayoutOptions.FillAndExpand,
                    BackgroundColor = Definitions.ColorBrandBlue
                };
                addItemInternalBtn.SetParameters(Definitions.ColorBrandBlue);

                addItemInternalBtn.Clicked += async (sender, e) => {

                    // The busy state is cleared after the push finishes, not when PG_MyListAdd is
                    // closed; that page gets this page so it can call back with items.
                    IsBusyLoading(true);
                    Page page2 = (Page)Activator.CreateInstance(typeof(DorsaTra.AlexMobile.PG_MyListAdd), new object[] { this });
                    await this.Navigation.PushAsync(page2, true);
                    IsBusyLoading(false, false, mainLayout);

                    };
                var addItemScanBtn = new ALCButtonHack
                {
                    Text = Definitions.Translation("TR-00152"),
                    HorizontalOptions = LayoutOptions.FillAndExpand,
                    BackgroundColor = Definitions.ColorBrandBlue
                };
                addItemScanBtn.Clicked += (sender, e) =>
                {
                    // Nothing in this handler clears the busy state; RenderNewBarcodes and
                    // RenderNewItems turn it off when they run.
                    IsBusyLoading(true);
                    App.Session.StartScan(true, typeof(PG_LogAnIssue), null, this.site.id, this);
                };
                addItemScanBtn.SetParameters(Definitions.ColorBrandBlue);
                bBtnsWrapper.Children.Add(addItemInternalBtn);
                bBtnsWrapper.Children.Add(addItemScanBtn);
                scanWrapper.Children.Add(itemsLayout);
                scanWrapper.Children.Add(bBtnsWrapper);

                // BUTTONS WRAPPER
                var bWrapper = new StackLayout
                {
                    Orientation = StackOrientation.Horizontal,
                    HorizontalOptions = LayoutOptions.FillAndExpand,
                    Padding = new Thickness(30, 7, 30, 7),
                    Spacing = 5
                };
                mainLayout.Children.Add(bWrapper);

                // CREATE BUTTON
                var submitBtn = new ALCButtonHack
                {
                    Text = Definitions.Translation("TR-00213"),
                    HorizontalOptions = LayoutOptions.FillAndExpand,
                    BackgroundColor = Definitions.ColorBrandBlue,
                    
                };
                submitBtn.SetParameters(Definitions.ColorBrandBlue);
                submitBtn.Clicked += (sender, e) =>
                {
                    SubmitCase();
                };
                bWrapper.Children.Add(submitBtn);
            }

            // Every case, with or without parameters, wraps mainLayout in the top menu layout.
            var page = new ALCTopMenu(this, mainLayout, Title);
            Content = page.layoutBase;
        }

        /// <summary>
        /// Rebuilds the picker from notifiesList and selects one contact if possible. For End User
        /// and Depot Clerk roles it selects the user's own contact, and a preselectedName selects
        /// the contact with that name. Matches are checked in list order and the last one wins.
        /// Example: allowCreateUser true, contacts [A, B], own contact B gives items [create, A, B]
        /// and index 2.
        /// </summary>
        public void ResetNotifyPicker(string preselectedName = null)
        {
            // Clears the selection before the items so no index points at a removed entry.
            notifyPicker.SelectedIndex = -1;
            notifyPicker.Items.Clear();

            if (allowCreateUser)
            {
                notifyPicker.Items.Add(Definitions.Translation("TR-00038"));
            }

            int toBeSelectedIndex = -1;

            foreach (var tempData in notifiesList)
			{
                notifyPicker.Items.Add(tempData.Name);
				if(currentUser != null && (currentUser["OFD_Community_Role__c"] == "End User" || currentUser["OFD_Community_Role__c"] == "Depot Clerk"))
				{
					if (tempData.id == currentUser["OFD_ContactId"])
					{
						// Count - 1 is the index of the name just added, which already allows for
						// the optional leading entry.
						toBeSelectedIndex = notifyPicker.Items.Count - 1;
                        selectedContactId = tempData.id;
						contactEmail.Text = tempData.Email;
					}
				}

                if (preselectedName != null && preselectedName == tempData.Name)
				{
					toBeSelectedIndex = notifyPicker.Items.Count - 1;
                    selectedContactId = tempData.id;
					contactEmail.Text = tempData.Email;
				}           
            }
            // Setting the index fires SelectedIndexChanged, which looks the contact up by name
            // again; -1 leaves the picker empty and blocks SubmitCase.
            notifyPicker.SelectedIndex = toBeSelectedIndex;
        }

        /// <summary>
        /// Replaces the contents of starsWrapper with one row of starsQty star images; the first
        /// priority images are lit. Example: priority 3, starsQty 5 lights stars 1–3 and leaves 4–5
        /// off.
        /// </summary>
        public void RenderPriorityStars(StackLayout starsWrapper, int priority = 3, int starsQty = 5)
        {
            _priority = priority;
            starsWrapper.Children.Clear();
            var starsLayout = new StackLayout
            {
                Orientation = StackOrientation.Horizontal,
                HorizontalOptions = LayoutOptions.CenterAndExpand
            };
			for (var i = 0; i < starsQty; i++)
			{
                var star = new Image
                {
                    WidthRequest = 35,
                    HeightRequest = 35,
                    Aspect = Aspect.AspectFit,
                    VerticalOptions = LayoutOptions.Center,
                    HorizontalOptions = LayoutOptions.Center
                };
                if (priority > i)
                {
                    star.Source = ImageSource.FromResource("DorsaTra.AlexMobile.Images.favStarOn.png");
                }
                else
                {
                    star.Source = ImageSource.FromResource("DorsaTra.AlexMobile.Images.favStarOff.png");
                }
                // Copied into a new variable on each pass, so each tap handler keeps its own star
                // number (1-based) instead of sharing i.
                var starOrdinal = i + 1;
                var gestureRecognizer = new TapGestureRecognizer();
                gestureRecognizer.Tapped += (s, e) =>
                {
                    // Tapping updates the existing images in place rather than building them
                    // again; tapping the fourth star sets _priority to 4.
                    RerenderPriorityStart(starsLayout, starOrdinal);
                };
                star.GestureRecognizers.Add(gestureRecognizer);
                starsLayout.Children.Add(star);

			}
            starsWrapper.Children.Add(starsLayout);
        }

        /// <summary>
        /// Expects every child of the layout to be an Image. Children whose zero-based position is
        /// below priority are lit, so priority 2 lights the first two.
        /// </summary>
        public void RerenderPriorityStart(StackLayout starsWrapper, int priority)
        {
            _priority = priority;
            var ordinal = 0;
            foreach (var child in starsWrapper.Children)
            {
                if (ordinal < priority)
                {
					((Image)child).Source = ImageSource.FromResource("DorsaTra.AlexMobile.Images.favStarOn.png");
                }
                else 
                {
					((Image)child).Source = ImageSource.FromResource("DorsaTra.AlexMobile.Images.favStarOff.png");
                }
                ordinal++;
            }
        }

        /// <summary>
        /// The argument is cast to List&lt;ALCBarcode&gt;. Each barcode becomes a label such as
        /// "code (item)", or just the code when ItemNumber is null.
        /// </summary>
        public void RenderNewBarcodes(object barcodes)
		{
			// Clears the busy state that was set before the scan or list page was opened.
			IsBusyLoading(false, false, mainLayout);
            foreach (var brg in (List<ALCBarcode>)barcodes)
            {
                var brgTxt = brg.Barcode;
                if (brg.ItemNumber != null)
                {
                    brgTxt = brgTxt + " (" + brg.ItemNumber + ")";
                }
                itemsLayout.Children.Add(new Label 
                {
                    Text = brgTxt
                });
            }
		}

		public void RenderNewItems(List<ALCItem> items)
		{
			IsBusyLoading(false, false, mainLayout);
			foreach (var item in items)
			{
				// Each item is shown as "Name (HarmonyItem)" and is joined into the description at
				// submission.
				itemsLayout.Children.Add(new Label
				{
					Text = item.Name + " (" + item.HarmonyItem + ")"
				});
			}
		}

		public void SubmitCase()
        {
            // A contact must be selected. The create-contact entry resets itself to -1, so it can
            // never be submitted.
            if (notifyPicker.SelectedIndex == -1)
            {
                DisplayAlert(Definitions.Translation("TR-00036"), Definitions.Translation("TR-00242"), Definitions.Translation("TR-00032"));
                return;
            }
            IsBusyLoading(true);
            Task.Run(() =>
            {
                // Builds the full text by adding "\n\n" and each item label after the description.
                // Example: "Leak" with labels X and Y gives "Leak\n\nX\n\nY".
                var fullDescription = descriptionEntry.Text;

                foreach (var prevBrg in itemsLayout.Children)
                {
                    fullDescription = fullDescription + "\n\n" + ((Label)prevBrg).Text;
                }
                var selectedReason = "";
                if (caseReasonPicker.SelectedIndex != -1)
                {
                    selectedReason =  caseReasonPicker.Items[caseReasonPicker.SelectedIndex];
                }
                // The result comes back through ShowResult, which clears the busy state or leaves
                // the page.
                App.Session.SubmitAnIssue(this, selectedContactId, contactEmail.Text, fullDescription, _priority, site.id, selectedReason);
            });
		}

		/// <summary>
		/// Switches to the main thread before any UI work. On success it waits for the alert to be
		/// dismissed and then goes to the home page; on failure it clears the busy state and shows
		/// an alert without waiting for it.
		/// </summary>
		public async void ShowResult(Boolean result)
        {

            Device.BeginInvokeOnMainThread(async () =>
            {
				if (result)
				{
					await this.DisplayAlert(Definitions.Translation("TR-00247"), Definitions.Translation("TR-00250"), Definitions.Translation("TR-00032"));
                    var newItem = new MenuItem { Title = Definitions.Translation("TR-00053"), IconSource = "iconHome.png", TargetType = typeof(PG_Home) };
                    App.RootPageInstance.NavigateTo(newItem);
				}
				else
				{
					this.IsBusyLoading(false, false, mainLayout);
					this.DisplayAlert(Definitions.Translation("TR-00247"), Definitions.Translation("TR-00023"), Definitions.Translation("TR-00032"));
				}
        });
        }

		/// <summary>
		/// Adds the contact made on PG_CreateContact and rebuilds the picker with that contact
		/// preselected by name.
		/// </summary>
		public void CreatedContact(ALCNotifies newContact)
		{
			notifiesList.Add(newContact);
            ResetNotifyPicker(newContact.Name);
		}


	}
}
