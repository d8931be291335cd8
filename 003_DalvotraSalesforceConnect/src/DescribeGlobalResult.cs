namespace Dalvotra.SalesforceConnect
{
  /// <summary>
  /// The describeGlobal result (partner API).
  /// </summary>
  [SalesforceAPIClass]
  public class DescribeGlobalResult : SalesforceBaseObject
  {
  }
}
