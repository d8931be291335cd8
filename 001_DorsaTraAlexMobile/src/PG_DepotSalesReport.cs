/*
 * Lets the user choose a date range and submit it through App.Session.SendTransactionReport; the
 * range defaults to the 14 days before today up to today. Each date row shows a tappable label. A
 * tap opens a dimmed, full-screen popup with a calendar, and clicking a date updates both the
 * label and a hidden DatePicker that holds the value. Submit turns on the busy indicator and hands
 * this page and both dates to the session on a background thread. ShowSendReportResults shows the
 * outcome on the main thread. The single popUpLayout is shared by both calendars and by the
 * back-button handling.
 */
using System;
using System.Net.Http;
using Newtonsoft.Json;
using Xamarin.Forms;
using System.Threading.Tasks;
using SQLite;
using System.Globalization;


using Xamarin.Forms.PlatformConfiguration.AndroidSpecific;

using Plugin.Settings;
using Plugin.Settings.Abstractions;

using Rg.Plugins.Popup;
using Rg.Plugins.Popup.Pages;
using Rg.Plugins.Popup.Services;

using Xamarin.Forms.Xaml;
using ZXing.Net.Mobile.Forms;

namespace DorsaTra.AlexMobile
{
    public class PG_DepotSalesReport : ALCBasePage
    {
		/// <summary>
		/// These pickers are disabled and are never added to the layout. They only hold the chosen
		/// dates that the submit handler reads, while the labels beside them show those dates.
		/// </summary>
		public DatePicker transactionsFromDatePicker;
		public DatePicker transactionsToDatePicker;

		/// <summary>
		/// Shared by both calendar popups and by OnBackButtonPressed. It is passed to ALCTopMenu,
		/// whose popLayout becomes the page content.
		/// </summary>
		public PopupLayout popUpLayout;
		public StackLayout layout;

		/// <summary>
		/// Waits one second and then makes the hidden calendar visible. The tap handlers call it
		/// without awaiting, so the popup opens at once and the calendar appears after the delay.
		/// </summary>
		public async Task ShowCalendarDelay(XamForms.Controls.Calendar calendar)
		{
			await Task.Delay(1000);
			calendar.IsVisible = true;
		}

