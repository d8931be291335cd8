/*
 * Root of a softphone layout: an id, a name and an array of call types, each of which holds its
 * own sections.
 */
namespace Dalvotra.SalesforceConnect
{
  [SalesforceAPIClass]
  public class DescribeSoftphoneLayoutResult : SalesforceBaseObject
  {
    public DescribeSoftphoneLayoutCallType[] callTypes { get; set; }

    public string id { get; set; }

    public string name { get; set; }
  }
}
