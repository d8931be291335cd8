/*
 * Holds the code, message, and row and column position of an invalid-object fault; SalesforceFault
 * exposes one through its detail property.
 */
using System.Xml.Serialization;
using System.Net.Http;
using System.Net.Http.Headers;

namespace Dalvotra.SalesforceConnect
{
  public class InvalidSObjectFault
  {
    public string exceptionCode { get; set; }
    public string exceptionMessage { get; set; }
    public int row { get; set; }
    public int column { get; set; }
	}
}
