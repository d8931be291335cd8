/*
 * A field name paired with its default value, both held as strings.
 */
namespace Dalvotra.SalesforceConnect
{
  [SalesforceAPIClass]
  public class DescribeQuickActionDefaultValue : SalesforceBaseObject
  {
    public string defaultValue { get; set; }

    public string field { get; set; }
  }
}
