/*
 * A WebView subclass that adds a bindable string Uri property, so the address can be set through
 * data binding.
 */
using System;
using Xamarin.Forms;

namespace DorsaTra.AlexMobile
{
    public class PDFCustomWebView : WebView
    {

        #region Bindable Property

        /// <summary>
        /// Registered under the name Uri with no default value, so reading it before any set
        /// returns null.
        /// </summary>
        public static readonly BindableProperty UriProperty = BindableProperty.Create(nameof(Uri), typeof(string), typeof(PDFCustomWebView));
        #endregion
        public string Uri
        {
            get { return (string)GetValue(UriProperty); }
            set { SetValue(UriProperty, value); }
        }
    }
}
