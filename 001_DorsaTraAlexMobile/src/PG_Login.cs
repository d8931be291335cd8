/*
 * Shows a login page built around a WebView and turns the OAuth redirect it reaches into a saved
 * Salesforce user. The constructor reads "webUrl" from its parameters and calls DisplayLogin,
 * which fills the endpoint fields, creates a random state value, builds the authorize URL and
 * hooks the web view's navigation events. Both events go to HandleNavigation. A URL carrying
 * access_token is decoded and handed straight to SaveAccessToken. A URL carrying a code is first
 * exchanged for a token by RequestAccessToken. SaveAccessToken fetches user info, builds
 * CurrentUser and stores it through App.Session. DisplayLogin must run first, because every later
 * step reads the fields it sets.
 */
using System;
using System.Net.Http;
using Xamarin.Forms;
using System.Collections.Generic;
using Dalvotra.SalesforceConnect;
using System.Net;
using Rg.Plugins.Popup.Services;


namespace DorsaTra.AlexMobile
{
	public class PG_Login : ALCBasePage
	{


		private Uri authorizeUrl;
		private Uri redirectUrl;
		private Uri accessTokenUrl;
		private string clientId;
		private string clientSecret;
		private string scope;
		/// <summary>
		/// Stays null until DisplayLogin runs, and HasExpectedState rejects every response while it
		/// is null or empty.
		/// </summary>
		private string requestState;

		private WebView webView;
		EnvironmentSelectAction action;

		/// <summary>
		/// Reads and writes App.Session.CurrentUser directly, so assigning it here replaces the
		/// session's user.
		/// </summary>
		public ISalesforceUser CurrentUser
		{
			get { return App.Session.CurrentUser; }
			set { App.Session.CurrentUser = value; }
		}

		private SalesForceClientOptions Options
		{
			get { return App.Salesforce.Authenticator.Options; }
		}


		/// <summary>
		/// parameters must be a Dictionary&lt;string, object&gt; holding "webUrl". Otherwise the
		/// page shows only an error label instead of the login view.
		/// </summary>
		public PG_Login( object parameters = null )
		{

			Title = Definitions.Translation("TR-00160");

			bool missingParameter = false ;

			if ( parameters != null )
			{
				Dictionary<string, object> ParamForPage = parameters as Dictionary<string, object>;

				if ( ParamForPage.ContainsKey("webUrl") )
				{
					DisplayLogin(ParamForPage["webUrl"] as string);
				}
				else {
					missingParameter = true ;
				}
			}

			else {
				missingParameter = true ;
			}

			if (missingParameter) {
				// -- Something went wrong.
				this.Content = new Label {Text = "Something went wrong."};
			}
		}


		/// Method assigns values to our Global variables (end-point URL's and
		/// constants) and displays a login webview.
		public void DisplayLogin(string webUrl) {

			// webUrl must be an absolute URI or the Uri constructor throws.
			authorizeUrl = new Uri(webUrl);
			clientId = "YOUR_CLIENT_ID";
			clientSecret = "YOUR_CLIENT_SECRET";
			redirectUrl = new Uri("sfdc://success");
			scope = "api refresh_token";
			// appModeIsProduction decides whether the code exchange in RequestAccessToken goes to
			// the production or the sandbox token endpoint.
			accessTokenUrl = new Uri( (App.Session.appModeIsProduction) ? App.Session.TOKEN_URL_PRODUCTION : App.Session.TOKEN_URL_SANDBOX );


			// -- Create a random requestState for protecting against cross-site request forgery attacks.
			requestState = Guid.NewGuid().ToString("N");


			// -- Display Login Content.
			var url = BuildLoginUrl(authorizeUrl.AbsoluteUri);

			webView = new WebView {
				HorizontalOptions = LayoutOptions.FillAndExpand,
				VerticalOptions = LayoutOptions.FillAndExpand,
				Source = new UrlWebViewSource {
					Url = url.ToString()
				},
			};

			webView.PropertyChanged += (sender, e) => {
			};

			webView.Navigated += OnNavigatedHandler;
			webView.Navigating += OnNavigatingHandler;


			var stackLayout = new StackLayout {
				HorizontalOptions = LayoutOptions.FillAndExpand,
				VerticalOptions = LayoutOptions.FillAndExpand,
			};

			// -- Define the inner stack that houses the buttons
			var innerStack = new StackLayout {
				HorizontalOptions = LayoutOptions.FillAndExpand,
				Orientation = Xamarin.Forms.StackOrientation.Horizontal,
				Padding = new Thickness(5, 5, 5, 0)
			};

			// Added in this order, the button row sits above the web view.
			stackLayout.Children.Add (innerStack);    // -- Inner Stack
			stackLayout.Children.Add (webView);       // -- Webview

			var signUpButton = new ALCButton { Text = Definitions.Translation("TR-00212"), HorizontalOptions = LayoutOptions.FillAndExpand };
			signUpButton.Clicked += delegate(object sender, EventArgs args) {
				Navigation.PushAsync(new PG_SignUp());
			};

			innerStack.Children.Add (signUpButton);


			ALCTopMenu mainMenu = new ALCTopMenu(this,stackLayout,Title,false,null,false,true);
			Content = mainMenu.layoutBase;

		}


