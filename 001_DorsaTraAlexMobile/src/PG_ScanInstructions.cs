/*
 * Builds a page of translated instructions shown before a barcode scan. It has a switch that
 * stores the "ScanBarcodeInstructions" setting through the IApp dependency service, and a button
 * that starts the session scan. The page the scan targets depends on the Type passed in as
 * parameters, and the finished layout is wrapped by ALCTopMenu.
 */
using System;
using ZXing.Net.Mobile.Forms;
using Xamarin.Forms;


namespace DorsaTra.AlexMobile
{
    public class PG_ScanInstructions : ALCBasePage
    {
        public PG_ScanInstructions(object parameters = null)
        {           
            this.Title = Definitions.Translation("TR-00128");
            Icon = "iconSignature.png";
            BackgroundColor = Definitions.ALCPageBackground250;

            // Any argument that is not a Type, including the default null, gives null here, so the
            // button then falls back to PG_BarcodeDetail.
            System.Type pgType = parameters as System.Type;
            
            StackLayout layout = new StackLayout { Padding = new Thickness(10, 5, 10, 5), HorizontalOptions = LayoutOptions.Center,
                Children = {
                    new Label {TextColor = Color.FromHex("333333"),  Text = Definitions.Translation("TR-00054") , FontAttributes=FontAttributes.Bold,FontSize = 18 },
                    new Label{TextColor = Color.FromHex("333333"),  Text = Definitions.Translation("TR-00129") },
                    new Label{TextColor = Color.FromHex("333333"),  Text = Definitions.Translation("TR-00130") , LineBreakMode= LineBreakMode.WordWrap }
                }};

            StackLayout rowConfig = new StackLayout()
            {
                HorizontalOptions = Xamarin.Forms.LayoutOptions.Fill,
                Padding = new Thickness(0, 0, 0, 0),
                BackgroundColor = Definitions.Color245,
                Orientation = StackOrientation.Horizontal,
                Children = {
                        new Switch(){
                            HorizontalOptions = LayoutOptions.Start,
                            VerticalOptions = LayoutOptions.CenterAndExpand,
                            IsToggled = Xamarin.Forms.DependencyService.Get<IApp>().GetSettings("ScanBarcodeInstructions") == "true" ? true : false,
                            WidthRequest  = 100,
                            HeightRequest = 25,
                        }
                    }
            };

            ((Switch)rowConfig.Children[0]).Toggled += (sender, e) =>
            {
                var thisSwitch = e.Value;
                // Each toggle writes "true" or "false" at once, the same strings the initial
                // IsToggled check compares against.
                Xamarin.Forms.DependencyService.Get<IApp>().SetSettings("ScanBarcodeInstructions", thisSwitch ? "true" : "false");
            };

            // This insert moves the switch from index 0 to index 1, so it must come after the cast
            // of Children[0] above; in the other order that cast would hit a BoxView and throw.
            rowConfig.Children.Insert(0, new BoxView() { WidthRequest = 10 });

            // This expanding spacer pushes the following label to the right end of the row.
            rowConfig.Children.Add(new BoxView() { WidthRequest = 10, HorizontalOptions = LayoutOptions.CenterAndExpand });

            rowConfig.Children.Add(new Label
            {
                TextColor = Color.FromHex("333333"),
                Text = Definitions.Translation("TR-00073"),
                VerticalOptions = LayoutOptions.CenterAndExpand,
                HorizontalOptions = LayoutOptions.End,
                FontSize = 12
            });

            rowConfig.Children.Add(new BoxView() { WidthRequest = 10 });

            layout.Children.Add(new BoxView { Color = Color.Black, HeightRequest = 1 });
            layout.Children.Add(rowConfig);
            
            var nextButton = new ALCButton
            {
                Text = Definitions.Translation("TR-00054"),
                HorizontalOptions = LayoutOptions.CenterAndExpand,
                AutomationId = "scan_a_barcode"
            };

            nextButton.Clicked += delegate(object sender, System.EventArgs args)
            {
                // The busy indicator is turned on here, and this handler never turns it off.
                IsBusyLoading(true);

                Type nextPage = typeof(PG_BarcodeDetail);

                // Only a caller passing typeof(PG_Update) redirects the scan; for example, passing
                // typeof(PG_BarcodeDetail) or null keeps the default.
                if (pgType == typeof(PG_Update))
                    nextPage = typeof(PG_Update);

                // The first argument is true exactly when the target is PG_Update, so the flag and
                // the page type always agree.
                App.Session.StartScan(nextPage == typeof(PG_Update), nextPage);
            };

            layout.Children.Add(nextButton);
            var topMenu = new ALCTopMenu(this, layout, Title, false);
            // The page shows the ALCTopMenu's layoutBase, which wraps the layout built above, not
            // the layout itself.
            Content = topMenu.layoutBase;
        }
    }
}
