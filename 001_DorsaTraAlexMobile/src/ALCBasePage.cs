using Xamarin.Forms;

namespace DorsaTra.AlexMobile
{
	/// <summary>
	/// Base of the app's pages: IsBusyLoading swaps the page content for a spinner (or the splash)
	/// and back.
	/// </summary>
	public class ALCBasePage : ContentPage
	{
		View busyView;
		View contentBeforeBusy;

		public ALCBasePage() : base()
		{
		}

		/// <summary>
		/// true: the content is kept and replaced by a spinner, or by the logo splash when showSplash.
		/// false: the content kept when the spinner came up, else oldContent, else layout, is shown;
		/// a page that is not busy is left as it is.
		/// </summary>
		public void IsBusyLoading(bool isBusy, bool showSplash = false, StackLayout layout = null, View oldContent = null)
		{
			if (isBusy)
			{
				if (Content != busyView)
				{
					contentBeforeBusy = Content;
				}
				var busyLayout = new StackLayout
				{
					VerticalOptions = LayoutOptions.FillAndExpand,
					HorizontalOptions = LayoutOptions.FillAndExpand,
					BackgroundColor = Color.White,
					Padding = new Thickness(40)
				};
				if (showSplash)
				{
					busyLayout.Children.Add(new Image
					{
						Aspect = Aspect.AspectFit,
						VerticalOptions = LayoutOptions.CenterAndExpand,
						Source = ImageSource.FromResource("DorsaTra.AlexMobile.Images.menuTopLogo.png")
					});
				}
				busyLayout.Children.Add(new ActivityIndicator
				{
					IsRunning = true,
					Color = Definitions.ColorBrandBlue,
					VerticalOptions = showSplash ? LayoutOptions.Start : LayoutOptions.CenterAndExpand
				});
				busyView = busyLayout;
				Content = busyView;
				return;
			}

			if (busyView == null || Content != busyView)
			{
				return;
			}
			View restored = contentBeforeBusy ?? oldContent ?? layout;
			busyView = null;
			contentBeforeBusy = null;
			if (restored != null)
			{
				Content = restored;
			}
		}
	}
}