		/// <summary>
		/// Each value is escaped. For example, scope "api refresh_token" goes through
		/// WebUtility.UrlEncode as "api+refresh_token", and the redirect's ':' and '/' are
		/// percent-encoded. response_type is fixed to "token".
		/// </summary>
		private Uri BuildLoginUrl(string urlDomain) {
			return new Uri(
				string.Format("{0}?client_id={1}&redirect_uri={2}&response_type={3}&scope={4}&state={5}",
					urlDomain,
					Uri.EscapeDataString(clientId),
					Uri.EscapeDataString(redirectUrl.AbsoluteUri),
					"token",
					WebUtility.UrlEncode(scope),
					Uri.EscapeDataString(requestState)));
		}


		/// <summary>
		/// Navigating and Navigated both forward here, so the redirect is caught whichever event
		/// reports it, and the same URL may be handled twice.
		/// </summary>
		public void OnNavigatedHandler(object sender, WebNavigatedEventArgs args)
		{
			HandleNavigation(sender, args, null);
		}

		public void OnNavigatingHandler(object sender, WebNavigatingEventArgs args)
		{
			HandleNavigation(sender, null, args);
		}

		private void HandleNavigation(
			object sender,
			WebNavigatedEventArgs args_navigated = null,
			WebNavigatingEventArgs args_navigating = null)
		{
			// -- Catch BOTH arguments.
			var urlString = (args_navigated != null) ? args_navigated.Url : (args_navigating != null) ? args_navigating.Url : null;
			if (String.IsNullOrEmpty(urlString)) {
				return;
			}

			// "access_token" is tested before "code", so a URL holding both takes the token
			// branch. Any URL merely containing the text "code" enters the second branch, but acts
			// only if a real "code" key and a matching state are present.
			if (urlString.Contains("access_token"))
			{
				var queryString = urlString;

				// -- Mobile OAuth Flow -->
				Dictionary<string, string> queryValues;
				if (queryString.Contains("success/#"))
				{
					var parametersArray = queryString.Split(new[] { "success/#" }, StringSplitOptions.None);
					if (parametersArray.Length == 2)
					{
						queryString = parametersArray[1];
					}

				}

				// A '{' anywhere marks the text as JSON. Otherwise it is read as form pairs.
				queryValues = queryString.Contains("{") ? JsonDecode(queryString) : FormDecode(queryString);

				if (!HasExpectedState(queryValues))
				{
					return;
				}

				SaveAccessToken (queryValues);

			}
			else if (urlString.Contains("code"))
			{
				// getUrlParameters does not unescape, so code is unescaped here before it is
				// form-encoded again.
				var queryValues = getUrlParameters(urlString);

				// State is compared in its raw, still-escaped form, while code is unescaped:
				// "aP%3D" becomes "aP=".
				if (queryValues.ContainsKey("code") && HasExpectedState(queryValues))
				{
					var code = Uri.UnescapeDataString(queryValues["code"]);

					var accessTokenQuery = new Dictionary<string, string>
					{
						{"grant_type", "authorization_code"},
						{"code", code},
						{"redirect_uri", redirectUrl.AbsoluteUri},
						{"client_id", clientId},
					};
						
					// client_secret is added to the form only when it is non-empty.
					if (!string.IsNullOrEmpty(clientSecret))
					{
						accessTokenQuery["client_secret"] = clientSecret;
					}
					RequestAccessToken(accessTokenQuery);				
				}

			} else {
				// -- login page, we should make it visible.
				webView.IsVisible = true;
			}
		}

