/*
 * Three strings that describe a screen pop: the match type, the pop type and the pop data.
 */
namespace Dalvotra.SalesforceConnect
{
  [SalesforceAPIClass]
  public class DescribeSoftphoneScreenPopOption : SalesforceBaseObject
  {
    public string matchType { get; set; }

    public string screenPopData { get; set; }

    public string screenPopType { get; set; }
  }
}
