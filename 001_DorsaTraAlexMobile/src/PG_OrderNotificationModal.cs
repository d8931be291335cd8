/*
 * Builds a modal page that shows a notification message with two buttons. It is driven by a
 * Dictionary<string, object> passed as parameters, which must carry an "alertMessage" and a
 * "siteId" entry. Cancel just closes the modal; Order stores the site in the session and opens the
 * order page for it before closing. Both buttons reset App.Session.notificationShown, so the flag
 * is false once the modal closes either way.
 */
using Xamarin.Forms;
using System.Collections.Generic;
using System.Net.Http;
using Rg.Plugins.Popup.Extensions;
using Rg.Plugins.Popup.Pages;
using Rg.Plugins.Popup.Services;

namespace DorsaTra.AlexMobile
{
    public class PG_OrderNotificationModal : ContentPage
    {
        public PG_OrderNotificationModal(object parameters)
        {
            // If parameters is not this dictionary type, the cast gives null and the first lookup
            // below throws; a missing "alertMessage" key throws as well.
            Dictionary<string, object> parametersDictionary = parameters as Dictionary<string, object>;

            var content = new StackLayout
            {
                HorizontalOptions = LayoutOptions.CenterAndExpand,
                VerticalOptions = LayoutOptions.CenterAndExpand,
                Padding = 10,

            };

            content.Children.Add(new Label
            {
                Text = parametersDictionary["alertMessage"].ToString(),
                FontSize = 16
            });

            var btnLayout = new StackLayout
            {
                Orientation = StackOrientation.Horizontal,
                HorizontalOptions = LayoutOptions.CenterAndExpand,

            };

            content.Children.Add(btnLayout);

            var btnCancel = new ALCButton
            {
                Text = Definitions.Translation("TR-00049", "default"),
              
            };

            btnCancel.Clicked += (sender, e) =>
            {
                
                // The flag is reset on each exit path, so it stays in step with the modal being
                // closed.
                App.Session.notificationShown = false;
                Navigation.PopModalAsync();
            };

            ALCButton btnOrder = new ALCButton
            {
                Text = Definitions.Translation("TR-00057", "default"),
            };

            btnOrder.Clicked += (sender, e) =>
            {
                // The site is stored in the session before navigation starts. A siteId that is not
                // a string is stored as null by the as cast.
                App.Session.defaultSiteSetFromNotification = parametersDictionary["siteId"] as string;

                // The menu navigation passes the "notificationOrder" and "siteId" values to the
                // order page.
                App.RootPageInstance.NavigateTo(new MenuItem { Title = "Order", IconSource = "iconUpdate.png", TargetType = typeof(PG_Order) }, 
                                                new Dictionary<string, object> 
                                                { 
                                                    {"notificationOrder", "true"},
                                                    {"siteId", parametersDictionary["siteId"] }
                                                },
                                                true,
                                                -1,
                                                false, 
                                                true, 
                                                false);

                // The modal is closed and the flag cleared, as on cancel.
                App.Session.notificationShown = false;
                Navigation.PopModalAsync();
              


            };

            // Cancel is added first, so it comes before Order in the horizontal row.
            btnLayout.Children.Add(btnCancel);
            btnLayout.Children.Add(btnOrder);

            Content = content;



        }
    }
}
