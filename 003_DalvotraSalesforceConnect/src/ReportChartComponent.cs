/*
 * Extends DescribeLayoutComponent with report-chart settings: size, title and context flags, a
 * context-filterable field, a caching flag, and an error string with a flag to hide the chart on
 * error.
 */
using System.Xml.Serialization;
using System.Net.Http;
using System.Net.Http.Headers;

namespace Dalvotra.SalesforceConnect
{
  [SalesforceAPIClass]
  public class ReportChartComponent : DescribeLayoutComponent
  {
    public bool cacheData { get; set; }

    public string contextFilterableField { get; set; }

    public string error { get; set; }

    public bool hideOnError { get; set; }

    public bool includeContext { get; set; }

    public bool showTitle { get; set; }

    public Dalvotra.SalesforceConnect.ReportChartSize size { get; set; }
  }
}
