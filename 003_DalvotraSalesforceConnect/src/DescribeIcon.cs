/*
 * Holds an icon url, a content type and a theme. Height and width are nullable ints, so a size
 * that is not given stays null rather than reading as zero.
 */
namespace Dalvotra.SalesforceConnect
{
  [SalesforceAPIClass]
  public class DescribeIcon : SalesforceBaseObject
  {
    public string contentType { get; set; }

    public int? height { get; set; }

    public string theme { get; set; }

    public string url { get; set; }

    public int? width { get; set; }
  }
}
