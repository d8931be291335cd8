/*
 * Swaps the content for a gap-free Grid that holds the old content and then the popup, which is
 * added last so it draws on top; DismissPopup empties the grid and restores the old content.
 */
using Xamarin.Forms;

namespace DorsaTra.AlexMobile
{
	/// <summary>
	/// Holds the page layout as Content; ShowPopup lays a view over it until DismissPopup.
	/// </summary>
	public class PopupLayout : ContentView
	{
		Grid overlay;
		View underPopup;
		View popup;

		public bool IsPopupActive
		{
			get { return popup != null && Content == overlay; }
		}

		public bool ShowPopup(View popupView)
		{
			DismissPopup();
			underPopup = Content;
			popup = popupView;
			Content = null;
			overlay = new Grid { RowSpacing = 0, ColumnSpacing = 0 };
			if (underPopup != null)
			{
				overlay.Children.Add(underPopup);
			}
			overlay.Children.Add(popupView);
			Content = overlay;
			return true;
		}

		public void DismissPopup()
		{
			// If Content was replaced from outside, the popup counts as inactive, and the saved
			// content is only forgotten, not restored.
			if (!IsPopupActive)
			{
				popup = null;
				return;
			}
			Content = null;
			overlay.Children.Clear();
			Content = underPopup;
			popup = null;
			underPopup = null;
			overlay = null;
		}
	}
}
