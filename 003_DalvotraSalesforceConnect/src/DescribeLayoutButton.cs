/*
 * Describes a button or link together with its window display options. Each of the nullable
 * members behavior, contentSource, height, width and windowPosition has a separate virtual bool
 * companion ending in Specified. Setting a value does not change its flag, so a caller sets both.
 * The bool? window options have no companion flag, because null already marks them as not given.
 */
namespace Dalvotra.SalesforceConnect
{
  [SalesforceAPIClass]
  public class DescribeLayoutButton : SalesforceBaseObject
  {
    public WebLinkWindowType? behavior { get; set; }

    /// <summary>
    /// The flag is virtual, so a subclass may override how it is stored or read.
    /// </summary>
    public virtual bool behaviorSpecified { get; set; }

    public DescribeColor[] colors { get; set; }

    public string content { get; set; }

    public WebLinkType? contentSource { get; set; }

    public virtual bool contentSourceSpecified { get; set; }

    public bool custom { get; set; }

    public string encoding { get; set; }

    public int? height { get; set; }

    public virtual bool heightSpecified { get; set; }

    public DescribeIcon[] icons { get; set; }

    public string label { get; set; }

    public bool? menubar { get; set; }

    public string name { get; set; }

    public bool overridden { get; set; }

    public bool? resizeable { get; set; }

    public bool? scrollbars { get; set; }

    public bool? showsLocation { get; set; }

    public bool? showsStatus { get; set; }

    public bool? toolbar { get; set; }

    public string url { get; set; }

    public int? width { get; set; }

    public virtual bool widthSpecified { get; set; }

    public WebLinkPosition? windowPosition { get; set; }

    public virtual bool windowPositionSpecified { get; set; }
  }
}
