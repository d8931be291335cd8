/*
 * Collects a sign-up request as a form and hands it to App.Session as a Case record. The
 * constructor lays out labelled entries for first name, last name, email, phone, mobile, zip code
 * and account number. A Create button requires first name, last name and email, then builds the
 * record with forcingCaseUpdate set to false. CreateContact turns a response string into an alert:
 * success texts close the page, and an existing contact or case leads to a yes/no prompt.
 * DisplayYesNoAlert resends the same record with forcingCaseUpdate set to true when the user
 * accepts.
 */
using System;
using System.Collections.Generic;
using Xamarin.Forms;



namespace DorsaTra.AlexMobile 
{
	public class PG_SignUp : ContentPage
	{

		/// <summary>
		/// Pops this page from the regular navigation stack, not the modal one; the task is not
		/// awaited.
		/// </summary>
		void PopPage(){
			Navigation.PopAsync();

		}

		/// <summary>
		/// Matches the response text exactly and case-sensitively; any other text does nothing and
		/// leaves the page open. The three success texts show an alert and pop at once, because
		/// DisplayAlert is not awaited, so the page closes while the alert is still up. "Case
		/// Updated" uses its own message key, while a created contact and a created case share one.
		/// </summary>
		public void CreateContact(string response, Dictionary<string, string> createRecord = null){
			switch(response){
                case "Contact Created":
					DisplayAlert(Definitions.Translation("TR-00212"), Definitions.Translation("TR-00215"), Definitions.Translation("TR-00032"));
					PopPage();
					break;
				case "Case Created":
					DisplayAlert(Definitions.Translation("TR-00212"), Definitions.Translation("TR-00215"), Definitions.Translation("TR-00032"));
					PopPage();
					break;
				case "Case Updated":
					DisplayAlert(Definitions.Translation("TR-00212"), Definitions.Translation("TR-00217"), Definitions.Translation("TR-00032"));
					PopPage();
					break;
				// Both duplicate responses ask whether to proceed, passing along the record that
				// triggered them.
				case "Existing Contact":
					DisplayYesNoAlert(createRecord);
					break;
                case "Existing Case":
                    DisplayYesNoAlert(createRecord);
					break;
				// The failure alert keeps the page open so the form can be sent again.
				case "Something went wrong.":
					DisplayAlert(Definitions.Translation("TR-00212"), Definitions.Translation("TR-00023"), Definitions.Translation("TR-00032"));
					break;


			}
		}

		/// <summary>
		/// async void, so callers cannot await it. The accept button of the two-button DisplayAlert
		/// yields true; declining leaves the record untouched and sends nothing.
		/// </summary>
		async void DisplayYesNoAlert(Dictionary<string, string> record){
		    var answer = await DisplayAlert(Definitions.Translation("TR-00212"), Definitions.Translation("TR-00216"), Definitions.Translation("TR-00017"), Definitions.Translation("TR-00018"));
				if(answer){
					// The indexer is used because the record built on Create already holds this
					// key as "false"; Add would throw on the duplicate.
					record["forcingCaseUpdate"] = "true";
					App.Session.CreateSfdcContactRecordOnSignup(this, record);
				}
		}




