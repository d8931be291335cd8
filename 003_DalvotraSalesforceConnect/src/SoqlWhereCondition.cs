/*
 * Empty base type that lets the different condition classes be stored in one array.
 */
using System.Xml.Serialization;
using System.Net.Http;
using System.Net.Http.Headers;

namespace Dalvotra.SalesforceConnect
{
  [SalesforceAPIClass]
  public class SoqlWhereCondition
  {
  }
}
