/*
 * Base for process requests, holding a comment and the ids of the next approvers.
 * ProcessSubmitRequest and ProcessWorkitemRequest extend it.
 */
using System.Xml.Serialization;
using System.Net.Http;
using System.Net.Http.Headers;

namespace Dalvotra.SalesforceConnect
{
  [SalesforceAPIClass]
  public class ProcessRequest : SalesforceBaseObject
  {
    public string comments { get; set; }

    public string[] nextApproverIds { get; set; }
  }
}
