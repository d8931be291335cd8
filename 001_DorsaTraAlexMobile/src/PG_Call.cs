/*
 * Builds a contact page whose buttons ask the user to confirm a call and then dial a number
 * through a tel: URI. The whole layout is built once in the constructor from the session's user
 * type and the current user's settings dictionary. End users and depot clerks get an identity card
 * plus account executive, customer service and emergency buttons, while any other user type gets
 * fixed customer service and emergency buttons. Each call button logs a navigation event, shows a
 * confirmation alert and dials only when the accept choice is picked. A last button, added for
 * every user type, calls RootPage without dialing.
 */
using System;
using System.Collections.Generic;
using Xamarin.Forms;

using ZXing;
using ZXing.Common;
using ZXing.Net.Mobile.Forms;

namespace DorsaTra.AlexMobile
{
    /// <summary>
    /// The class has no fields; each tap handler captures its number and name from constructor
    /// locals, so it dials the value that was current when the page was built, even if the session
    /// changes later.
    /// </summary>
    public class PG_Call : ContentPage
    {
        public PG_Call ()
        {
            StackLayout body = new StackLayout { HorizontalOptions = LayoutOptions.Center, VerticalOptions = LayoutOptions.Center , Spacing = 20};
            // URI scheme prefix shared by every dial action; the cleaned number is appended to it
            // to form the Uri passed to Device.OpenUri.
            string phoneProtocol = "tel:";
            // Only End_User and DepotClerk_User get the personalised card and account executive
            // button; all other user types take the else branch.
            if (App.Session.GetUserType() == ALCUserType.End_User || App.Session.GetUserType() == ALCUserType.DepotClerk_User)
            {

                // Empty defaults matter: the account executive and customer service buttons are
                // built only when their number is non-empty, so a missing setting hides that
                // button.
                string accountExecutiveNumber = "";
                string accountExecutiveName = "";
                string customerServiceNumber = "";

                Dictionary<string, string> userSettings = App.Session.RetrieveCurrentUserDictionary();

                // The customer service number is set only when OFD_ContactState exists. For
                // example, state "Quebec" with country "Canada" gives the first number, state
                // "Texas" with no country gives the second, and no state key leaves it empty so no
                // button appears.
                if (userSettings.ContainsKey("OFD_ContactState"))
                {
                    string contactState = userSettings["OFD_ContactState"];
                    // A missing OFD_Country becomes an empty string, so the state test alone
                    // decides.
                    string contactCountry = userSettings.ContainsKey("OFD_Country") ? userSettings["OFD_Country"] : "";

                    if (contactState == "Manitoba" || contactState == "Ontario" || contactCountry == "Canada") {
                        customerServiceNumber = "18005550199";
                    }else {
                        customerServiceNumber = "5550142";
                    }
                }

                // Account owner phone and name are read separately, so either can be present
                // without the other; a name without a phone shows no button.
                if (userSettings.ContainsKey("OFD_ContactAccountOwnerPhone"))
                {
                    accountExecutiveNumber = userSettings["OFD_ContactAccountOwnerPhone"];
                }

                if (userSettings.ContainsKey("OFD_ContactAccountOwnerName"))
                {
                    accountExecutiveName = userSettings["OFD_ContactAccountOwnerName"];
                }

                // Site owner details replace the account owner values only when both site keys
                // exist. With the site owner phone but no site owner name, the account owner phone
                // and name are kept.
                if (userSettings.ContainsKey("OFD_ContactSiteOwnerPhone") && userSettings.ContainsKey("OFD_ContactSiteOwnerName"))
                {
                    accountExecutiveNumber = userSettings["OFD_ContactSiteOwnerPhone"];
                    accountExecutiveName = userSettings["OFD_ContactSiteOwnerName"];
                }

                // upperCard stacks a top line, the horizontal row and a bottom line; the row holds
                // a left line, the text container and a right line, which draws a one-unit black
                // frame around the card.
                StackLayout upperCard = new StackLayout { Orientation = StackOrientation.Vertical, Padding = new Thickness(10), Spacing = 0 };
                StackLayout upperCardHorizonal = new StackLayout { Orientation = StackOrientation.Horizontal };
                StackLayout upperCardContainer = new StackLayout { HorizontalOptions = LayoutOptions.CenterAndExpand, Orientation = StackOrientation.Vertical };
                StackLayout upperCardNameContainer = new StackLayout { HorizontalOptions = LayoutOptions.CenterAndExpand, Orientation = StackOrientation.Horizontal };

                // First and last name labels sit side by side and are each optional; if neither
                // key exists an empty row is still added to the card.
                if (userSettings.ContainsKey("OFD_UserFirstName"))
                {
                    Label name1 = new Label { Text = userSettings["OFD_UserFirstName"] };
                    upperCardNameContainer.Children.Add(name1);
                }


                if (userSettings.ContainsKey("OFD_UserLastName"))
                {
                    Label name2 = new Label { Text = userSettings["OFD_UserLastName"] };
                    upperCardNameContainer.Children.Add(name2);
                }

                upperCardContainer.Children.Add(upperCardNameContainer);

                // The label prefixes the stored account number with fixed text; the card gets no
                // account line when the key is absent.
                if (userSettings.ContainsKey("OFD_Oracle_Account_Number__c"))
                {
                    Label number = new Label { Text = "Account#: " + userSettings["OFD_Oracle_Account_Number__c"], HorizontalOptions = LayoutOptions.CenterAndExpand };
                    upperCardContainer.Children.Add(number);
                }


                // The site name is shown only when the Default_Site setting is not "Site_" and
                // equals the contact's OFD_ContactSiteId, so a contact whose site differs from the
                // default shows no site line.
                if (DependencyService.Get<IApp>().GetSettings("Default_Site") != "Site_" && userSettings.ContainsKey("OFD_ContactSiteId") && userSettings.ContainsKey("OFD_ContactSiteName") && userSettings["OFD_ContactSiteId"] == DependencyService.Get<IApp>().GetSettings("Default_Site"))
                {
                    Label Sitename = new Label { Text = userSettings["OFD_ContactSiteName"] };
                    upperCardContainer.Children.Add(Sitename);
                }


                // The barcode is limited to End_User; depot clerks see the card without it. It is
                // skipped too while Default_Site equals "Site_".
                if (App.Session.GetUserType() == ALCUserType.End_User && DependencyService.Get<IApp>().GetSettings("Default_Site") != "Site_")
                {
                    // The fixed 120-unit height request keeps the barcode image from collapsing
                    // inside the vertically stacked card.
                    StackLayout qrContainer = new StackLayout { HorizontalOptions = LayoutOptions.FillAndExpand, VerticalOptions = LayoutOptions.FillAndExpand, HeightRequest=120 };
                    upperCardContainer.Children.Add(qrContainer);

                    ZXingBarcodeImageView qr = new ZXingBarcodeImageView { HorizontalOptions = LayoutOptions.FillAndExpand, VerticalOptions = LayoutOptions.FillAndExpand };
                    // Encoded as CODE_128 with 300 by 100 options and a margin of 10; the value is
                    // the Default_Site setting, read again here instead of reused from the check
                    // above.
                    qr.BarcodeFormat = ZXing.BarcodeFormat.CODE_128;
                    qr.BarcodeOptions.Width = 300;
                    qr.BarcodeOptions.Height = 100;
                    qr.BarcodeOptions.Margin = 10;
                    qr.BarcodeValue = DependencyService.Get<IApp>().GetSettings("Default_Site");

                    qrContainer.Children.Add(qr);
                }

                upperCardHorizonal.Children.Add(new BoxView { WidthRequest = 1, VerticalOptions = LayoutOptions.FillAndExpand, BackgroundColor = Color.Black });
                upperCardHorizonal.Children.Add(upperCardContainer);
                upperCardHorizonal.Children.Add(new BoxView { WidthRequest = 1, VerticalOptions = LayoutOptions.FillAndExpand, BackgroundColor = Color.Black });

                upperCard.Children.Add(new BoxView { HeightRequest = 1, HorizontalOptions = LayoutOptions.FillAndExpand, BackgroundColor = Color.Black });
                upperCard.Children.Add(upperCardHorizonal);
                upperCard.Children.Add(new BoxView { HeightRequest = 1, HorizontalOptions = LayoutOptions.FillAndExpand, BackgroundColor = Color.Black });

                body.Children.Add(upperCard);

                if (!String.IsNullOrEmpty(accountExecutiveNumber))
                {
                    // Unlike the other buttons, this container gets false as its last argument and
                    // sets its own vertical padding of 10.
                    ALCContainer button = new ALCContainer(body, Color.Black, 3, 300, false);
                    button.CanvasOptions.Padding = new Thickness(0, 10, 0, 10);
                    button.CanvasOptions.BackgroundColor =  Definitions.ColorBrandBlue;

                    // Translation TR-00176 is given the executive name as its one parameter, so
                    // the label can include who will be called.
                    Label l = new Label { TextColor = Color.FromHex("ffffff"), Text = Definitions.Translation("TR-00176", null, new List<string> { accountExecutiveName }), FontAttributes = FontAttributes.Bold, HorizontalOptions = LayoutOptions.CenterAndExpand, VerticalOptions = LayoutOptions.CenterAndExpand };
                    Definitions.AddHorizontalSeparatorLine(button.Canvas, Color.Black, 1);
                    button.Canvas.Children.Add(l);
                    Definitions.AddHorizontalSeparatorLine(button.Canvas, Color.Black, 1);

                    TapGestureRecognizer userMenuAction1 = new TapGestureRecognizer();
                    // Async so the handler can await the confirmation alert before dialing.
                    userMenuAction1.Tapped += async (s, e) =>
                    {
                        GASConnect.Track_App_Event("Navigation", "Click", "Chargé_de_compte", 9);
                        // DisplayAlert returns true only when the accept choice (TR-00017) is
                        // picked; cancelling (TR-00018) ends the handler without dialing, while
                        // the event is logged either way.
                        if (await DisplayAlert(Definitions.Translation("TR-00164"), Definitions.Translation("TR-00169", null, new List<string> { accountExecutiveName }), Definitions.Translation("TR-00017"), Definitions.Translation("TR-00018")))
                        {
                            // CleanPhone runs on the raw stored number before it is appended to
                            // the tel: prefix to form the Uri.
                            Device.OpenUri(new Uri(phoneProtocol + Definitions.CleanPhone(accountExecutiveNumber)));
                        }
                    };
                    button.Canvas.GestureRecognizers.Add(userMenuAction1);

                }

                // Built only when the state-based branch above set a number.
                if (!String.IsNullOrEmpty(customerServiceNumber))
                {
                    ALCContainer button1 = new ALCContainer(body, Color.Black, 3, 300, true);
                    button1.CanvasOptions.BackgroundColor =  Definitions.ColorBrandBlue;

                    Label l1 = new Label { TextColor = Color.FromHex("ffffff"), Text = Definitions.Translation("TR-00175"), FontAttributes = FontAttributes.Bold, HorizontalOptions = LayoutOptions.CenterAndExpand, VerticalOptions = LayoutOptions.CenterAndExpand };
                    Definitions.AddHorizontalSeparatorLine(button1.Canvas, Color.Black, 1);
                    button1.Canvas.Children.Add(l1);
                    Definitions.AddHorizontalSeparatorLine(button1.Canvas, Color.Black, 1);

                    TapGestureRecognizer userMenuAction2 = new TapGestureRecognizer();
                    // Same confirm-then-dial flow as the account executive button, with the fixed
                    // TR-00165 message and its own event label and value.
                    userMenuAction2.Tapped += async (s, e) =>
                    {
                        GASConnect.Track_App_Event("Navigation", "Click", "SAC", 10);
                        if (await DisplayAlert(Definitions.Translation("TR-00164"), Definitions.Translation("TR-00165"), Definitions.Translation("TR-00017"), Definitions.Translation("TR-00018")))
                        {
                            Device.OpenUri(new Uri(phoneProtocol + Definitions.CleanPhone(customerServiceNumber)));
                        }
                    };
                    button1.Canvas.GestureRecognizers.Add(userMenuAction2);
                }

                // The emergency number is a fixed literal, not read from settings, and its
                // container is created before the non-empty check.
                string emergencyNumber = "15555550123";
                ALCContainer button2 = new ALCContainer(body, Color.Black, 3, 300, true);
                
                if (!String.IsNullOrEmpty(emergencyNumber))
                {
                    Label l4 = new Label { TextColor = Color.FromHex("ffffff"), Text = Definitions.Translation("TR-00174"), FontAttributes = FontAttributes.Bold, HorizontalOptions = LayoutOptions.CenterAndExpand, VerticalOptions = LayoutOptions.CenterAndExpand };
                    Definitions.AddHorizontalSeparatorLine(button2.Canvas, Color.Black, 1);
                    button2.Canvas.Children.Add(l4);

                    button2.CanvasOptions.BackgroundColor = Definitions.ColorBrandBlue;
                    Definitions.AddHorizontalSeparatorLine(button2.Canvas, Color.Black, 1);

                    TapGestureRecognizer emergencyAction = new TapGestureRecognizer();
                    // The emergency handler differs from the others only in event label, value and
                    // confirmation text TR-00168.
                    emergencyAction.Tapped += async (s, e) =>
                        {
                            GASConnect.Track_App_Event("Navigation", "Click", "Urgence", 11);
                            if (await DisplayAlert(Definitions.Translation("TR-00164"), Definitions.Translation("TR-00168"), Definitions.Translation("TR-00017"), Definitions.Translation("TR-00018")))
                            {
                                Device.OpenUri(new Uri(phoneProtocol + Definitions.CleanPhone(emergencyNumber)));
                            }
                        };
                    button2.Canvas.GestureRecognizers.Add(emergencyAction);

                }
            }else
            {
                // Users outside the two card-holding types get a fixed customer service number
                // with no state lookup, no identity card and no account executive button.
                string customerServiceNumber = "18005550199";
                ALCContainer button1 = new ALCContainer(body, Color.Black, 3, 300, true);
                if (!String.IsNullOrEmpty(customerServiceNumber))
                {
                    Label l1 = new Label { TextColor = Color.FromHex("ffffff"), Text = Definitions.Translation("TR-00175"), FontAttributes = FontAttributes.Bold, HorizontalOptions = LayoutOptions.CenterAndExpand, VerticalOptions = LayoutOptions.CenterAndExpand };
                    Definitions.AddHorizontalSeparatorLine(button1.Canvas, Color.Black, 1);
                    button1.Canvas.Children.Add(l1);
                    button1.CanvasOptions.BackgroundColor =  Definitions.ColorBrandBlue;
                    Definitions.AddHorizontalSeparatorLine(button1.Canvas, Color.Black, 1);

                    TapGestureRecognizer userMenuAction2 = new TapGestureRecognizer();
                    // Same confirmation and dial sequence as the customer service button in the
                    // branch above, with the same event label and value.
                    userMenuAction2.Tapped += async (s, e) =>
                    {
                        GASConnect.Track_App_Event("Navigation", "Click", "SAC", 10);
                        if (await DisplayAlert(Definitions.Translation("TR-00164"), Definitions.Translation("TR-00165"), Definitions.Translation("TR-00017"), Definitions.Translation("TR-00018")))
                        {
                            Device.OpenUri(new Uri(phoneProtocol + Definitions.CleanPhone(customerServiceNumber)));
                        }
                    };
                    button1.Canvas.GestureRecognizers.Add(userMenuAction2);
                }

                string emergencyNumber = "15555550123";
                // Same fixed emergency number and handler as in the branch above.
                ALCContainer button2 = new ALCContainer(body, Color.Black, 3, 300, true);

                if (!String.IsNullOrEmpty(emergencyNumber))
                {
                    Label l4 = new Label { TextColor = Color.FromHex("ffffff"), Text = Definitions.Translation("TR-00174"), FontAttributes = FontAttributes.Bold, HorizontalOptions = LayoutOptions.CenterAndExpand, VerticalOptions = LayoutOptions.CenterAndExpand };
                    Definitions.AddHorizontalSeparatorLine(button2.Canvas, Color.Black, 1);
                    button2.Canvas.Children.Add(l4);

                    button2.CanvasOptions.BackgroundColor = Definitions.ColorBrandBlue;
                    Definitions.AddHorizontalSeparatorLine(button2.Canvas, Color.Black, 1);

                    TapGestureRecognizer emergencyAction = new TapGestureRecognizer();
                    emergencyAction.Tapped += async (s, e) =>
                        {
                            GASConnect.Track_App_Event("Navigation", "Click", "Urgence", 11);
                            if (await DisplayAlert(Definitions.Translation("TR-00164"), Definitions.Translation("TR-00168"), Definitions.Translation("TR-00017"), Definitions.Translation("TR-00018")))
                            {
                                Device.OpenUri(new Uri(phoneProtocol + Definitions.CleanPhone(emergencyNumber)));
                            }
                        };
                    button2.Canvas.GestureRecognizers.Add(emergencyAction);

                }
            }

            // Added after either branch, so this button always comes last in body.
            ALCContainer button3 = new ALCContainer(body, Color.Black, 3, 300, true);
            button3.CanvasOptions.BackgroundColor =  Definitions.ColorBrandBlue;
            Label l2 = new Label { TextColor = Color.FromHex("ffffff"), Text = Definitions.Translation("TR-00049"), FontAttributes = FontAttributes.Bold, HorizontalOptions = LayoutOptions.CenterAndExpand, VerticalOptions = LayoutOptions.CenterAndExpand };
            Definitions.AddHorizontalSeparatorLine(button3.Canvas, Color.Black, 1);
            button3.Canvas.Children.Add(l2);
            Definitions.AddHorizontalSeparatorLine(button3.Canvas, Color.Black, 1);

            TapGestureRecognizer cancelAction = new TapGestureRecognizer();
            // Not async and shows no confirmation; it logs the event and calls CallPhone(true) on
            // the RootPage instance at once.
            cancelAction.Tapped += (s,e) =>
                {
                    GASConnect.Track_App_Event("Navigation", "Click", "Annuler", 12);
                    RootPage.getInstance().CallPhone(true);
                };
            button3.Canvas.GestureRecognizers.Add(cancelAction);

            // Content is set only after every child has been added, so the page shows the complete
            // layout in one step.
            Content = body;
        }
    }
}
