/*
 * Carries the password returned by a password reset, as a single string.
 */
using System.Xml.Serialization;
using System.Net.Http;
using System.Net.Http.Headers;

namespace Dalvotra.SalesforceConnect
{
  [SalesforceAPIClass]
  public class ResetPasswordResult : SalesforceBaseObject
  {
    public string password { get; set; }
  }
}
