/*
 * A call type within DescribeSoftphoneLayoutResult. It holds info fields, screen pop options and a
 * screenPopsOpenWithin string, plus sections that each tie an entity name to layout items.
 */
namespace Dalvotra.SalesforceConnect
{
  [SalesforceAPIClass]
  public class DescribeSoftphoneLayoutCallType : SalesforceBaseObject
  {
    public DescribeSoftphoneLayoutInfoField[] infoFields { get; set; }

    public string name { get; set; }

    public DescribeSoftphoneScreenPopOption[] screenPopOptions { get; set; }

    public string screenPopsOpenWithin { get; set; }

    public DescribeSoftphoneLayoutSection[] sections { get; set; }
  }
}
