/*
 * A popup that dims the page to 30% black and shows a 35-unit black spinner while work runs; a tap
 * on the dimmed area closes it only when isBackgroundClickable was true.
 */
using Xamarin.Forms;

namespace DorsaTra.AlexMobile
{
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
		/// Returning false keeps the popup open; otherwise the popup library's own handling of a
		/// background tap decides.
		/// </summary>
		protected override bool OnBackgroundClicked()
		{
			if (_isBackgroundClickable)
				return base.OnBackgroundClicked();
			return false;
		}
	}
}
