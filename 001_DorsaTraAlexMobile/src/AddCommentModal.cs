/*
 * A dimmed popup shown over PG_BarcodeDetail that asks for a comment on a status change. Back
 * closes it and puts the page's status back to pg.oldBarcodeStatus through SetStatus with false.
 * Next closes it and hands the entry's text, which may be empty, to pg.CreateBHWithComment
 * together with the status this popup was built with.
 */
using Xamarin.Forms;

namespace DorsaTra.AlexMobile
{
    public class AddCommentModal : Rg.Plugins.Popup.Pages.PopupPage
    {
		public AddCommentModal(PG_BarcodeDetail pg, string status)
        {
			// Half-transparent black over the page behind, so only the white card stands out.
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

			// The outer and inner layouts are both white with 10 units of padding, so the entry
			// sits 20 units inside the card's edge.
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

			// PopAsync is not awaited, so the status is reset while the popup is still animating
			// away.
			backmovingButton.Clicked += (sender, e) => {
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

			// The status passed on is the one given to the constructor, not one read back from the
			// page.
			nextButton.Clicked += (sender, e) => {
				Rg.Plugins.Popup.Services.PopupNavigation.PopAsync(true);
				pg.CreateBHWithComment(addCommentEntry.Text, status);
			};

			gridPayButton.Children.Add(nextButton);

			Content = container;
        }
    }
}