		public PG_DepotSalesReport()
        {
			
            Title = "TR-00262".Translation();
			Icon = "iconOrderDetails.png";
			BackgroundColor = Definitions.ALCPageBackground250;

			popUpLayout = new PopupLayout();

			layout = new StackLayout
			{
				Orientation = StackOrientation.Vertical,
				HorizontalOptions = LayoutOptions.FillAndExpand,
				VerticalOptions = LayoutOptions.FillAndExpand,
				BackgroundColor = Definitions.Color245,
				Padding = new Thickness(10)
			};

			// Read once so both defaults come from the same instant: if now is the 20th, the from
			// date is the 6th and the to date is the 20th.
			var currentDate = DateTime.Now;

			{
				// FROM DATE
				StackLayout orderStatus1 = new StackLayout
				{
					Orientation = StackOrientation.Horizontal
				};

				layout.Children.Add(orderStatus1);

				StackLayout row1 = new StackLayout
				{
					HorizontalOptions = LayoutOptions.Fill,
					Padding = new Thickness(10, 10, 10, 10),
					HeightRequest = 50
				};

				Label transactionsFromLabel = new Label()
				{
					TextColor = Color.FromHex("333333"),
					Text = "TR-00263".Translation(),
					VerticalOptions = LayoutOptions.CenterAndExpand,
					HorizontalOptions = LayoutOptions.Start,
					FontSize = 16
				};

				// The default start lies 14 days before now, and the time of day is kept.
				var fromDate = currentDate.AddDays(-14);
				transactionsFromDatePicker = new DatePicker
				{
					Format = "D",
					VerticalOptions = LayoutOptions.CenterAndExpand,
					Date = fromDate,
					IsEnabled = false
				};
				// The label shows the "D" long date pattern of the current culture, the same
				// format the picker uses.
				var transactionsFromDateEdit = new Label()
				{
					Text = fromDate.ToString("D"),
					FontSize = 16
				};

				row1.Children.Add(transactionsFromLabel);
				row1.Children.Add(transactionsFromDateEdit);

				layout.Children.Add(row1);

				var frameTapGestureRecogniser = new TapGestureRecognizer();
				// Each tap builds a fresh overlay and calendar, so no calendar state carries over
				// between openings except the date read from the picker.
				frameTapGestureRecogniser.Tapped += (s, e) => {

					var screenSize = DependencyService.Get<IApp>().GetScreenSize();

					// The overlay is as large as the screen, and the black fill with alpha 175 of
					// 255 dims the page behind it.
					StackLayout background = new StackLayout()
					{
						HorizontalOptions = LayoutOptions.Center,
						VerticalOptions = LayoutOptions.Center,
						WidthRequest = screenSize.Width,
						HeightRequest = screenSize.Height,
						BackgroundColor = Color.FromRgba(0, 0, 0, 175)
					};

					// To hide datepicker on background click
					TapGestureRecognizer backgroundGestureRecogniser = new TapGestureRecognizer();
					// Tapping the dimmed background closes the popup and leaves the date
					// unchanged.
					backgroundGestureRecogniser.Tapped += (sender, args) =>
					{
						popUpLayout.DismissPopup();
					};
					background.GestureRecognizers.Add(backgroundGestureRecogniser);

					StackLayout backgroundContainer = new StackLayout()
					{
						HorizontalOptions = LayoutOptions.Center,
						VerticalOptions = LayoutOptions.CenterAndExpand,
						WidthRequest = screenSize.Width,
						BackgroundColor = Definitions.Color200
					};

					background.Children.Add(backgroundContainer);

					// The calendar starts on the picker's current date, so reopening it shows the
					// last choice, and it stays hidden until ShowCalendarDelay reveals it.
					var calendar = new XamForms.Controls.Calendar()
					{
						SelectedDate = transactionsFromDatePicker.Date,
						HorizontalOptions = LayoutOptions.EndAndExpand,
						IsVisible = false
					};

					ShowCalendarDelay(calendar);

					calendar.DateClicked += (sender, args) =>
					{
						// The label and the picker are both updated, so the shown date and the
						// submitted date stay in step.
						transactionsFromDateEdit.Text = args.DateTime.Date.ToString("D");
						transactionsFromDatePicker.Date = args.DateTime;
						popUpLayout.DismissPopup();
					};

					backgroundContainer.Children.Add(calendar);

					popUpLayout.ShowPopup(background);
				};
				transactionsFromDateEdit.GestureRecognizers.Add(frameTapGestureRecogniser);
			}
			{
				// TO DATE
				var orderStatus1 = new StackLayout
				{
					Orientation = StackOrientation.Horizontal				                              
				};

				layout.Children.Add(orderStatus1);

				var row1 = new StackLayout
				{
					HorizontalOptions = LayoutOptions.Fill,
					Padding = new Thickness(10, 10, 10, 10),
					HeightRequest = 50
				};

				var transactionsToLabel = new Label()
				{
					TextColor = Color.FromHex("333333"),
					Text = "TR-00264".Translation(),
					VerticalOptions = LayoutOptions.CenterAndExpand,
					HorizontalOptions = LayoutOptions.Start,
					FontSize = 16
				};

				// The default end is the same instant as the start's base, so the range covers 14
				// days.
				var toDate = currentDate;
				transactionsToDatePicker = new DatePicker
				{
					Format = "D",
					VerticalOptions = LayoutOptions.CenterAndExpand,
					Date = toDate,
					IsEnabled = false
				};
				var transactionsToDateEdit = new Label()
				{
					Text = toDate.ToString("D"),
					FontSize = 16
				};

				row1.Children.Add(transactionsToLabel);
				row1.Children.Add(transactionsToDateEdit);

				layout.Children.Add(row1);

				var frameTapGestureRecogniser = new TapGestureRecognizer();
				frameTapGestureRecogniser.Tapped += (s, e) => {

					var screenSize = DependencyService.Get<IApp>().GetScreenSize();

					StackLayout background = new StackLayout()
					{
						HorizontalOptions = LayoutOptions.Center,
						VerticalOptions = LayoutOptions.Center,
						WidthRequest = screenSize.Width,
						HeightRequest = screenSize.Height,
						BackgroundColor = Color.FromRgba(0, 0, 0, 175)
					};

					// To hide datepicker on background click
					TapGestureRecognizer backgroundGestureRecogniser = new TapGestureRecognizer();
					backgroundGestureRecogniser.Tapped += (sender, args) =>
					{
						popUpLayout.DismissPopup();
					};
					background.GestureRecognizers.Add(backgroundGestureRecogniser);

					StackLayout backgroundContainer = new StackLayout()
					{
						HorizontalOptions = LayoutOptions.Center,
						VerticalOptions = LayoutOptions.CenterAndExpand,
						WidthRequest = screenSize.Width,
						BackgroundColor = Definitions.Color200
					};

					background.Children.Add(backgroundContainer);


					var calendar = new XamForms.Controls.Calendar()
					{
						HorizontalOptions = LayoutOptions.EndAndExpand,
						SelectedDate = transactionsToDatePicker.Date,
						IsVisible = false
					};

					calendar.SelectedDate = transactionsToDatePicker.Date;
					ShowCalendarDelay(calendar);

					calendar.DateClicked += (sender, args) =>
					{
						transactionsToDateEdit.Text = args.DateTime.Date.ToString("D");
						transactionsToDatePicker.Date = args.DateTime;
						popUpLayout.DismissPopup();
					};

					backgroundContainer.Children.Add(calendar);

					popUpLayout.ShowPopup(background);
				};
				transactionsToDateEdit.GestureRecognizers.Add(frameTapGestureRecogniser);
			}

			var submitButton = new ALCButton
			{
				Text = " " + "TR-00213".Translation() + " ",
				HorizontalOptions = LayoutOptions.Center,
				VerticalOptions = LayoutOptions.Center,
				WidthRequest = 200,
				HeightRequest = 50,
				BorderRadius = 15
			};

			submitButton.Clicked += (sender, e) => {
				IsBusyLoading(true);
				// Dates go out as a four-digit year, month and day joined by hyphens. Task.Run
				// keeps the UI thread free while the busy indicator is showing.
				Task task = Task.Run(() => App.Session.SendTransactionReport(this, transactionsFromDatePicker.Date.ToString("yyyy-MM-dd"), transactionsToDatePicker.Date.ToString("yyyy-MM-dd")));
			};

			layout.Children.Add(submitButton);

			ALCTopMenu alcTopMenu = new ALCTopMenu(this, layout, Title, true, popUpLayout, true, false); 

			Content = alcTopMenu.popLayout;
        }
        /// <summary>
        /// Work is marshalled to the main thread because UI calls must run there. On success the
        /// alert is awaited before the page pops, so the user sees it first. On failure the busy
        /// state on layout is cleared and the page stays open for another try.
        /// </summary>
        public async void ShowSendReportResults(bool state)
		{
            Device.BeginInvokeOnMainThread(async () => {

				if (state) {
					await this.DisplayAlert("TR-00262".Translation(), "TR-00265".Translation(), "TR-00032".Translation());
					this.Navigation.PopAsync();

				} else {
					IsBusyLoading(false, false, layout);
					this.DisplayAlert("TR-00036".Translation(), "TR-00023".Translation(), "TR-00032".Translation());
				}
			});
		}
        /// <summary>
        /// Returning true after dismissing an open popup consumes the back press, so the first
        /// press closes the calendar and the page stays. Otherwise base handles the press and false
        /// is returned.
        /// </summary>
        protected override bool OnBackButtonPressed()
		{
			if (popUpLayout.IsPopupActive) {
				popUpLayout.DismissPopup();
				return true;
			} else {
				base.OnBackButtonPressed();
				return false;
			}
		}
    }
}
