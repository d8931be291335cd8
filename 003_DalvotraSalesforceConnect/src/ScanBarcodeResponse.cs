namespace Dalvotra.SalesforceConnect
{
  /// <summary>
  /// The reply of the org's custom web service methods: the records it returns and their count.
  /// </summary>
  [SalesforceAPIClass]
  public class ScanBarcodeResponse : SalesforceBaseObject
  {
    public Dalvotra.SalesforceConnect.SalesforceRecord[] records { get; set; }

    public int size { get; set; }
  }
}