		/// <summary>
		/// Returns true only when a state was generated, the response carries a "state" key, and
		/// the two match exactly by ordinal comparison.
		/// </summary>
		private bool HasExpectedState(Dictionary<string, string> values)
		{
			string returnedState;
			return !string.IsNullOrEmpty(requestState)
				&& values.TryGetValue("state", out returnedState)
				&& string.Equals(returnedState, requestState, StringComparison.Ordinal);
		}

		private void RequestAccessToken(Dictionary<string, string> queryValues)
		{
			var formEncodedQueryValues = WebUtilities.FormEncode(queryValues);
			// The response is used as soon as this returns, so the exchange runs within the
			// navigation handler.
			var responseResult = SoapPod.RequestAuthToken (accessTokenUrl.OriginalString, formEncodedQueryValues);
			var response = responseResult.ResponseString;

			// A JSON error yields only "error" and "error_description", which makes the next check
			// return early and leave the user unsaved. A response that is neither an error nor a
			// token throws.
			var tokenInfo = response.Contains("{") ? JsonDecode(response) : FormDecode(response);

			if (tokenInfo.ContainsKey("error"))
			{
				return;
			}
			else
			{
				if (tokenInfo.ContainsKey("access_token"))
				{
					SaveAccessToken(tokenInfo);
				}
				else
				{
					throw new Exception("Expected access_token in access token response, but did not receive one.");
				}
			}
		}

		/// <summary>
		/// data must hold both "access_token" and "instance_url", or the dictionary indexer throws.
		/// If SoapAPI is null or GetUserInfo returns null, nothing is saved.
		/// </summary>
		private void SaveAccessToken(Dictionary<string, string> data)
		{

			SoapPod response = null;

			if( App.Salesforce.SoapAPI != null )
			{
				response = App.Salesforce.SoapAPI.GetUserInfo (data["access_token"], data["instance_url"]);
			}

			if (response == null)
			{
				return;
			}

			var getUserInfoResultRes = (GetUserInfoResult)response.ResponseObject;
			var salesforceUser = new SalesforceUser("", data, getUserInfoResultRes);

			CurrentUser = salesforceUser;
			// Client id, secret, redirect and environment come from the authenticator's Options,
			// not from this page's own clientId and clientSecret fields.
			CurrentUser.ClientId = Options.ClientId;
			CurrentUser.ClientSecret = Options.ClientSecret;
			CurrentUser.RedirectUrl = Options.RedirectUrl;
			CurrentUser.EnvironmentType = Options.EnvironmentType;
			CurrentUser.CustomEnvironmentUrl = Options.CustomEnvironmentUrl;

			// The user is stored, CollectOtherUserFields runs, and then the user is stored again,
			// so the saved copy is written after that call.
			App.Session.SaveUser(CurrentUser.ToString());
			App.Session.CollectOtherUserFields();
			App.Session.SaveUser(CurrentUser.ToString());

			SalesForceConnectUtilities.SFCDebug("SFDC CurrentUser saved");

			App.RefreshMenu ();

		}



