/*
 * Pairs a rule id string with a nullable flag, where null means the flag was not given.
 */
namespace Dalvotra.SalesforceConnect
{
  [SalesforceAPIClass]
  public class AssignmentRuleHeader : SalesforceBaseObject
  {
    public string assignmentRuleId { get; set; }

    public bool? useDefaultRule { get; set; }
  }
}
