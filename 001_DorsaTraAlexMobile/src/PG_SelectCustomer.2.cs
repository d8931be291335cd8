using System;
using System.Collections.Generic;


using Xamarin.Forms;

using System.Net.Http;

using Newtonsoft.Json;

namespace DorsaTra.AlexMobile
{
	/// <summary>
	/// Defaults: Id 1, empty strings rather than nulls, no comment, no notifications, and an
	/// advance-notification window of 90 days.
	/// </summary>
	public class GuestUserData
	{
		public int Id { get; set; }
		public string FirstName { get; set; }
		public string LastName { get; set; }
		public string Email { get; set; }
		public string Phone { get; set; }
		public bool AddComment { get; set; }
		public bool ReceiveAdvancedNotification { get; set; }
		public int AdvancedNotificationDays { get; set; }

		public GuestUserData()
		{
			Id = 1;
			FirstName = "";
			LastName = "";
			Email = "";
			Phone = "";
			AddComment = false;
			ReceiveAdvancedNotification = false;
			AdvancedNotificationDays = 90;
		}
	}

    /// <summary>
    /// Popup that asks for a comment on a barcode status change. Cancel restores the page's
    /// previous status; OK passes the entered text and the requested status on to the page.
    /// </summary>
    public class AddCommentModal : Rg.Plugins.Popup.Pages.PopupPage
    {
		public AddCommentModal(PG_BarcodeDetail pg, string status)
        {
			BackgroundColor = Color.FromRgba(0, 0, 0, 0.5);

			// Container
			var container = new StackLayout()
			{
				HorizontalOptions = LayoutOptions.FillAndExpand,
				VerticalOptions = LayoutOptions.CenterAndExpand,
				BackgroundColor = Color.Transparent,
				Spacing = 0
			};

			var paymentWarningOuter = new StackLayout()
			{
				HorizontalOptions = LayoutOptions.FillAndExpand,
				VerticalOptions = LayoutOptions.Center,
                BackgroundColor = Color.White,
				Padding = 10
			};

			container.Children.Add(paymentWarningOuter);

			var paymentWarningInner = new StackLayout()
			{
				HorizontalOptions = LayoutOptions.FillAndExpand,
				VerticalOptions = LayoutOptions.Center,
				BackgroundColor = Color.White,
				Padding = 10
			};

			paymentWarningOuter.Children.Add(paymentWarningInner);

			var addCommentEntry = new Entry
			{
				HorizontalOptions = LayoutOptions.FillAndExpand,
				Placeholder = "TR-00273".Translation()
			};

			paymentWarningInner.Children.Add(addCommentEntry);

			StackLayout gridPayButton = new StackLayout()
			{
				Orientation = StackOrientation.Horizontal,
				HorizontalOptions = LayoutOptions.CenterAndExpand,
				VerticalOptions = LayoutOptions.Center,
				BackgroundColor = Color.White,
				Padding = 10
			};

			paymentWarningOuter.Children.Add(gridPayButton);

			ALCButton backmovingButton = new ALCButton
			{
                BackgroundColor = Definitions.ColorBrandBlue,
				HorizontalOptions = LayoutOptions.Center,
				Text = "TR-00049".Translation()
			};

			backmovingButton.Clicked += (sender, e) => {
				// The pop is not awaited, so the page callback runs while the popup is still
				// animating closed.
				Rg.Plugins.Popup.Services.PopupNavigation.PopAsync(true);
				pg.SetStatus(pg.oldBarcodeStatus, false);
			};

			gridPayButton.Children.Add(backmovingButton);

			ALCButton nextButton = new ALCButton
			{
				BackgroundColor = Definitions.ColorBrandBlue,
				HorizontalOptions = LayoutOptions.Center,
				Text = "TR-00032".Translation()
			};

			nextButton.Clicked += (sender, e) => {
				Rg.Plugins.Popup.Services.PopupNavigation.PopAsync(true);
				// The entry's Text may be null if the user typed nothing.
				pg.CreateBHWithComment(addCommentEntry.Text, status);
			};

			gridPayButton.Children.Add(nextButton);

			Content = container;
        }
    }

  
	/// <summary>
	/// Semi-transparent overlay with a spinner. By default, tapping the background does not dismiss
	/// it.
	/// </summary>
	public class TransparentSpinner : Rg.Plugins.Popup.Pages.PopupPage
	{
		bool _isBackgroundClickable;

		public TransparentSpinner(bool isBackgroundClickable = false)
		{
			_isBackgroundClickable = isBackgroundClickable;
			BackgroundColor = Color.FromRgba(0, 0, 0, 0.3);

			// Container
			var container = new StackLayout()
			{
				HorizontalOptions = LayoutOptions.FillAndExpand,
				VerticalOptions = LayoutOptions.CenterAndExpand,
				BackgroundColor = Color.Transparent,
				Spacing = 0
			};

			var spinner = new ActivityIndicator
			{
				HorizontalOptions = LayoutOptions.CenterAndExpand,
				VerticalOptions = LayoutOptions.CenterAndExpand,
				Color = Color.Black,
				IsVisible = true,
				IsRunning = true
			};
			spinner.WidthRequest = 35;
			spinner.HeightRequest = 35;


			container.Children.Add(spinner);

			Content = container;
		}

		/// <summary>
		/// Returning false keeps the popup open, so the spinner can only be closed in code unless
		/// it was built with isBackgroundClickable set to true.
		/// </summary>
		protected override bool OnBackgroundClicked()
		{
			if (_isBackgroundClickable)
				return base.OnBackgroundClicked();
			return false;
		}
	}

    /// <summary>
    /// Modal list for choosing a site. On confirm, it writes the choice back into whichever of
    /// three known page types opened it.
    /// </summary>
    public class PG_OrderDetails_Add : ContentPage
	{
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
				// Only the latest selection is kept. If nothing was selected, selectedSite stays
				// null, IndexOf returns -1, and the pickers are cleared.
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
				// An exact type match is used, so subclasses of these pages are not handled. Any
				// other caller type just closes the modal.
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
				// Closes the modal in every case, even when no page type matched.
				Navigation.PopModalAsync();


			};

			Content = layout;
		}
	}

}
