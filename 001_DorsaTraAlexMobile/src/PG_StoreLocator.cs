/*
 * Builds a page that hosts a web view. With no parameters, it opens a store-locator URL whose
 * language comes from the stored user language, or for guests from the device language, and tracks
 * an analytics event. A parameter dictionary can override the title, URL and type. In "pdf" mode,
 * the content goes into a plain WebView with an optional Send button that mails the original URL.
 * Navigations to document-download URLs are handed to the platform createPDF.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;

using Xamarin.Forms;

namespace DorsaTra.AlexMobile
{
	public class PG_StoreLocator : ALCBasePage
	{
		string webUrl;

		public PG_StoreLocator(object parameters = null)
		{
			Title = Definitions.Translation("TR-00145");
			Icon = "iconStoreLocator.png";

			// Stays "en" when the user dictionary is null or lacks the language key.
			string language = "en";

			Dictionary<string, string> userInfo = App.Session.RetrieveCurrentUserDictionary();

			if (userInfo != null && userInfo.ContainsKey("UserInfo_userLanguage"))
			{
				language = userInfo["UserInfo_userLanguage"];
			}

			ALCUserType userType = App.Session.GetUserType();

			if (userType == ALCUserType.Guest_User)
			{
				language = DependencyService.Get<IApp>().RetrieveDeviceLanguage();

				// Guests use only the first two letters of the device language, so "fr-CA" becomes
				// "fr". Anything other than en, fr or tr then falls back to en.
				if (language.Length>2)
				{
					language = language.Substring(0,2);
				}

				if (language != "en" && language != "fr" && language != "tr")
				{
					language = "en";
				}
			}

			ALCLanguage languageType = Definitions.GetLanguage(language);
			// Only French maps to "fr-CA". Both inner branches give "en-CA", so English, Turkish
			// and every other language get "en-CA".
			webUrl = "http://m.storelocator.example/website/?lang=" + ((languageType == ALCLanguage.Fr) ? "fr-CA" : ((languageType == ALCLanguage.En) ? "en-CA" : "en-CA"));

			string webType = "Url";

			if (parameters != null)
			{
				Dictionary<string, object> paramDict = parameters as Dictionary<string, object>;

				// Any non-null parameters make "pdf" the default type unless "webType" overrides
				// it.
				webType = "pdf";

				if (paramDict.ContainsKey("title"))
				{
					Title = paramDict["title"] as string;
				}

				if (paramDict.ContainsKey("webUrl"))
				{
					webUrl = paramDict["webUrl"] as string;
				}

				if (paramDict.ContainsKey("webType"))
				{
					webType = paramDict["webType"] as string;
				}

				// "pdf" tracks nothing, "link" tracks a questions event that depends on guest
				// status, and any other type tracks no event.
				switch (webType)
				{
					case "pdf":
                        break;

					case "link":
                        if (userType == ALCUserType.Guest_User)
						{
							GASConnect.Track_App_Event("Menu", "Click", "Hors_Connexion_Questions", 76);
						} 
                        else 
                        {
							GASConnect.Track_App_Event("Menu", "Click", "Questions", 21);
                        }                       

                        break;
				}
            } 
            else
            {
				// Opened without parameters means the page is the store locator itself, so the
				// locator event is tracked.
				if (userType == ALCUserType.Guest_User) 
                {
                    GASConnect.Track_App_Event("Menu", "Click", "Hors_Connexion_Localisateur", 75);
                } 
                else 
                {
                    GASConnect.Track_App_Event("Menu", "Click", "Localisateur", 20);
                }
            }

			DependencyService.Get<IApp>().WriteToConsole("WebUrl ["+webUrl+"]");
			ALCWebView webView = new ALCWebView() {
				HorizontalOptions = LayoutOptions.FillAndExpand,
				VerticalOptions = LayoutOptions.FillAndExpand,
                Source = new UrlWebViewSource()
				{
                    Url = webUrl
				}
			};
			// The web view and its URL are also published on App's static fields with videostart
			// set, even in pdf mode where this view is not shown.
			App.videoView = webView;
            App.videourl = webUrl;
            App.videoView.Source = webView.Source;
			App.videostart = true;
			DependencyService.Get<IApp>().WriteToConsole("WebView Source ["+App.videourl+"]");
			webView.PropertyChanged += (object sender, PropertyChangedEventArgs e) => {
                // Size changes are ignored. Only a loss of focus matters, and it clears the
                // source.
                if (e.PropertyName == "Width" || e.PropertyName == "Height")
                {
                    return;
                }

                if (e.PropertyName == "IsFocused")
                {
                    // IsFocused is compared through its string form, so "False" matches a false
                    // bool.
                    if (webView.IsFocused.ToString() == "False")
                    {
                        webView.Source = "";
                    }
                }
            };
			webView.Navigated += OnNavigatedHandler;
			webView.Navigating += OnNavigatingHandler;

			StackLayout layoutWebView = new StackLayout()
			{
				HorizontalOptions = LayoutOptions.FillAndExpand,
				VerticalOptions = LayoutOptions.FillAndExpand,
			};

			AbsoluteLayout layoutControlPanel = new AbsoluteLayout()
			{
				HorizontalOptions = LayoutOptions.FillAndExpand,
				VerticalOptions = LayoutOptions.FillAndExpand
			};

			// In pdf mode, a plain WebView fills an AbsoluteLayout. The Send button sits at
			// 95%/97% proportional position with a fixed 80x40 size.
			if (webType == "pdf")
			{
				ALCButton buttonSend = new ALCButton()
				{
                    Text = "Send"
				};

				Dictionary<string, object> paramDict = parameters as Dictionary<string, object>;

                string subject = "";

                // The subject becomes "[itemName] pdfType", so "Menu" and "Recipe" give "[Menu]
                // Recipe". Without itemName it begins with a space.
                if (paramDict.ContainsKey("itemName"))
                {
                    subject = "["+paramDict["itemName"]+"]";
                }

                if (paramDict.ContainsKey("pdfType"))
                {
                    subject = subject + " " + paramDict["pdfType"];
                }

                buttonSend.Clicked += (object sender, EventArgs e) => {
                    // Mails originalWebUrl rather than webUrl. The button is added only when that
                    // key exists.
                    DependencyService.Get<IApp>().SendMail(paramDict["originalWebUrl"] as string, subject);
                };

                WebView webViewContent = new WebView()
				{
                    Source = new UrlWebViewSource()
					{
                        Url = webUrl
					},
					HorizontalOptions = LayoutOptions.FillAndExpand,
					VerticalOptions = LayoutOptions.FillAndExpand
				};

                layoutWebView.Children.Add(layoutControlPanel);
                layoutControlPanel.Children.Add(webViewContent,new Rectangle(0, 0, 1.0, 1.0),AbsoluteLayoutFlags.All);

				if (paramDict.ContainsKey("originalWebUrl"))
				{
					layoutControlPanel.Children.Add(buttonSend, new Rectangle (0.95, 0.97, 80, 40), AbsoluteLayoutFlags.PositionProportional);
				}
			}
			else
			{
				layoutWebView.Children.Add(webView);
			}

			// The top menu wraps the chosen layout, and its layoutBase becomes the page content.
			ALCTopMenu topMenu = new ALCTopMenu (this, layoutWebView, Title, false, null, true, true);


			Content = topMenu.layoutBase;
		}

		public void OnNavigatedHandler(object sender, WebNavigatedEventArgs args) {
		}

		public void OnNavigatingHandler(object sender, WebNavigatingEventArgs args) {

			// Any URL containing "document/download/" goes to createPDF with this page. The
			// navigation itself is not cancelled here.
			if (args.Url.Contains("document/download/")) {
				DependencyService.Get<IApp>().createPDF(args.Url, this);
			}
		}
	}
}
