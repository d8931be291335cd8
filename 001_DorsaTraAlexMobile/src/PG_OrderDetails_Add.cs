/*
 * A modal list of site names. The chosen name is written back into the page that opened it. The
 * caller is told apart by its exact runtime type: PG_OrderDetails, PG_MyPreferences and
 * PG_SelectCustomer each get the chosen name's index in their site picker and the name in their
 * site entry. Any other caller only sees the modal close. Back closes it with no changes.
 */
using System;
using System.Collections.Generic;


using Xamarin.Forms;

using System.Net.Http;

using Newtonsoft.Json;

namespace DorsaTra.AlexMobile
{
    public class PG_OrderDetails_Add : ContentPage
	{
		/// <summary>
		/// Null until a row is selected; Next then gives the picker IndexOf(null), which is -1 for
		/// a list with no null entries, and gives the entry null.
		/// </summary>
		string selectedSite;
        public PG_OrderDetails_Add(object orderDetailsPage, List<string> itemsToAdd)
		{
			StackLayout layout = new StackLayout
			{
				HorizontalOptions = LayoutOptions.FillAndExpand,
				VerticalOptions = LayoutOptions.FillAndExpand,
				Padding = new Thickness(0, 20, 0, 0)
			};

			ListView listView = new ListView();
			layout.Children.Add(listView);
			listView.ItemTemplate = new DataTemplate(typeof(CustomCell));
			listView.ItemsSource = itemsToAdd;

			listView.HasUnevenRows = true;

			listView.ItemSelected += (sender, e) => {
				selectedSite = (string)e.SelectedItem;
			};

			var submitLayout = new StackLayout();
			layout.Children.Add(submitLayout);
            submitLayout.Orientation = StackOrientation.Horizontal;
			submitLayout.HorizontalOptions = LayoutOptions.CenterAndExpand;

			var submitButtonBack = new ALCButton();
			submitLayout.Children.Add(submitButtonBack);
			submitButtonBack.Text = "TR-00049".Translation();
			submitButtonBack.WidthRequest = 100;

			submitButtonBack.Clicked += (sender, e) => {
				Navigation.PopModalAsync();
			};

			var submitButton = new ALCButton();
			submitLayout.Children.Add(submitButton);
			submitButton.Text = "TR-00032".Translation();
			submitButton.WidthRequest = 100;

			submitButton.Clicked += (sender, e) => {
				// The type must match exactly, so a subclass of one of these pages takes none of
				// the branches. For PG_OrderDetails the PO records are reloaded for GlobalOrder's
				// current site id, not for the chosen name, and the PO input, list, option row and
				// switch are cleared and hidden.
				if (orderDetailsPage.GetType() == typeof(PG_OrderDetails))
				{
					((PG_OrderDetails)orderDetailsPage).sitePicker.SelectedIndex = itemsToAdd.IndexOf(selectedSite);
					((PG_OrderDetails)orderDetailsPage).sitePicker.Unfocus();
					((PG_OrderDetails)orderDetailsPage).siteEntry.Text = selectedSite;
					((PG_OrderDetails)orderDetailsPage).PORecords = App.Session.SetPORecords(GlobalOrder.getInstance().site.id.ToString());
					((PG_OrderDetails)orderDetailsPage).layoutRow2.HeightRequest = 50;
					((PG_OrderDetails)orderDetailsPage).POInput.Text = "";
					((PG_OrderDetails)orderDetailsPage).POLayout.Children.Clear();
					((PG_OrderDetails)orderDetailsPage).POLayout.IsVisible = false;
					((PG_OrderDetails)orderDetailsPage).layoutChooseTheOption.IsVisible = false;
					((PG_OrderDetails)orderDetailsPage).POswitch.IsToggled = false;	
				}

				if (orderDetailsPage.GetType() == typeof(PG_MyPreferences)) {
					((PG_MyPreferences)orderDetailsPage).picker_defaultSite.SelectedIndex = itemsToAdd.IndexOf(selectedSite);
					((PG_MyPreferences)orderDetailsPage).picker_defaultSite.Unfocus();
					((PG_MyPreferences)orderDetailsPage).siteEntry.Text = selectedSite;
				}

				if (orderDetailsPage.GetType() == typeof(PG_SelectCustomer))
				{
					((PG_SelectCustomer)orderDetailsPage).sitePicker.SelectedIndex = itemsToAdd.IndexOf(selectedSite);
					((PG_SelectCustomer)orderDetailsPage).sitePicker.Unfocus();
					((PG_SelectCustomer)orderDetailsPage).siteEntry.Text = selectedSite;
				}
				// The modal closes on Next whichever page opened it.
				Navigation.PopModalAsync();


			};

			Content = layout;
		}
	}
}
