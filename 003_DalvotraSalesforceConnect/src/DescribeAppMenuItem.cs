namespace Dalvotra.SalesforceConnect
{
  /// <summary>
  /// Every member is private, so nothing outside this class can read or set these values.
  /// </summary>
  [SalesforceAPIClass]
  public class DescribeAppMenuItem : SalesforceBaseObject
  {
    private DescribeColor[] colors { get; set; }

    private string content { get; set; }

    private DescribeIcon[] icons { get; set; }

    private string label { get; set; }

    private string name { get; set; }

    private string type { get; set; }

    private string url { get; set; }
  }
}
