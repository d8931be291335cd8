/*
 * Deleted records with earliest and latest DateTime bounds. Neither bound is nullable, so an unset
 * bound reads as DateTime.MinValue.
 */
using System;

namespace Dalvotra.SalesforceConnect
{
  [SalesforceAPIClass]
  public class GetDeletedResult : SalesforceBaseObject
  {
    public DeletedRecord[] deletedRecords { get; set; }

    public DateTime earliestDateAvailable { get; set; }

    public DateTime latestDateCovered { get; set; }

    public string sforceReserved { get; set; }
  }
}
