/*
 * Groups the layouts with record-type mappings and a flag that tells whether a record type must be
 * chosen.
 */
namespace Dalvotra.SalesforceConnect
{
  [SalesforceAPIClass]
  public class DescribeLayoutResult : SalesforceBaseObject
  {
    public DescribeLayout[] layouts { get; set; }

    public RecordTypeMapping[] recordTypeMappings { get; set; }

    public bool recordTypeSelectorRequired { get; set; }
  }
}
