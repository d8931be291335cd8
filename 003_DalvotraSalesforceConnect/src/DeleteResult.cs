/*
 * Outcome for one record: an id, a success flag and an array of Error details.
 */
namespace Dalvotra.SalesforceConnect
{
  [SalesforceAPIClass]
  public class DeleteResult : SalesforceBaseObject
  {
    public Error[] errors { get; set; }

    public string id { get; set; }

    public bool success { get; set; }
  }
}
