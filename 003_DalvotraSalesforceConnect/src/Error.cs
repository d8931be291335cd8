/*
 * A message, a StatusCode value, and the names of the fields involved.
 */
namespace Dalvotra.SalesforceConnect
{
  [SalesforceAPIClass]
  public class Error : SalesforceBaseObject
  {
    public string[] fields { get; set; }

    public string message { get; set; }

    public StatusCode statusCode { get; set; }
  }
}
