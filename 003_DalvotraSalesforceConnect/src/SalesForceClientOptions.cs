/*
 * Collects the settings a client needs to connect: client id, secret, redirect URL, environment
 * type, optional custom login URLs and web service name, and stored guest-user credentials for
 * each environment. The parameterized constructor sets most of these. Guest users are added
 * afterwards through the two Set methods, which write into one shared dictionary keyed by
 * environment. AuthenticatedGuestUser reads back the entry for the environment chosen at
 * construction.
 */
using System.Collections.Generic;

namespace Dalvotra.SalesforceConnect {
	public class SalesForceClientOptions {

		public string Language { get; set; }
		public string ClientId { get; set; }
		public string ClientSecret { get; set; }
		public string RedirectUrl { get; set; }
		public SalesforceEnvironment EnvironmentType { get; set; }


		/// <summary>
		/// Created lazily by both accessors below, so they never read it while null. It holds at
		/// most one user per environment because the setters overwrite by key.
		/// </summary>
		Dictionary<SalesforceEnvironment, SalesForceConnectAuthenticatedGuestUser> _authenticatedGuestUserDictionary { get; set; }
		/// <summary>
		/// Returns null when no Production entry has been stored. Setting the property replaces any
		/// earlier entry, and null can be stored this way too.
		/// </summary>
		SalesForceConnectAuthenticatedGuestUser authenticatedGuestUserProduction
		{
			get
			{
				if (_authenticatedGuestUserDictionary == null)
				{
					_authenticatedGuestUserDictionary = new Dictionary<SalesforceEnvironment, SalesForceConnectAuthenticatedGuestUser>();
				}
				if (_authenticatedGuestUserDictionary.ContainsKey( SalesforceEnvironment.Production))
				{
					return _authenticatedGuestUserDictionary [SalesforceEnvironment.Production];
				}
				return null;
			}
			set
			{
				if (_authenticatedGuestUserDictionary == null)
				{
					_authenticatedGuestUserDictionary = new Dictionary<SalesforceEnvironment, SalesForceConnectAuthenticatedGuestUser>();
				}
				_authenticatedGuestUserDictionary [SalesforceEnvironment.Production] = value;
			}
		}
		SalesForceConnectAuthenticatedGuestUser authenticatedGuestUserSandbox
		{
			get
			{
				if (_authenticatedGuestUserDictionary == null)
				{
					_authenticatedGuestUserDictionary = new Dictionary<SalesforceEnvironment, SalesForceConnectAuthenticatedGuestUser>();
				}
				if (_authenticatedGuestUserDictionary.ContainsKey( SalesforceEnvironment.Sandbox))
				{
					return _authenticatedGuestUserDictionary [SalesforceEnvironment.Sandbox];
				}
				return null;
			}
			set
			{
				if (_authenticatedGuestUserDictionary == null)
				{
					_authenticatedGuestUserDictionary = new Dictionary<SalesforceEnvironment, SalesForceConnectAuthenticatedGuestUser>();
				}
				_authenticatedGuestUserDictionary [SalesforceEnvironment.Sandbox] = value;
			}
		}

		/// <summary>
		/// Set only by the parameterized constructor; with the parameterless constructor it keeps
		/// the enum's default value.
		/// </summary>
		SalesforceEnvironment authenticatedGuestUserEnvironmentType{ get; set; }


		/// <summary>
		/// For example, with the type set to Sandbox and only SetAuthenticatedGuestUserProduction
		/// called, this returns null. Any environment other than Production or Sandbox also returns
		/// null.
		/// </summary>
		public SalesForceConnectAuthenticatedGuestUser AuthenticatedGuestUser
		{
			get
			{
				SalesForceConnectAuthenticatedGuestUser a = null;
				if (authenticatedGuestUserEnvironmentType == SalesforceEnvironment.Production)
				{
					a = authenticatedGuestUserProduction;
				}
				else if (authenticatedGuestUserEnvironmentType == SalesforceEnvironment.Sandbox)
				{
					a = authenticatedGuestUserSandbox;
				}
				return a;
			}
		}

		string CustomEnvironmentUrlSandbox{ get; set; }
		string CustomEnvironmentUrlProduction{ get; set; }

		public string CustomWebServiceName{ get; set; }

		/// <summary>
		/// Every EnvironmentType other than CustomLinkProduction returns the sandbox URL, so the
		/// result is null when no sandbox URL was given.
		/// </summary>
		public string CustomEnvironmentUrl	{
			get {
				if (EnvironmentType == SalesforceEnvironment.CustomLinkProduction) {
					return CustomEnvironmentUrlProduction;
				} else {
					return CustomEnvironmentUrlSandbox;
				}
			}
		}

		public SalesForceClientOptions() {
			
		}
		/// <summary>
		/// Null or empty custom URLs and service name are skipped, which leaves those properties
		/// null. The last parameter only selects which stored guest user is returned; it stores no
		/// user.
		/// </summary>
		public SalesForceClientOptions(string cliendId, string clientSecret, string redirectUrl, SalesforceEnvironment environmentType, string customLoginUrlProduction = null, string customLoginUrlSandbox = null, string customWebServiceName = null, SalesforceEnvironment AuthenticatedGuestApiUserEnvironmentType = SalesforceEnvironment.Production)
		{
			ClientId = cliendId;
			ClientSecret = clientSecret;
			RedirectUrl = redirectUrl;
			EnvironmentType = environmentType;

			if (!string.IsNullOrEmpty (customLoginUrlProduction)) {
				CustomEnvironmentUrlProduction = customLoginUrlProduction;
			}
			if (!string.IsNullOrEmpty (customLoginUrlSandbox)) {
				CustomEnvironmentUrlSandbox = customLoginUrlSandbox;
			}

			if (!string.IsNullOrEmpty (customWebServiceName)) {
				CustomWebServiceName = customWebServiceName;
			}

			authenticatedGuestUserEnvironmentType = AuthenticatedGuestApiUserEnvironmentType;

		}
		public void SetAuthenticatedGuestUserProduction(SalesForceConnectAuthenticatedGuestUser au){
			authenticatedGuestUserProduction = au;
		}

		public void SetAuthenticatedGuestUserSandbox(SalesForceConnectAuthenticatedGuestUser au){
			authenticatedGuestUserSandbox = au;
		}


	}
}
