using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using Dalvotra.SalesforceConnect;
using Xunit;

// The app and its client are process-wide singletons (App.Session, SalesForceClient, the Forms platform):
// the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace AlexMobile.Tests
{
    // A local server that records each request and answers with an empty SOAP body.
    public sealed class RecordingServer : System.IDisposable
    {
        private readonly HttpListener listener = new HttpListener();
        public readonly List<(string Path, string Body)> Requests = new List<(string, string)>();
        public string Url { get; }

        public RecordingServer()
        {
            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            Url = "http://127.0.0.1:" + port;
            listener.Prefixes.Add(Url + "/");
            listener.Start();
            new Thread(Serve) { IsBackground = true }.Start();
        }

        private void Serve()
        {
            while (listener.IsListening)
            {
                HttpListenerContext context;
                try { context = listener.GetContext(); } catch { return; }
                string body = new StreamReader(context.Request.InputStream).ReadToEnd();
                lock (Requests) Requests.Add((context.Request.Url.AbsolutePath, body));
                byte[] reply = System.Text.Encoding.UTF8.GetBytes("<?xml version=\"1.0\" encoding=\"UTF-8\"?><soapenv:Envelope xmlns:soapenv=\"http://schemas.xmlsoap.org/soap/envelope/\"><soapenv:Body></soapenv:Body></soapenv:Envelope>");
                context.Response.ContentType = "text/xml";
                context.Response.OutputStream.Write(reply, 0, reply.Length);
                context.Response.Close();
            }
        }

        public void Dispose() => listener.Close();
    }

    public class SoapControllerTests
    {
        private const string EnvelopeStart = "<?xml version=\"1.0\" encoding=\"UTF-8\"?><se:Envelope xmlns:se=\"http://schemas.xmlsoap.org/soap/envelope/\" xmlns:cstmws=\"http://soap.sforce.com/schemas/class/MobileAppGuestUserWebService\"><se:Header xmlns:sfns=\"urn:partner.soap.sforce.com\"><sfns:SessionHeader><sessionId>SESSION1</sessionId></sfns:SessionHeader></se:Header><se:Body>";

        private static SalesForceClient SignedInClient(string serverUrl)
        {
            var client = SalesForceClient.Instance();
            client.Initialize(new SalesForceClientOptions("id", "secret", "sfdc://success", SalesforceEnvironment.CustomLinkProduction, null, null, "MobileAppGuestUserWebService"));
            client.Authenticator.CurrentUser = new SalesforceUser("", new Dictionary<string, string> { { "access_token", "SESSION1" }, { "instance_url", serverUrl } }, null);
            return client;
        }

        [Fact]
        public void CustomWebServiceCallSendsItsParametersInTheClassEnvelope()
        {
            using var server = new RecordingServer();
            SignedInClient(server.Url).SoapAPI.CallCustomWebService("QueryUserFields", new Dictionary<string, string> { { "fields", "FirstName,LastName" }, { "userId", "005A" } });

            var call = server.Requests.Last();
            Assert.Equal("/services/Soap/class/MobileAppGuestUserWebService", call.Path);
            Assert.Equal(EnvelopeStart + "<cstmws:QueryUserFields><fields>FirstName,LastName</fields><userId>005A</userId></cstmws:QueryUserFields></se:Body></se:Envelope>", call.Body);
        }

        [Fact]
        public void QuerySendsTheSoqlToThePartnerEndpoint()
        {
            using var server = new RecordingServer();
            SignedInClient(server.Url).SoapAPI.Query("SELECT Id FROM Item__c LIMIT 5");

            var call = server.Requests.Last();
            Assert.Equal("/services/Soap/u/32.0", call.Path);
            Assert.Equal(EnvelopeStart + "<query xmlns=\"urn:partner.soap.sforce.com\" xmlns:ns1=\"sobject.partner.soap.sforce.com\"><queryString>SELECT Id FROM Item__c LIMIT 5</queryString></query></se:Body></se:Envelope>", call.Body);
        }
    }

    public class ParseXmlToClassTests
    {
        private static string Reply(string body) =>
            "<?xml version=\"1.0\" encoding=\"UTF-8\"?><soapenv:Envelope xmlns:soapenv=\"http://schemas.xmlsoap.org/soap/envelope/\" xmlns=\"urn:partner.soap.sforce.com\" xmlns:sf=\"urn:sobject.partner.soap.sforce.com\" xmlns:xsi=\"http://www.w3.org/2001/XMLSchema-instance\"><soapenv:Body>" + body + "</soapenv:Body></soapenv:Envelope>";

        [Fact]
        public void QueryReplyGivesItsRecordsWithNestedLookups()
        {
            var result = (QueryResult)ParseXmlToClass.Parse(Reply(
                "<queryResponse><result xsi:type=\"QueryResult\"><done>true</done><queryLocator xsi:nil=\"true\"/>" +
                "<records xsi:type=\"sf:Favorite_Product__c\"><sf:Id>a01</sf:Id><sf:Item__c>i1</sf:Item__c><sf:Item__r xsi:type=\"sf:Item__c\"><sf:Id>i1</sf:Id><sf:Name>OX300</sf:Name></sf:Item__r></records>" +
                "<records xsi:type=\"sf:Favorite_Product__c\"><sf:Id>a02</sf:Id><sf:Item__c>i2</sf:Item__c></records>" +
                "<size>2</size></result></queryResponse>"));

            Assert.Equal(2, result.size);
            Assert.Equal(new[] { "a01", "a02" }, result.records.Select(r => r.SFDC_ID));
            var item = (SalesforceRecord)result.records[0]["Item__r"];
            Assert.Equal("i1", item.SFDC_ID);
            Assert.Equal("OX300", item["Name"]);
        }

        [Fact]
        public void CustomReplyKeepsNestedRecordsAndRepeatedFields()
        {
            var result = (ScanBarcodeResponse)ParseXmlToClass.Parse(Reply(
                "<ScanBarcodeResponse><result xsi:type=\"Barcode__c\"><Id>b1</Id><Name>1234567</Name>" +
                "<Item_r xsi:type=\"Item__c\"><Id>i1</Id><Name>OX300</Name></Item_r><Status>Full</Status><Status>In use</Status></result>" +
                "<result xsi:type=\"Barcode__c\"><Id>b1</Id><Name>duplicate</Name></result></ScanBarcodeResponse>"));

            Assert.Equal(1, result.size);
            var barcode = result.records.Single();
            Assert.Equal("Barcode__c", barcode.objectAPIName);
            Assert.Equal("OX300", ((SalesforceRecord)barcode["Item_r"])["Name"]);
            Assert.Equal(new object[] { "Full", "In use" }, (object[])barcode["Status"]);
        }

        [Fact]
        public void FaultReplyGivesTheFaultCodeAndMessage()
        {
            var fault = (SalesforceFault)ParseXmlToClass.Parse(Reply(
                "<soapenv:Fault><faultcode>sf:INVALID_SESSION_ID</faultcode><faultstring>INVALID_SESSION_ID: Invalid Session ID found in SessionHeader</faultstring></soapenv:Fault>"));

            Assert.Equal("sf:INVALID_SESSION_ID", fault.faultCode);
            Assert.StartsWith("INVALID_SESSION_ID", fault.faultMessage);
        }
    }
}
