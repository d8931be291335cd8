/*
 * Shows a form for naming a new department and choosing its site, then asks App.Session to create
 * a Department__c record. The constructor reads the calling page, an optional site id and an
 * optional extra site from a parameter dictionary. It fills a picker from the sites the session
 * reports as accessible and wires Cancel and Save buttons. Save validates the input and passes
 * this page along with the record. CreateDepartment takes a success flag and id; on success it
 * hands a new ALCDepartment to a PG_Update or PG_Move caller and closes, otherwise it shows the
 * error row.
 */
using System;
using System.Collections.Generic;
using Xamarin.Forms;

namespace DorsaTra.AlexMobile
{
    public class PG_CreateDepartment : ContentPage
    {
        /// <summary>
        /// Table row wrapping layoutBase; toggling its view's IsVisible is how the page shows or
        /// hides its error feedback.
        /// </summary>
        ViewCell errorView;
        /// <summary>
        /// Calling page from the "page" parameter; only PG_Update and PG_Move instances receive
        /// callbacks, and they are matched by exact type.
        /// </summary>
        object parentPage;
        /// <summary>
        /// Id of the chosen site, seeded from the "siteId" parameter and replaced whenever the
        /// picker changes; Save refuses to proceed while it is null or empty.
        /// </summary>
        string parentSiteId;
        EntryCell newDepartmentName;
        List<ALCSite> sitesList;


        /// <summary>
        /// Closes the page by popping the modal stack; the returned task is not awaited, so callers
        /// continue immediately.
        /// </summary>
        void PopPage(){
            Navigation.PopModalAsync();
        }

        /// <summary>
        /// On success, builds an active ALCDepartment from sfdcId and the typed name, passes it to
        /// the calling page through CreatedDepartment, then closes. On failure the page stays open
        /// with the error row shown, so the user can correct the input and try again. The type
        /// tests use GetType() equality, so a subclass of PG_Update or PG_Move gets no callback,
        /// though the page still closes.
        /// </summary>
        public void CreateDepartment(bool state, string sfdcId = null){
            if (state){
                if(parentPage.GetType() == typeof(PG_Update)){
                    (parentPage as PG_Update).CreatedDepartment(new ALCDepartment() { id = sfdcId, Name = newDepartmentName.Text, Active = true });
                }
                if (parentPage.GetType() == typeof(PG_Move))
                {
                    (parentPage as PG_Move).CreatedDepartment(new ALCDepartment() { id = sfdcId, Name = newDepartmentName.Text, Active = true });
                }
                PopPage();
            }else{
				errorView.View.IsVisible = true;
            }
        }




