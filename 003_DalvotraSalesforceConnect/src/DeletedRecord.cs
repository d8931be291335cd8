/*
 * Pairs a record id with a DateTime that is not nullable, so an unset date reads as
 * DateTime.MinValue.
 */
using System;

namespace Dalvotra.SalesforceConnect
{
  [SalesforceAPIClass]
  public class DeletedRecord : SalesforceBaseObject
  {
    public DateTime deletedDate { get; set; }

    public string id { get; set; }
  }
}
