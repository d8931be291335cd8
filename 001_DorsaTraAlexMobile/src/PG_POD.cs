/*
 * Shows a list of orders, lets the user filter them with a search term and pick one, then
 * photographs a document with the device camera and hands it as base64 to
 * App.Session.AddPDFToOrder for the picked order. The constructor either shows an order list
 * passed in or asks App.Session.PODRetrieveOrders to fetch one, passing the page itself.
 * DisplayOrders rebuilds the whole page content on each call. Its handlers share state through
 * selectedOrder and _searchParameter. ShowAttacmentResult clears the busy state and, on success,
 * returns to the home page.
 */
using Plugin.Media;
using Plugin.Media.Abstractions;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using DorsaTra.AlexMobile;
using Xamarin.Forms;

namespace DorsaTra.AlexMobile
{
    public class PG_POD : ALCBasePage
    {
        /// <summary>
        /// Holds the Name of the order last picked in the list. It stays null until a row is
        /// selected, and the submit button refuses to proceed while it is null. DisplayOrders does
        /// not reset it.
        /// </summary>
        public String selectedOrder;
        public List<ALCOrder> _orders = new List<ALCOrder>();
        /// <summary>
        /// Keeps the last search term so that a rebuilt page shows it again in the search box.
        /// </summary>
        public String _searchParameter;
        /// <summary>
        /// Replaced on every DisplayOrders call. The submit handler passes it to IsBusyLoading to
        /// restore the page after an early exit.
        /// </summary>
        public StackLayout layout = new StackLayout();

        public PG_POD(object parameters = null)
        {
            Title = Definitions.Translation("TR-00259"); ;
            Icon = ((FileImageSource)"iconOrder.png");

            BackgroundColor = Definitions.ALCPageBackground250;

            if (parameters != null)
            {
                // Any non-null parameter must be a List<ALCOrder>; anything else makes this cast
                // throw InvalidCastException.
                _orders = (List<ALCOrder>)parameters;
                DisplayOrders(_orders);
            }
            else
            {
                App.Session.PODRetrieveOrders(this);
            }
        }