        public PG_CreateDepartment(object parameters = null)
        {
               var layoutBase = new StackLayout
            {
                BackgroundColor = Definitions.Color245,
                Spacing = 0,
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.FillAndExpand
            };

            this.BackgroundColor = Definitions.ALCPageBackground250;


           
            // Expects parameters to be a Dictionary<string, object> whose keys "page", "siteId"
            // and "siteObj" are each optional.
            Dictionary<string, object> ParameterDictionary = parameters as Dictionary<string, object>;
            if (ParameterDictionary.ContainsKey("page")){
                parentPage = ParameterDictionary["page"];
            }

            if (ParameterDictionary.ContainsKey("siteId"))
            {
                parentSiteId = ParameterDictionary["siteId"] as string;
            }

            var sitePicker = new Picker
            {
                Title = Definitions.Translation("TR-00008"),
                VerticalOptions = LayoutOptions.CenterAndExpand
            };

            //Retrieve all sites accessible by the user
            sitesList = App.Session.RetrieveAccessibleSites();

            // An extra site passed as "siteObj" is appended after the accessible sites, so it
            // becomes the last picker entry.
            if(ParameterDictionary.ContainsKey("siteObj")){
                sitesList.Add(ParameterDictionary["siteObj"] as ALCSite);
            }
          

            // Items are added in list order, so picker index i matches sitesList[i]. A site whose
            // id equals parentSiteId is selected right after it is added: for the third site,
            // Count is 3 and SelectedIndex becomes 2. If several sites match, the last one stays
            // selected.
            foreach(var site in sitesList){
                sitePicker.Items.Add(site.Name);
                if (parentSiteId == site.id)
                {
                    sitePicker.SelectedIndex = sitePicker.Items.Count - 1;
                }
            }

 

            // Subscribed after the initial selection, so preselecting above does not run this
            // handler. The site is looked up by name rather than index; with duplicate names, the
            // last matching site in the list wins because the loop does not stop at the first hit.
            sitePicker.SelectedIndexChanged += (sender, args) =>
            {
                if (sitePicker.SelectedIndex != -1)
                {
                    string siteName = sitePicker.Items[sitePicker.SelectedIndex];
                    foreach (ALCSite site in sitesList)
                    {
                        if (site.Name == siteName)
                        {
                            this.parentSiteId = site.id;
                        }
                    }
                }

            };


            newDepartmentName = new EntryCell
            {
                Label = Definitions.Translation("TR-00011"),
                Placeholder = Definitions.Translation("TR-00188"),
                Keyboard = Keyboard.Default
           
            };

            ALCButton btnCancel = new ALCButton();
            // Cancel tells a PG_Update or PG_Move caller to reset its move picker with null, then
            // closes without creating a record.
            btnCancel.Clicked += (object sender, EventArgs e) =>
            {
                if (parentPage.GetType() == typeof(PG_Update))
                {
                    (parentPage as PG_Update).ResetMovePicker(null);
                }

                if (parentPage.GetType() == typeof(PG_Move))
                {
                    (parentPage as PG_Move).ResetMovePicker(null);
                }
                PopPage();
            };
            btnCancel.Text = "  " + Definitions.Translation("TR-00049");


            ALCContainer loginPage = new ALCContainer();
                              
             ALCButton btnSignIn = new ALCButton();
            btnSignIn.Clicked += (object sender, EventArgs e) =>
            {

				// Any earlier error is hidden first, so the row reflects only this attempt.
				errorView.View.IsVisible = false;

                // Name and site are both required; if either is missing, the error row is shown
                // and nothing is sent.
                if (String.IsNullOrEmpty(newDepartmentName.Text))
                {
                    errorView.View.IsVisible = true;
                    return;
                }

                if (String.IsNullOrEmpty(parentSiteId)){
                    errorView.View.IsVisible = true;
                    return;
                }
                
                // objectAPIName selects the object type to create; Name carries the typed text and
                // Site__c the chosen site id.
                Dictionary<string, string> record = new Dictionary<string, string>();
                record.Add("objectAPIName", "Department__c");
                record.Add("Name", newDepartmentName.Text);
                if(!String.IsNullOrEmpty(parentSiteId)){
                    record.Add("Site__c", parentSiteId);   
                }


                // The page passes itself with the record; CreateDepartment is the public member
                // that accepts a success flag and the new id.
                App.Session.CreateSfdcDepartmentRecord(this, record);
            };
            btnSignIn.Text = Definitions.Translation("TR-00050");



                                             
            errorView = new ViewCell{
                View = layoutBase
            };

             // Rows appear in this order: Cancel and Save with a spacer between them, the error
             // row, the name entry, then the site picker.
             var tableNewPass = new TableView{
                 Intent = TableIntent.Form,
                 Root = new TableRoot(Definitions.Translation("TR-00051"))
                 {
                     new TableSection {
                         new ViewCell {
                             View = new StackLayout { 
                                 Orientation = StackOrientation.Horizontal,
                                 Children={ 
                                     btnCancel,
                                     new StackLayout { 
                                         HorizontalOptions=LayoutOptions.CenterAndExpand
                                     },
                                     btnSignIn 
                                 }
                             }
                         },
						 errorView,
						 newDepartmentName,
                         new ViewCell{
                             View = new StackLayout { 
                                 Orientation = StackOrientation.Horizontal,
                                 Children={ 
                                     sitePicker 
                                 }
                             }
                         }
                     }
                 }
             };
      

                //Layout Base
        layoutBase.Children.Add(loginPage.CanvasOptions);   
       

       
            //StackLayout change
            var StackLayoutFreepik = new StackLayout { 
                Orientation = StackOrientation.Horizontal,
                HorizontalOptions = LayoutOptions.Fill,
                BackgroundColor = Definitions.Color245,
                HeightRequest=40
            };
        
            StackLayoutFreepik.Children.Add(new BoxView() { WidthRequest = 1, BackgroundColor = Definitions.Color230, HeightRequest = 40});
     
          

            // The error row starts hidden and is shown only by a failed Save check or an
            // unsuccessful CreateDepartment.
            errorView.View.IsVisible = false;
			var errorLabel = new Label
			{
				TextColor = Color.Red,
				Text = Definitions.Translation("TR-00052"),
				FontSize = 14,
                LineBreakMode = LineBreakMode.WordWrap
			};
			// The red error label sits in the horizontal strip that is placed between two
			// separator lines on loginPage's Canvas.
			StackLayoutFreepik.Children.Add(errorLabel);

            Definitions.AddHorizontalSeparatorLine(loginPage.Canvas, Color.Black);
            loginPage.Canvas.Children.Add(StackLayoutFreepik);
            Definitions.AddHorizontalSeparatorLine(loginPage.Canvas, Color.Black);


            //Content   
            Content = tableNewPass;




                
        }    
    }

    

}
