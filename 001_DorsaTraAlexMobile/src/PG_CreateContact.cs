/*
 * Shows a modal form for a new contact (first and last name, email, language, phone, mobile),
 * checks it, and passes the values to App.Session.CreateSfdcContactRecord as a "Contact" record on
 * a background task. The constructor reads the calling page and an optional site id from a
 * parameters dictionary, builds the form as a TableView, and swaps in a spinner while the request
 * runs. CreateContact is the public entry point for reporting the result. On success it hands the
 * new id and full name to whichever known parent page type matches and closes the modal. On
 * failure it restores the form with the error row visible.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using Xamarin.Forms;

namespace DorsaTra.AlexMobile
{
	public class PG_CreateContact : ContentPage
	{
		/// <summary>
		/// tb is kept so the form can be put back after the spinner replaces Content. errorView is
		/// the table row holding the red failure message and stays hidden until a failed result is
		/// reported.
		/// </summary>
		TableView tb; ViewCell errorView;

		/// <summary>
		/// The pop task is not awaited, so callers continue at once.
		/// </summary>
		void PopPage()
		{
            Navigation.PopModalAsync();
        }

		/// <summary>
		/// parentPage is compared by exact runtime type to route results and cancel resets.
		/// parentSiteId, when non-empty, is sent as Site__c to link the new contact.
		/// </summary>
		object parentPage; string parentSiteId;

        /// <summary>
        /// These are fields rather than locals because CreateContact reads them to build the name
        /// passed back to the parent.
        /// </summary>
        EntryCell fname, lname, email;

        /// <summary>
        /// Holds the picker's display value ("EN", "FR" or "TR"), not the lowercase key. It is sent
        /// as Language_Preferences__c.
        /// </summary>
        string selectedLanguage;

        /// <summary>
        /// state true means the record was created and sfdcId is its id. The body is marshalled to
        /// the main thread because it changes UI and may be reached from the background task
        /// started by send.
        /// </summary>
        public void CreateContact(bool state, string sfdcId = null)
        {
            Device.BeginInvokeOnMainThread(() => {
                if (state)
                {
                    // Exact type equality means a subclass of one of these pages would match no
                    // branch. The name is first plus space plus last, so an empty first name with
                    // "Doe" yields " Doe".
                    if(parentPage.GetType() == typeof(PG_Update))
                    {
                        (parentPage as PG_Update).CreatedContact(new ALCNotifies { id = sfdcId, Name = fname.Text + " " + lname.Text });
                    }
                    if (parentPage.GetType() == typeof(PG_OrderSummary))
                    {
                        (parentPage as PG_OrderSummary).CreatedContact(new ALCNotifies { id = sfdcId, Name = fname.Text + " " + lname.Text });
                    }
                    if (parentPage.GetType() == typeof(PG_Move))
                    {
                        (parentPage as PG_Move).CreatedContact(new ALCNotifies { id = sfdcId, Name = fname.Text + " " + lname.Text });
                    }
                    // Only the issue page also receives the email.
                    if (parentPage.GetType() == typeof(PG_LogAnIssue))
                    {
                        (parentPage as PG_LogAnIssue).CreatedContact(new ALCNotifies { id = sfdcId, Name = fname.Text + " " + lname.Text,Email=email.Text });
                    }
                    if (parentPage.GetType() == typeof(PG_SelfAudit))
                    {
                        (parentPage as PG_SelfAudit).CreatedContact(new ALCNotifies { id = sfdcId, Name = fname.Text + " " + lname.Text });
                    }
                    // The page closes only on success; on failure it stays open for another
                    // attempt.
                    PopPage();
                }
                else
                {
                    // Replaces the spinner set by send with the original form and shows the error
                    // row.
                    Content = tb;
                    errorView.View.IsVisible = true;
                }
            });
        }

		/// <summary>
		/// parameters is read as a Dictionary&lt;string, object&gt; whose "page" and "siteId" keys
		/// are each optional.
		/// </summary>
		public PG_CreateContact(object parameters = null)
		{

			{
				// Both the new-contact and confirmation events are tracked as soon as the page is
				// built, before any button is pressed.
				GASConnect.Track_App_Event("Navigation", "Click", "Commande_Nouveau_Contact", 59);
				GASConnect.Track_App_Event("Navigation", "Click", "Commande_Nouveau_Contact_Confirmation", 60);

				var stackLayout = new StackLayout { BackgroundColor = Definitions.Color245, Spacing = 0, HorizontalOptions = LayoutOptions.FillAndExpand, VerticalOptions = LayoutOptions.FillAndExpand, };
				BackgroundColor = Definitions.ALCPageBackground250;

                var paraamters = parameters as Dictionary<string, object>;
                if (paraamters.ContainsKey("page"))
                {
                    parentPage = paraamters["page"];
                }
                if (paraamters.ContainsKey("siteId"))
                {                    
                    // Read with as string, so a non-string value becomes null and Site__c is then
                    // omitted.
                    parentSiteId = paraamters["siteId"] as string;
                }

				fname = new EntryCell { Label = Definitions.Translation("TR-00039"), Placeholder = Definitions.Translation("TR-00040"), Keyboard = Keyboard.Default };
				lname = new EntryCell { Label = Definitions.Translation("TR-00041"), Placeholder = Definitions.Translation("TR-00042"), Keyboard = Keyboard.Default };
				// phone and mobile stay local; the send handler captures them.
				var phone = new EntryCell { Label = Definitions.Translation("TR-00043"), Placeholder = Definitions.Translation("TR-00044"), Keyboard = Keyboard.Telephone };
				var mobile = new EntryCell { Label = Definitions.Translation("TR-00045"), Placeholder = Definitions.Translation("TR-00046"), Keyboard = Keyboard.Telephone };
				email = new EntryCell { Label = Definitions.Translation("TR-00047"), Placeholder = Definitions.Translation("TR-00048"), Keyboard = Keyboard.Email };

                var cancel = new ALCButton();
                // Clears the parent's notify picker selection before closing. PG_SelfAudit has no
                // branch here, so it gets no reset.
                cancel.Clicked += (sender, e) =>
                {
                    GASConnect.Track_App_Event("Navigation", "Click", "Commande_Nouveau_Contact_Annuler", 61);


                    if (parentPage.GetType() == typeof(PG_Update))
                    {
                        (parentPage as PG_Update).ResetNotifyPicker(null);
                    }
                    if (parentPage.GetType() == typeof(PG_OrderSummary))
                    {
                        (parentPage as PG_OrderSummary).ResetNotifyPicker(null);
                    }
                    if (parentPage.GetType() == typeof(PG_Move))
                    {
                        (parentPage as PG_Move).ResetNotifyPicker(null);
                    }
                    if (parentPage.GetType() == typeof(PG_LogAnIssue))
                    {
                        (parentPage as PG_LogAnIssue).ResetNotifyPicker(null);
                    }

                    PopPage();
                };

                cancel.Text = Definitions.Translation("TR-00049");
                var buttonContainer_1 = new ALCContainer();
                var send = new ALCButton();
                // Validation order matters: a contact with no email, mobile or phone is rejected
                // first, then a missing last name. First name is optional, and each rejection
                // leaves the form in place.
                send.Clicked += (sender, e) =>
                {
                    if (string.IsNullOrEmpty(email.Text) && string.IsNullOrEmpty(mobile.Text) && string.IsNullOrEmpty(phone.Text))
                    {
                        DisplayAlert(Definitions.Translation("TR-00036"), Definitions.Translation("TR-00245"), "OK");
                        return;
                    }
                    if (string.IsNullOrEmpty(lname.Text))
                    {
                        DisplayAlert(Definitions.Translation("TR-00036"), Definitions.Translation("TR-00272"), "OK");
                        return;
                    }

                    var activityIndicator = new ActivityIndicator { HorizontalOptions = LayoutOptions.CenterAndExpand, VerticalOptions = LayoutOptions.CenterAndExpand, Color = Color.Black, WidthRequest = 35, HeightRequest = 35, IsRunning = true };

                    var loadingStackLayout = new StackLayout { HorizontalOptions = LayoutOptions.CenterAndExpand, VerticalOptions = LayoutOptions.CenterAndExpand };
                    loadingStackLayout.Children.Add(activityIndicator);
                    // The spinner stays until CreateContact restores tb or closes the page.
                    Content = loadingStackLayout;

                    // Runs the request off the UI thread. Hiding errorView here clears a message
                    // left by an earlier failed attempt.
                    Task.Run(() => {

                        GASConnect.Track_App_Event("Navigation", "Click", "Commande_Nouveau_Contact_Créer", 62);

                        errorView.View.IsVisible = false;

                        // Empty entries go in as their current Text values; only Site__c is
                        // conditional. Show_on_Mobile__c is always the string "true".
                        Dictionary<string, string> fields = new Dictionary<string, string>();
                        fields.Add("objectAPIName", "Contact");
                        fields.Add("FirstName", fname.Text);
                        fields.Add("LastName", lname.Text);
                        fields.Add("Phone", phone.Text);
                        fields.Add("Language_Preferences__c", selectedLanguage);
                        fields.Add("MobilePhone", mobile.Text);
                        fields.Add("Email", email.Text);
                        if (!string.IsNullOrEmpty(parentSiteId))
                        {
                            fields.Add("Site__c", parentSiteId);
                        }
                        fields.Add("Show_on_Mobile__c", "true");

                        App.Session.CreateSfdcContactRecord(this, fields);
                    });

                };

                send.Text = Definitions.Translation("TR-00050");


                // Wraps the stackLayout created at the top. Its contents are added later, after
                // the table is built.
                errorView = new ViewCell { View = stackLayout };

                // Keys are matched against the app's current language; values are what the picker
                // shows and what gets stored.
                var languages = new Dictionary<string, string> { {"en","EN" },{"fr","FR" },{"tr","TR" } };
                var picker_language = new Picker { Title = "Language", VerticalOptions = LayoutOptions.CenterAndExpand, HorizontalOptions = LayoutOptions.StartAndExpand, WidthRequest = 125 };

                // Defaults to "en" unless the app language is Fr or Tr.
                var language = Definitions.GetLanguageToUse();
                string lang_str = "en";
                if (language == ALCLanguage.Fr) { lang_str = "fr"; }
                if (language == ALCLanguage.Tr) { lang_str = "tr"; }

                foreach (var item in languages)
                {
                    picker_language.Items.Add(item.Value);
                    // Items.Count - 1 is the index of the item just added. For "fr", the second
                    // entry, this gives 1.
                    if (lang_str == item.Key) { picker_language.SelectedIndex = picker_language.Items.Count - 1; }
                }

                // Set directly because the initial SelectedIndex assignment happens before the
                // change handler is attached. For example, a French app starts with "FR".
                selectedLanguage = languages[lang_str];

                picker_language.SelectedIndexChanged += (sender, args) =>
                {
                    // Index -1 means no selection; the previous value is kept.
                    if (picker_language.SelectedIndex != -1)
                    {
                        selectedLanguage = picker_language.Items[picker_language.SelectedIndex];
                    }
                };

                var lanugageRowStack = new StackLayout { BackgroundColor = Definitions.Color245, Spacing = 0, HorizontalOptions = LayoutOptions.FillAndExpand, VerticalOptions = LayoutOptions.FillAndExpand, Orientation = StackOrientation.Horizontal,
                    Padding = new Thickness(15,0,0,0)
                };
                var label_language = new Label { TextColor = Color.FromHex("333333"), Text = Definitions.Translation("TR-00203"), VerticalOptions = LayoutOptions.CenterAndExpand, HorizontalOptions = LayoutOptions.End, FontSize = 14 };
                lanugageRowStack.Children.Add(label_language);
                lanugageRowStack.Children.Add(picker_language);
                var pickerRow = new ViewCell { View = lanugageRowStack };

				// Row order is the cancel/send buttons, the error row, the names, email, the
				// language row, then phone and mobile.
				tb = new TableView
				{
					Intent = TableIntent.Form,
					Root = new TableRoot(Definitions.Translation("TR-00051"))
						   {
                                new TableSection
                                {
                                     new ViewCell
                                        {
                                            View = new StackLayout
                                            {
                                                Orientation = StackOrientation.Horizontal,
                                                Children = 
                                                {
                                                   cancel,
                                                    new StackLayout
                                                    {
                                                       HorizontalOptions =  LayoutOptions.CenterAndExpand,
                                                    },
                                                    send
                                                }
                                            }
                                        },
                                    errorView,
                                    fname,lname,email,pickerRow,phone,mobile
                                },
						   }
				};

                // Builds the error row: a horizontal strip holding a 1-unit divider and the red
                // label, framed by two black separator lines on the container canvas.
                stackLayout.Children.Add(buttonContainer_1.CanvasOptions);
                var buttonContainer_2 = new StackLayout {Orientation = StackOrientation.Horizontal, HorizontalOptions = LayoutOptions.Fill, BackgroundColor = Definitions.Color245, HeightRequest = 40 };
                buttonContainer_2.Children.Add(new BoxView { WidthRequest = 1, BackgroundColor = Definitions.Color230, HeightRequest = 40 });

                var error_label = new Label { TextColor = Color.Red, Text = Definitions.Translation("TR-00052"), FontSize = 14, LineBreakMode = LineBreakMode.WordWrap };

                // Hidden until CreateContact reports a failure.
                errorView.View.IsVisible = false;
                buttonContainer_2.Children.Add(error_label);

                Definitions.AddHorizontalSeparatorLine(buttonContainer_1.Canvas, Color.Black, 1);
                buttonContainer_1.Canvas.Children.Add(buttonContainer_2);
                Definitions.AddHorizontalSeparatorLine(buttonContainer_1.Canvas, Color.Black, 1);
			}
            // The form is shown only after every row, including the error row, has been built.
            Content = tb;
		}

	}
}
