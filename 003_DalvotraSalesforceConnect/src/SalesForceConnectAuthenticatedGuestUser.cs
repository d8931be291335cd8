/*
 * An immutable record of a guest user's username, password, token and environment. The private
 * setters mean the constructor sets all four exactly once.
 */
namespace Dalvotra.SalesforceConnect
{
	public class SalesForceConnectAuthenticatedGuestUser
	{
		public string Username { get; private set; }
		public string Password	{ get; private set; }
		public string Token	{ get; private set; }
		public SalesforceEnvironment EnvironmentType	{ get; private set; }

		public SalesForceConnectAuthenticatedGuestUser (string username, string password, string token, SalesforceEnvironment environmentType) {
			Username = username;
			Password = password;
			Token = token;
			EnvironmentType = environmentType;
		}
	}
}