        public void DisplayOrders(List<ALCOrder> ordersList)
        {
            List<String> orders = new List<string>();
            // The sorted list is assigned back to the parameter so that index i of the display
            // strings and index i of ordersList refer to the same order. The selection handler
            // relies on this.
            ordersList = ordersList.OrderByDescending(o => o.OrderDate).ToList();
            foreach (ALCOrder order in ordersList)
            {
                // Builds one row of text per order. For example, Name "A1", DocumentNumber "77",
                // PO "P9" and SiteNumber "3" give "A1 - 77 - P9 - 3".
                orders.Add(order.Name + " - " + order.DocumentNumber + " - " + order.PO + " - " + order.SiteNumber);
            }

            layout = new StackLayout()
            {
                Padding = new Thickness(10),
                HorizontalOptions = LayoutOptions.Fill,
                VerticalOptions = LayoutOptions.FillAndExpand,
                BackgroundColor = Definitions.Color245,
                Spacing = 0
            };

            // The container frames layout; its Canvas receives the search bar between two
            // separator lines.
            ALCContainer container = new ALCContainer(this.layout, Color.Black, 3, 0, true);

            StackLayout searchLayout = new StackLayout()
            {
                Orientation = StackOrientation.Horizontal,
                HorizontalOptions = LayoutOptions.FillAndExpand,
                BackgroundColor = Definitions.Color200,
                HeightRequest = 40,
                Spacing = 0
            };

            searchLayout.Children.Add(new BoxView() { WidthRequest = 1, BackgroundColor = Definitions.Color230, HeightRequest = 40 });

            Label searchLabel = new Label()
            {
                TextColor = Color.FromHex("333333"),
                Text = Definitions.Translation("TR-00132"),
                VerticalOptions = LayoutOptions.Center
            };

            Entry inputSearch = new Entry()
            {
                Placeholder = Definitions.Translation("TR-00132"),
                WidthRequest = 150,
                Text = (_searchParameter == null) ? "" : _searchParameter,
                HorizontalOptions = LayoutOptions.CenterAndExpand,
                VerticalOptions = LayoutOptions.Center
            };

            ALCButtonHack searchButton = new ALCButtonHack()
            {
                BackgroundColor = Definitions.ColorBrandBlue,
                WidthRequest = 45,
                HorizontalOptions = LayoutOptions.EndAndExpand,
                VerticalOptions = LayoutOptions.FillAndExpand,
                Spacing = 0,
                Padding = new Thickness(0, 3, 0, 0)
            };

            // Unfocusing first closes the keyboard. The term is stored before the retrieval so the
            // next rebuild can prefill it.
            searchButton.Clicked += (sender, args) =>
            {
                inputSearch.Unfocus();
                _searchParameter = inputSearch.Text;
                App.Session.PODRetrieveOrders(this, _searchParameter);
            };

            Image tempImage = new Image()
            {
                Aspect = Aspect.AspectFit,
                VerticalOptions = LayoutOptions.Center,
                HorizontalOptions = LayoutOptions.Center,
                WidthRequest = 30,
                HeightRequest = 30
            };
            tempImage.Source = ImageSource.FromResource("DorsaTra.AlexMobile.Images.magnifying_glass_icon.png");

            // Removes whatever the button already holds so it shows only the spacer and the
            // magnifier image.
            searchButton.Children.Clear();
            searchButton.Children.Add(new BoxView() { HeightRequest = 3, HorizontalOptions = LayoutOptions.CenterAndExpand });
            searchButton.Children.Add(tempImage);

            searchLayout.Children.Add(new BoxView() { WidthRequest = 10 });
            searchLayout.Children.Add(searchLabel);
            searchLayout.Children.Add(new BoxView() { WidthRequest = 5 });
            searchLayout.Children.Add(inputSearch);
            searchLayout.Children.Add(new BoxView() { WidthRequest = 5, HorizontalOptions = LayoutOptions.CenterAndExpand });
            searchLayout.Children.Add(new BoxView() { WidthRequest = 1, BackgroundColor = Color.Black, HorizontalOptions = LayoutOptions.End });
            searchLayout.Children.Add(searchButton);

            Definitions.AddHorizontalSeparatorLine(container.Canvas, Color.Black, 1);
            container.Canvas.Children.Add(searchLayout);
            Definitions.AddHorizontalSeparatorLine(container.Canvas, Color.Black, 1);

            layout.Children.Add(new BoxView() { HeightRequest = 10 });

            // orders is never null here, so only the empty case matters. The message is added
            // above the list, and the list is still built with no rows.
            if (orders == null || orders.Count == 0)
            {
                layout.Children.Add(new Label() { Text = Definitions.Translation("TR-00024"), FontAttributes = FontAttributes.Bold });
            }

            StackLayout customListLayout = new StackLayout { HorizontalOptions = LayoutOptions.FillAndExpand, VerticalOptions = LayoutOptions.FillAndExpand };
            layout.Children.Add(customListLayout);

            var myListView = new ListView()
            {
                VerticalOptions = LayoutOptions.FillAndExpand,
                SeparatorColor = Color.FromRgb(150, 150, 150),
                HasUnevenRows = true
            };

            // Each row is built by CustomOrderCell, which displays the string item itself.
            myListView.ItemTemplate = new DataTemplate(typeof(CustomOrderCell));
            myListView.ItemsSource = orders;
            myListView.ItemSelected += (sender, e) =>
            {
                // Maps the selected string back to its order through its position. IndexOf returns
                // the first match, so if two orders have identical row text, either row resolves
                // to the earlier order's Name.
                selectedOrder = ordersList[orders.IndexOf((string)e.SelectedItem)].Name;
            };

            customListLayout.Children.Add(myListView);

            var tempSubmitButton = new ALCButton()
            {
                Text = Definitions.Translation("TR-00259")
            };

            tempSubmitButton.Clicked += async (sender, e) =>
            {
                try
                {
                    // The busy indicator goes up before any check. Every early exit below lowers
                    // it again. On the photo path it stays up, and ShowAttacmentResult lowers it.
                    IsBusyLoading(true, false, null, null);
                    if (selectedOrder != null)
                    {
                        // Initialize must complete before the camera availability flags are read.
                        await CrossMedia.Current.Initialize();

                        if (!CrossMedia.Current.IsCameraAvailable || !CrossMedia.Current.IsTakePhotoSupported)
                        {
                            await this.DisplayAlert(Definitions.Translation("TR-00036"), Definitions.Translation("TR-00023"), Definitions.Translation("TR-00032"));
                            IsBusyLoading(false, false, this.layout, null);
                            return;
                        }

                        var file = await CrossMedia.Current.TakePhotoAsync(new Plugin.Media.Abstractions.StoreCameraMediaOptions
                        {
                            Directory = "Sample",
                            Name = "test.jpg",
                            PhotoSize = PhotoSize.Small
                        });

                        // A null file means no photo came back, for example when capture is
                        // cancelled. The page is restored silently.
                        if (file == null)
                        {
                            IsBusyLoading(false, false, this.layout, null);
                            return;
                        }

                        // Copies the whole photo into memory so it can be sent as one base64
                        // string.
                        MemoryStream memoryStream = new MemoryStream();
                        file.GetStream().CopyTo(memoryStream);
                        String base64Image = Convert.ToBase64String(memoryStream.ToArray());

                        // Runs on a thread-pool thread without being awaited. The handler
                        // therefore returns at once, and the catch below only sees errors raised
                        // before this point.
                        Task.Run(() => App.Session.AddPDFToOrder(this, selectedOrder, base64Image));

                        return;

                    }
                    // Reached only when no order has been selected yet.
                    await this.DisplayAlert(Definitions.Translation("TR-00036"), Definitions.Translation("TR-00260"), Definitions.Translation("TR-00032"));
                    IsBusyLoading(false, false, this.layout, null);
                }
                catch (Exception)
                {
                    await this.DisplayAlert(Definitions.Translation("TR-00036"), Definitions.Translation("TR-00023"), Definitions.Translation("TR-00032"));
                    IsBusyLoading(false, false, this.layout, null);
                }
            };
            layout.Children.Add(tempSubmitButton);

            // ALCTopMenu wraps layout with the page header, and its layoutBase becomes the page
            // content.
            ALCTopMenu cutomHeaderMenu = new ALCTopMenu(this, layout, Title);
            this.Content = cutomHeaderMenu.layoutBase;
        }
        /// <summary>
        /// Takes a success flag and switches to the main thread because it touches the UI. The cast
        /// requires Content to be a StackLayout, which holds when the content is ALCTopMenu's
        /// layoutBase, and it throws otherwise. On success the user is told and sent to PG_Home; on
        /// failure only the error alert is shown.
        /// </summary>
        public async void ShowAttacmentResult(bool state)
        {
            Device.BeginInvokeOnMainThread(async () =>
            {
                IsBusyLoading(false, false, (StackLayout)Content, null);
                if (state)
                {
                    await this.DisplayAlert(Definitions.Translation("TR-00030"), Definitions.Translation("TR-00261"), Definitions.Translation("TR-00032"));
                    App.RootPageInstance.NavigateTo(new MenuItem { Title = Definitions.Translation("TR-00053"), IconSource = "iconHome.png", TargetType = typeof(PG_Home) });
                }
                else
                {
                    await this.DisplayAlert(Definitions.Translation("TR-00036"), Definitions.Translation("TR-00023"), Definitions.Translation("TR-00032"));
                }
            });
        }

    }

    /// <summary>
    /// Row template for the order list. It shows one black label inside a padded vertical stack of
    /// requested height 40.
    /// </summary>
    public class CustomOrderCell : ViewCell
    {
        public CustomOrderCell()
        {
            var mainStackLayout = new StackLayout()
            {
                Padding = new Thickness(5),
                Orientation = StackOrientation.Vertical,
                HeightRequest = 40
            };

            var orderLabel = new Label
            {
                TextColor = Color.Black,
                VerticalOptions = LayoutOptions.CenterAndExpand
            };

            // The path "." binds to the item itself, here the row string built in DisplayOrders.
            orderLabel.SetBinding(Label.TextProperty, ".");

            mainStackLayout.Children.Add(orderLabel);
            View = mainStackLayout;
        }
    }
}
