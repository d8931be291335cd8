using System.Xml.Serialization;
using System.Net.Http;
using System.Net.Http.Headers;

namespace Dalvotra.SalesforceConnect
{
  /// <summary>
  /// Outcome of deleting one record; errors explain why success is false.
  /// </summary>
  [SalesforceAPIClass]
  public class DeleteResult : SalesforceBaseObject
  {
    public Dalvotra.SalesforceConnect.Error[] errors;

    public string id;

    public bool success;
  }
}
