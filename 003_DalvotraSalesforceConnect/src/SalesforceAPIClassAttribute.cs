/*
 * A marker attribute with no members, limited by AttributeUsage to classes; C# lets it be written
 * as [SalesforceAPIClass].
 */
using System;

namespace Dalvotra.SalesforceConnect
{
  [AttributeUsageAttribute(System.AttributeTargets.Class)]
  public class SalesforceAPIClassAttribute : Attribute
  {
  }
}
