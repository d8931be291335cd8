/*
 * Carries two strings, and both stay null until they are set.
 */
namespace Dalvotra.SalesforceConnect
{
  [SalesforceAPIClass]
  public class CallOptions : SalesforceBaseObject
  {
    public string client { get; set; }

    public string defaultNamespace { get; set; }
  }
}
