/*
 * Shows a modal list of item names. Tapping a row records it, and Save passes the name with the
 * department and site to auditPage.AddItem and closes the modal; Save does nothing until a row has
 * been chosen. Cancel only closes the modal. CustomCell shows each string by binding a label to
 * the item itself.
 */
using System;
using Xamarin.Forms;

namespace DorsaTra.AlexMobile
{
    public class PG_SelfAuditAdd : ContentPage
    {
        /// <summary>
        /// Static, so all instances share it; the constructor resets it to null so an earlier
        /// page's choice is not carried over.
        /// </summary>
        public static String selectedItem;
        public PG_SelfAuditAdd(PG_SelfAudit auditPage, System.Collections.Generic.List<String> itemsToAdd, string department, string site)
        {
            selectedItem = null;
            var pageWrapper = new StackLayout
            {
            };
            // Adds 20 units of top padding on iOS only.
            if (Device.RuntimePlatform == "iOS")
            {
                pageWrapper.Padding = new Thickness(0, 20, 0, 0);
            }
            var itemsList = new ListView
            {
                ItemTemplate = new DataTemplate(typeof(CustomCell)),
                VerticalOptions = LayoutOptions.StartAndExpand,
                ItemsSource = itemsToAdd
            };
            itemsList.ItemSelected += (sender, e) => {
                selectedItem = (string)e.SelectedItem;
            };
            pageWrapper.Children.Add(itemsList);
            var actionsWrapper = new StackLayout
            {
                Orientation = StackOrientation.Horizontal,
                HorizontalOptions = LayoutOptions.CenterAndExpand,
                VerticalOptions = LayoutOptions.End
            };
            var cancelBtn = new ALCButton { Text = Definitions.Translation("TR-00049") };
            cancelBtn.Clicked += (sender, e) => {
                // Closes the modal without calling auditPage.
                Navigation.PopModalAsync();
            };
            actionsWrapper.Children.Add(cancelBtn);

            var saveBtn = new ALCButton { Text = Definitions.Translation("TR-00032") };
            saveBtn.Clicked += (sender, e) => {
                if (selectedItem != null)
                {
                    auditPage.AddItem(selectedItem, department, site);
                    Navigation.PopModalAsync();
                }
            };
            actionsWrapper.Children.Add(saveBtn);
            pageWrapper.Children.Add(actionsWrapper);
            Content = pageWrapper;
        }

    }

    public class CustomCell : ViewCell
    {
        public CustomCell()
        {
            var wrapper = new StackLayout
            {
                Padding = new Thickness(20, 10, 10, 10)
            };
            var nameLabel = new Label { TextColor = Color.Black };
            // The "." path binds to the whole binding context, which is the string itself.
            nameLabel.SetBinding(Label.TextProperty, ".");
            wrapper.Children.Add(nameLabel);
            View = wrapper;
        }
    }
}
