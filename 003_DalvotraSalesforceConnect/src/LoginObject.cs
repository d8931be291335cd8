/*
 * Holds the fields of a token or login response as plain strings, including error and
 * errorDescription for a failed attempt, and formats all of them for logging. Every value is kept
 * as text and none is parsed, including issued_at.
 */
using System.Net.Http;
using System.Net.Http.Headers;

namespace Dalvotra.SalesforceConnect
{
	[SalesforceAPIClass]
	public class LoginObject
	{
		public string id { get; set; }
		public string issued_at { get; set; }
		public string scope { get; set; }
		public string instance_url { get; set; }
		public string refresh_token { get; set; }
		public string signature { get; set; }
		public string access_token { get; set; }
		public string state { get; set; }
		public string token_type { get; set; }
		public string force_expiry { get; set; }

		public string error { get; set; }
		public string errorDescription { get; set; }

		/// <summary>
		/// Writes all twelve properties in declaration order, access_token and refresh_token
		/// included. string.Format prints null arguments as empty text.
		/// </summary>
		public override string ToString ()
		{
			return string.Format ("[LoginObject: id={0}, issued_at={1}, scope={2}, instance_url={3}, refresh_token={4}, signature={5}, access_token={6}, state={7}, token_type={8},force_expiry={9}, error={10}, errorDescription={11}]", id, issued_at, scope, instance_url, refresh_token, signature, access_token, state, token_type, force_expiry, error, errorDescription);
		}
	}

}
