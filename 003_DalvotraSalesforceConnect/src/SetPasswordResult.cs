/*
 * Declares no members; only its type and base class carry meaning.
 */
using System.Xml.Serialization;
using System.Net.Http;
using System.Net.Http.Headers;

namespace Dalvotra.SalesforceConnect
{
  [SalesforceAPIClass]
  public class SetPasswordResult : SalesforceBaseObject
  {
  }
}