		private Dictionary<string,string> getUrlParameters(string urlString) {
			Dictionary<string,string> parametersToReturn = new Dictionary<string, string>() ;

			// Only a URL with exactly one '?' yields parameters. Otherwise the result is empty.
			var parametersArray = urlString.Split(new[] { '?' });
			if (parametersArray.Length == 2)
			{
				string [] arrayParam = parametersArray.GetValue(1).ToString().Split(new[] { '&' });

				foreach(string param in arrayParam) {

					string[] valueParam = param.ToString().Split(new[] { '=' });

					// A pair with more than one '=' is dropped. A repeated key makes
					// Dictionary.Add throw.
					if(valueParam.Length == 2)
					{
						parametersToReturn.Add(valueParam[0],valueParam[1]);
					}
					else if(valueParam.Length == 1)
					{
						parametersToReturn.Add(valueParam[0],"");
					}
				}

			}
			return parametersToReturn;
		}

		private Dictionary<string, string> JsonDecode(string encodedString)
		{
			var dictionary = new Dictionary<string, string>();
			var loginStringJson = DependencyService.Get<IApp>().ParseLoginJson(encodedString) as LoginObject;
			// If the platform parser returns no LoginObject, the result is empty, so the state
			// check fails later.
			if (loginStringJson != null)
			{
				if (!string.IsNullOrEmpty(loginStringJson.error))
				{
					dictionary["error"] = loginStringJson.error;
					dictionary["error_description"] = loginStringJson.errorDescription;
				}
				else
				{
					// Only non-empty fields are copied, so a missing key means the value was
					// absent or empty.
					if (!string.IsNullOrEmpty(loginStringJson.id))
						dictionary["id"] = loginStringJson.id;
					if (!string.IsNullOrEmpty(loginStringJson.issued_at))
						dictionary["issued_at"] = loginStringJson.issued_at;
					if (!string.IsNullOrEmpty(loginStringJson.scope))
						dictionary["scope"] = loginStringJson.scope;
					if (!string.IsNullOrEmpty(loginStringJson.instance_url))
						dictionary["instance_url"] = loginStringJson.instance_url;
					if (!string.IsNullOrEmpty(loginStringJson.refresh_token))
						dictionary["refresh_token"] = loginStringJson.refresh_token;
					if (!string.IsNullOrEmpty(loginStringJson.signature))
						dictionary["signature"] = loginStringJson.signature;
					if (!string.IsNullOrEmpty(loginStringJson.access_token))
						dictionary["access_token"] = loginStringJson.access_token;
					if (!string.IsNullOrEmpty(loginStringJson.state))
						dictionary["state"] = loginStringJson.state;
					if (!string.IsNullOrEmpty(loginStringJson.token_type))
						dictionary["token_type"] = loginStringJson.token_type;
					if (!string.IsNullOrEmpty(loginStringJson.force_expiry))
						dictionary["force_expiry"] = loginStringJson.force_expiry;

				}
			}
			return dictionary;
		}

		private Dictionary<string, string> FormDecode(string encodedString)
		{
			var loginObject = new Dictionary<string, string>();
			// Only one leading '?' or '#' is removed.
			if (encodedString.StartsWith("?") || encodedString.StartsWith("#"))
				encodedString = encodedString.Substring(1);
			foreach (string pair in encodedString.Split(AmpersandChars))
			{
				var splittedValues = pair.Split(EqualsChars);
				var key = Uri.UnescapeDataString(splittedValues[0]);
				// Keys and values are unescaped. For "a=b=c" the value is "b" and the rest is
				// dropped, and a pair with no '=' gets "".
				var value = (splittedValues.Length > 1) ? Uri.UnescapeDataString(splittedValues[1]) : "";

				// Unlike getUrlParameters, a repeated key overwrites the earlier value, so the
				// last one wins.
				loginObject[key] = value;
			}

			return loginObject;
		}

		/// <summary>
		/// Shared separator arrays for FormDecode's Split calls, so no new array is created for
		/// each split.
		/// </summary>
		static readonly char[] AmpersandChars = new char[] { '&' };
		static readonly char[] EqualsChars = new char[] { '=' };


	}
}
