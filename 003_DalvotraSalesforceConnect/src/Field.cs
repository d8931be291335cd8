namespace Dalvotra.SalesforceConnect
{
  /// <summary>
  /// A field's describe (partner API); the records here hold none.
  /// </summary>
  [SalesforceAPIClass]
  public class Field : SalesforceBaseObject
  {
  }
}
