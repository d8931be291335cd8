/*
 * A component instance named by a type name and a namespace, with its settings held as name/value
 * pairs.
 */
namespace Dalvotra.SalesforceConnect
{
  [SalesforceAPIClass]
  public class DescribeComponentInstance : SalesforceBaseObject
  {
    public DescribeComponentInstanceProperty[] properties { get; set; }

    public string typeName { get; set; }

    public string typeNamespace { get; set; }
  }
}
