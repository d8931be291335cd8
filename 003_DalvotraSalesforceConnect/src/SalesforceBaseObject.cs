/*
 * An empty base class. The data types in this namespace derive from it, some of them through
 * DescribeLayoutComponent.
 */
namespace Dalvotra.SalesforceConnect
{
  public class SalesforceBaseObject
  {
  }
}
