/*
 * A file held as raw bytes, with a content type and a file name. inline has a separate virtual
 * inlineSpecified flag, and this class carries no SalesforceAPIClass marker.
 */
namespace Dalvotra.SalesforceConnect
{
  public class EmailFileAttachment : SalesforceBaseObject
  {
    public byte[] body { get; set; }

    public string contentType { get; set; }

    public string fileName { get; set; }

    public bool inline { get; set; }

    public virtual bool inlineSpecified { get; set; }
  }
}
