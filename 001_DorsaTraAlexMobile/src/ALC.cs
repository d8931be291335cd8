/*
 * Builds bordered horizontal rows of controls, and holds a plain record of barcode update fields.
 * Every ALCContainer constructor routes into Setup. Setup creates an outer horizontal row,
 * optionally framed by thin black side lines, with an inner vertical canvas in the middle. It then
 * appends that row to the given parent layout, if there is one.
 */
using Xamarin.Forms;

using SQLite;
using Newtonsoft.Json.Linq;
using Plugin.Media;
using Newtonsoft.Json;
using Plugin.Media.Abstractions;
using ZXing.Net.Mobile.Forms;
using ZXing;
using ZXing.Common;


namespace DorsaTra.AlexMobile
{
    /// <summary>
    /// Only public string fields and no logic; it carries the details of one barcode change.
    /// </summary>
    public class ALCUpdatedBarcode
    {
        public string Barcode;
        public string ItemNumber;
        public string MovedFrom;
        public string MovedTo;
        public string Pressure;
        public string UpdateType;
        public string Contact;
        public string Site;

    }

    public enum ALCContainerType
    {
        Simple
    }

    public class ALCContainer
    {
         StackLayout _main;
         StackLayout _canvas;

        /// <summary>
        /// Returns the outer row, not the inner canvas, so sizing or styling applied here affects
        /// the borders too. Content belongs in Canvas.
        /// </summary>
        public StackLayout CanvasOptions
        {
            get
            {
                return _main;
            }
        }

        public StackLayout Canvas
        {
            get
            {
                return _canvas;
            }
        }

        public ALCContainer()
        {
            // With no parent layout, the row is left detached, and the caller must add
            // CanvasOptions to a page itself.
            Setup(null, Color.Black, 1, 0);
        }
        public ALCContainer(StackLayout layout, Color cl, int val = 3, int width = 0, bool withBorders = true)
        {
            Setup(layout, cl, val, width, withBorders);
        }
        public ALCContainer(StackLayout layout)
        {
            Setup(layout, Color.Black, 3, 0);
        }
        public ALCContainer(StackLayout layout, int WidthBorderType, int radius, bool focusFlag)
        {
            Setup(layout, Color.Black, WidthBorderType, 0);
        }
        /// <summary>
        /// borderTop draws a line of colour cl above the row.
        /// </summary>
        public ALCContainer(StackLayout layout, Color cl, ALCContainerType type, bool borderTop = false)
        {
            // The line is added before Setup appends the row, so it sits directly above it in the
            // parent.
            if (borderTop && layout != null)
            {
                layout.Children.Add(new BoxView { HeightRequest = 1, BackgroundColor = cl, HorizontalOptions = LayoutOptions.Fill });
            }
            Setup(layout, cl, 3, 0);
        }

        private void Setup(StackLayout layout, Color cl, int val, int width, bool withBorders = true)
        {
            _main = new StackLayout { Orientation = StackOrientation.Horizontal, HorizontalOptions = LayoutOptions.Fill, Padding = new Thickness(0, 0, 0, 0), Spacing = 0 }; // will resize to available space 
            if (width > 0)
            {
                _main.WidthRequest = width;
            }

            // When borders are on, the row's children end up ordered left line, canvas, right
            // line. Each line is 1 unit wide and black, whatever colour was passed in.
            if (withBorders)
            {
                BoxView l = new BoxView();
                l.WidthRequest = 1;
                l.BackgroundColor = Color.Black;
                _main.Children.Add(l);
            }
            // FillAndExpand lets the canvas take all the width left between the two border lines.
            _canvas = new StackLayout() { Padding = new Thickness(0, 0, 0, 0), Spacing = 0, HorizontalOptions = LayoutOptions.FillAndExpand};
            _main.Children.Add(_canvas);
            if (withBorders)
            {
                BoxView r = new BoxView();
                r.WidthRequest = 1;
                r.BackgroundColor = Color.Black;
                _main.Children.Add(r);
            }
            if (layout != null)
            {
                layout.Children.Add(_main);
            }
        }
    }
}