        public PG_SignUp(object parameters = null)
        {
            Title = Definitions.Translation("TR-00160");

			// The toolbar Call item delegates to the shared RootPage instance.
			this.ToolbarItems.Add(new ToolbarItem() {
                Text = "Call",
                Command = new Command(() => 
                {
                    RootPage.getInstance().CallPhone(false);
                }
            )});

            //ToolbarItems

			this.BackgroundColor = Definitions.ALCPageBackground250;

            //layoutBase
            var layoutBase = new StackLayout
            {
                BackgroundColor = Definitions.Color255,
                Spacing = 0,
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.FillAndExpand,
                Padding = new Thickness(10)
            };


            //Create form

			var firstNameLabel = new Label()
            {
                TextColor = Color.FromHex("333333"),
                Text = Definitions.Translation("TR-00039"),
                VerticalOptions = LayoutOptions.CenterAndExpand,
                HorizontalTextAlignment = TextAlignment.End
            };
			var firstName = new Entry()
			{
				Placeholder = Definitions.Translation("TR-00040"),
				PlaceholderColor = Color.FromHex("999999"),
				VerticalOptions = LayoutOptions.CenterAndExpand
			};
			// Each field is a 5-unit spacer, a right-aligned label and its entry, added in that
			// order.
			layoutBase.Children.Add(new BoxView(){HeightRequest = 5, VerticalOptions = LayoutOptions.CenterAndExpand});
			layoutBase.Children.Add(firstNameLabel);
			layoutBase.Children.Add(firstName);


			var lastNameLabel = new Label()
			{
				TextColor = Color.FromHex("333333"),
				Text = Definitions.Translation("TR-00041"),
				VerticalOptions = LayoutOptions.CenterAndExpand,
				HorizontalTextAlignment = TextAlignment.End
			};
			var lastName = new Entry()
			{
				Placeholder = Definitions.Translation("TR-00042"),
				PlaceholderColor = Color.FromHex("999999"),
				VerticalOptions = LayoutOptions.CenterAndExpand
			};
			layoutBase.Children.Add(new BoxView(){HeightRequest = 5, VerticalOptions = LayoutOptions.CenterAndExpand});
			layoutBase.Children.Add(lastNameLabel);
			layoutBase.Children.Add(lastName);


			var emailLabel = new Label()
			{
				TextColor = Color.FromHex("333333"),
				Text = Definitions.Translation("TR-00047"),
				VerticalOptions = LayoutOptions.CenterAndExpand,
				HorizontalTextAlignment = TextAlignment.End
			};
			var email = new Entry()
			{
				Placeholder = Definitions.Translation("TR-00048"),
				PlaceholderColor = Color.FromHex("999999"),
				Keyboard = Keyboard.Email,
				VerticalOptions = LayoutOptions.CenterAndExpand
			};
			layoutBase.Children.Add(new BoxView(){HeightRequest = 5, VerticalOptions = LayoutOptions.CenterAndExpand});
			layoutBase.Children.Add(emailLabel);
			layoutBase.Children.Add(email);


			var phoneLabel = new Label()
			{
				TextColor = Color.FromHex("333333"),
				Text = Definitions.Translation("TR-00043"),
				VerticalOptions = LayoutOptions.CenterAndExpand,
				HorizontalTextAlignment = TextAlignment.End
			};
			var phone = new Entry()
			{
				Placeholder = Definitions.Translation("TR-00044"),
				PlaceholderColor = Color.FromHex("999999"),
				Keyboard = Keyboard.Telephone,
				VerticalOptions = LayoutOptions.CenterAndExpand
			};
			layoutBase.Children.Add(new BoxView(){HeightRequest = 5, VerticalOptions = LayoutOptions.CenterAndExpand});
			layoutBase.Children.Add(phoneLabel);
			layoutBase.Children.Add(phone);


			var mobileLabel = new Label()
			{
				TextColor = Color.FromHex("333333"),
				Text = Definitions.Translation("TR-00045"),
				VerticalOptions = LayoutOptions.CenterAndExpand,
				HorizontalTextAlignment = TextAlignment.End
			};
			var mobile = new Entry()
			{
				Placeholder = Definitions.Translation("TR-00046"),
				PlaceholderColor = Color.FromHex("999999"),
				Keyboard = Keyboard.Telephone,
				VerticalOptions = LayoutOptions.CenterAndExpand
			};
			layoutBase.Children.Add(new BoxView() { HeightRequest = 5, VerticalOptions = LayoutOptions.CenterAndExpand });
			layoutBase.Children.Add(mobileLabel);
			layoutBase.Children.Add(mobile);


			var zipCodeLabel = new Label()
			{
				TextColor = Color.FromHex("333333"),
				Text = Definitions.Translation("TR-00221"),
				VerticalOptions = LayoutOptions.CenterAndExpand,
				HorizontalTextAlignment = TextAlignment.End
			};
			var zipCode = new Entry()
			{
				Placeholder = Definitions.Translation("TR-00267"),
				PlaceholderColor = Color.FromHex("999999"),
				Keyboard = Keyboard.Default,
				VerticalOptions = LayoutOptions.CenterAndExpand
			};
			layoutBase.Children.Add(new BoxView() { HeightRequest = 5, VerticalOptions = LayoutOptions.CenterAndExpand });
			layoutBase.Children.Add(zipCodeLabel);
			layoutBase.Children.Add(zipCode);


			var accountNumberLabel = new Label()
			{
				TextColor = Color.FromHex("333333"),
				Text = Definitions.Translation("TR-00268"),
				VerticalOptions = LayoutOptions.CenterAndExpand,
				HorizontalTextAlignment = TextAlignment.End
			};
			var accountNumber = new Entry()
			{
				Placeholder = Definitions.Translation("TR-00269"),
				PlaceholderColor = Color.FromHex("999999"),
				Keyboard = Keyboard.Default,
				VerticalOptions = LayoutOptions.CenterAndExpand
			};
			layoutBase.Children.Add(new BoxView() { HeightRequest = 5, VerticalOptions = LayoutOptions.CenterAndExpand });
			layoutBase.Children.Add(accountNumberLabel);
			layoutBase.Children.Add(accountNumber);

            var btnCreate = new ALCButton()
            {
                Text = Definitions.Translation("TR-00213"),
                HorizontalOptions = LayoutOptions.Center,
                HeightRequest = 50,
                WidthRequest = 280,
                TextColor = Color.White,
                BackgroundColor = Definitions.ColorBrandBlue,
				BorderRadius = 15,
				BorderColor = Color.Black,
				BorderWidth = 0
            };
			btnCreate.Clicked += (object sender, EventArgs args) => {
				// Checks run in the order first name, last name, email and stop at the first empty
				// one, so only one missing field is reported per tap. The message is the field's
				// label in single quotes, followed by the TR-00214 text.
				if(String.IsNullOrEmpty(firstName.Text)){
					DisplayAlert(Definitions.Translation("TR-00036"), "'" + Definitions.Translation("TR-00039") + "' " + Definitions.Translation("TR-00214"), Definitions.Translation("TR-00032"));
					return;
				}else if (String.IsNullOrEmpty(lastName.Text)){
					DisplayAlert(Definitions.Translation("TR-00036"), "'" + Definitions.Translation("TR-00041") + "' " + Definitions.Translation("TR-00214"), Definitions.Translation("TR-00032"));
					return;
				}else if (String.IsNullOrEmpty(email.Text)){
					DisplayAlert(Definitions.Translation("TR-00036"), "'" + Definitions.Translation("TR-00047") + "' " + Definitions.Translation("TR-00214"), Definitions.Translation("TR-00032"));
					return;
				}
				
				// Phone, mobile, zip code and account number are optional and go in as-is,
				// possibly null. forcingCaseUpdate starts as "false"; a confirmed duplicate later
				// resends the record with "true".
				Dictionary<string, string> record = new Dictionary<string, string>();
				record.Add("objectAPIName", "Case");
				record.Add("firstName", firstName.Text);
				record.Add("lastName", lastName.Text);
				record.Add("email", email.Text);
				record.Add("phone", phone.Text);
				record.Add("mobilePhone", mobile.Text);
				record.Add("zipCode", zipCode.Text);
				record.Add("forcingCaseUpdate", "false");
				record.Add("accountNumber", accountNumber.Text);
				// The page passes itself with the record; CreateContact is the public member that
				// accepts the response text and that record.
				App.Session.CreateSfdcContactRecordOnSignup(this, record);
			};
			layoutBase.Children.Add(new BoxView() { HeightRequest = 20, VerticalOptions = LayoutOptions.CenterAndExpand });
            layoutBase.Children.Add(btnCreate);

			// Title is passed to the menu here, so it must be set earlier in the constructor. The
			// page then shows the menu's layoutBase rather than the local stack directly.
			ALCTopMenu topMenu = new ALCTopMenu(this, layoutBase, Title, false);


            Content = topMenu.layoutBase; 
		}    
	}
}
