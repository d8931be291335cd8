/*
 * Bundles compact layouts with record-type mappings. The default layout is given as an id string
 * rather than as a reference, so finding it means comparing that id against each layout's id.
 */
namespace Dalvotra.SalesforceConnect
{
  [SalesforceAPIClass]
  public class DescribeCompactLayoutsResult : SalesforceBaseObject
  {
    public DescribeCompactLayout[] compactLayouts { get; set; }

    public string defaultCompactLayoutId { get; set; }

    public RecordTypeCompactLayoutMapping[] recordTypeCompactLayoutMappings { get; set; }
  }
}
