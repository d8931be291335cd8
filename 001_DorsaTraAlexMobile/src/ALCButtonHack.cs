/*
 * A StackLayout used as a tappable button, with a centred white label on a green background whose
 * taps are raised through Clicked. SetParameters replaces its children with a bordered frame and
 * moves the same label inside it, so Text and Clicked keep working afterwards.
 */
using System;
using Xamarin.Forms;

namespace DorsaTra.AlexMobile
{
    public class ALCButtonHack : StackLayout
    {
        /// <summary>
        /// The one label instance is kept for the control's lifetime; SetParameters moves it rather
        /// than creating a new one.
        /// </summary>
        Label lblText;
        TapGestureRecognizer tapGestureRecognizer;

        public string Text
        {
            get { return lblText.Text; }
            set { lblText.Text = value; }
        }

        public event EventHandler Clicked;

        public ALCButtonHack()
        {
            this.HorizontalOptions = LayoutOptions.FillAndExpand;
            this.BackgroundColor = Color.FromHex("22c064");

            this.Spacing = 0;

            lblText = new Label
            {
                TextColor = Color.FromHex("ffffff"),
                FontSize = 16,
                HorizontalOptions = LayoutOptions.Center,
                VerticalOptions = LayoutOptions.Center,
                LineBreakMode = LineBreakMode.WordWrap
            };
            this.Children.Add(lblText);

            tapGestureRecognizer = new TapGestureRecognizer();
            tapGestureRecognizer.Tapped += (s, e) =>
            {
                // With no subscribers the tap is ignored; the sender passed on is the recognizer's
                // sender, not this layout.
                if (Clicked != null)
                    Clicked(s, e);
            };

            this.GestureRecognizers.Add(tapGestureRecognizer);
        }

        public void SetParameters(Color borderColor, int borderWidth = 1, int height = 0, int fontSize = 16, bool showRightBorder = true, int internalPadding = 0, bool isWhiteText = true)
        {
            // This also detaches lblText, which is re-added inside the frame at the end; the tap
            // recognizer is not a child, so it survives.
            this.Children.Clear();

            StackLayout horBorderStackLayout = new StackLayout { Orientation = StackOrientation.Horizontal, HorizontalOptions = LayoutOptions.FillAndExpand, VerticalOptions = LayoutOptions.FillAndExpand, Spacing = 0 };
            // Top and bottom borders are BoxViews borderWidth tall; the middle row holds the side
            // strips and the content.
            this.Children.Add(new BoxView { HeightRequest = borderWidth, BackgroundColor = borderColor });
            this.Children.Add(horBorderStackLayout);
            this.Children.Add(new BoxView { HeightRequest = borderWidth, BackgroundColor = borderColor });

            StackLayout iconTextStackLayout = new StackLayout { Orientation = StackOrientation.Vertical, HorizontalOptions = LayoutOptions.FillAndExpand, VerticalOptions = LayoutOptions.FillAndExpand, Spacing = 0 };
            // For example, internalPadding 8 gives 8 on every side, while 0 or less gives 10
            // horizontally and 5 vertically.
            iconTextStackLayout.Padding = (internalPadding > 0) ? new Thickness(internalPadding, internalPadding, internalPadding, internalPadding) : new Thickness(10, 5, 10, 5);
            if (height > 0)
                iconTextStackLayout.HeightRequest = height;

            lblText.FontSize = fontSize;

            // Passing true leaves the current colour as it is rather than resetting it to white.
            if (!isWhiteText)
            {
                lblText.TextColor = Color.FromHex("333333");
            }

            horBorderStackLayout.Children.Add(new BoxView { WidthRequest = borderWidth, BackgroundColor = borderColor });
            horBorderStackLayout.Children.Add(iconTextStackLayout);
            if (showRightBorder)
                horBorderStackLayout.Children.Add(new BoxView { WidthRequest = borderWidth, BackgroundColor = borderColor });

            iconTextStackLayout.Children.Add(lblText);
        }
    }
}
