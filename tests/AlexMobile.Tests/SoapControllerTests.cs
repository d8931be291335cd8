/*
 * Tests the Salesforce client's session renewal against a local org server, and the SOAP reply
 * parser on hand-built envelopes. The first test points the client at the org through an
 * environment variable and installs a JSON parser for login replies. It then gives the client a
 * user whose access token is dead, so ValidateConnection has to renew it. The parser tests wrap
 * each body in the same envelope through Reply and check which result type the parser returns for
 * query, custom, inventory and fault bodies.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.Json;
using System.Threading.Tasks;
using Dalvotra.SalesforceConnect;
using SalesforceOrg;
using Xunit;

namespace AlexMobile.Tests
{
    public class SoapControllerTests
    {
        [Fact]
        public void RefreshTokenRenewsADeadSessionAndAnUnknownOneIsRefused()
        {
            using var org = new OrgServer(0).Start();
            // The variable is set before the client is fetched and initialized, so any read of it
            // during setup finds the local org.
            Environment.SetEnvironmentVariable("ALEX_ORG_URL", org.Url);
            var client = SalesForceClient.Instance();
            client.Initialize(new SalesForceClientOptions("YOUR_CLIENT_ID", "YOUR_CLIENT_SECRET", "sfdc://success", SalesforceEnvironment.CustomLinkProduction, null, null, "MobileAppGuestUserWebService"));
            // Login replies are read into LoginObject with System.Text.Json.
            client.SoapAPI.SetJsonParser(json => JsonSerializer.Deserialize<LoginObject>(json));
            // A dead session with Jane's refresh token, as the org gives it at sign-in.
            client.Authenticator.CurrentUser = new SalesforceUser("", new Dictionary<string, string> { { "access_token", "00D000000000001!expired" }, { "instance_url", org.Url },
                { "refresh_token", org.Org.NewRefreshToken("005000000000010AAA") }, { "ClientId", "YOUR_CLIENT_ID" }, { "ClientSecret", "YOUR_CLIENT_SECRET" }, { "EnvironmentType", "CustomLinkProduction" } }, null);

            // A true result only proves renewal together with the next check: the session Id must
            // differ from the dead one.
            Assert.True(client.SoapAPI.ValidateConnection());
            Assert.NotEqual("00D000000000001!expired", client.Authenticator.CurrentUser.SessionId);

            // Putting the dead session back with a refresh token the org never issued makes
            // renewal fail. ValidateConnection then returns false instead of throwing.
            client.Authenticator.CurrentUser.SessionId = "00D000000000001!expired";
            client.Authenticator.CurrentUser.RefreshToken = "unknown";
            Assert.False(client.SoapAPI.ValidateConnection());
        }
    }

    public class ParseXmlToClassTests
    {
        /// <summary>
        /// Every body goes in one SOAP envelope declaring the partner namespace as default, the
        /// sobject namespace as sf, and xsi for typed records. Query fields use the sf prefix,
        /// while custom replies use none.
        /// </summary>
        private static string Reply(string body) =>
            "<?xml version=\"1.0\" encoding=\"UTF-8\"?><soapenv:Envelope xmlns:soapenv=\"http://schemas.xmlsoap.org/soap/envelope/\" xmlns=\"urn:partner.soap.sforce.com\" xmlns:sf=\"urn:sobject.partner.soap.sforce.com\" xmlns:xsi=\"http://www.w3.org/2001/XMLSchema-instance\"><soapenv:Body>" + body + "</soapenv:Body></soapenv:Envelope>";

        [Fact]
        public void QueryReplyGivesItsRecordsWithNestedLookups()
        {
            // A queryResponse becomes a QueryResult whose size is read from its size element and
            // whose records keep document order.
            var result = (QueryResult)ParseXmlToClass.Parse(Reply(
                "<queryResponse><result xsi:type=\"QueryResult\"><done>true</done><queryLocator xsi:nil=\"true\"/>" +
                "<records xsi:type=\"sf:Favorite_Product__c\"><sf:Id>a01</sf:Id><sf:Item__c>i1</sf:Item__c><sf:Item__r xsi:type=\"sf:Item__c\"><sf:Id>i1</sf:Id><sf:Name>OX300</sf:Name></sf:Item__r></records>" +
                "<records xsi:type=\"sf:Favorite_Product__c\"><sf:Id>a02</sf:Id><sf:Item__c>i2</sf:Item__c></records>" +
                "<size>2</size></result></queryResponse>"));

            Assert.Equal(2, result.size);
            Assert.Equal(new[] { "a01", "a02" }, result.records.Select(r => r.SFDC_ID));
            // A child element with its own xsi:type is read as a nested SalesforceRecord, stored
            // under its element name.
            var item = (SalesforceRecord)result.records[0]["Item__r"];
            Assert.Equal("i1", item.SFDC_ID);
            Assert.Equal("OX300", item["Name"]);
        }

        [Fact]
        public void CustomReplyKeepsNestedRecordsAndRepeatedFields()
        {
            // The two results share Id b1 and size is 1, so only one record per Id is kept.
            var result = (ScanBarcodeResponse)ParseXmlToClass.Parse(Reply(
                "<ScanBarcodeResponse><result xsi:type=\"Barcode__c\"><Id>b1</Id><Name>1234567</Name>" +
                "<Item_r xsi:type=\"Item__c\"><Id>i1</Id><Name>OX300</Name></Item_r><Status>Full</Status><Status>In use</Status></result>" +
                "<result xsi:type=\"Barcode__c\"><Id>b1</Id><Name>duplicate</Name></result></ScanBarcodeResponse>"));

            Assert.Equal(1, result.size);
            var barcode = result.records.Single();
            Assert.Equal("Barcode__c", barcode.objectAPIName);
            Assert.Equal("OX300", ((SalesforceRecord)barcode["Item_r"])["Name"]);
            // A repeated field element becomes an object array holding its values in order.
            Assert.Equal(new object[] { "Full", "In use" }, (object[])barcode["Status"]);
        }

        [Fact]
        public async Task InventoryReplySkipsFieldsItDoesNotKnowAtEachLevel()
        {
            // Parsing runs on a task with a ten-second limit, so a parser that loops on unknown
            // fields fails the test instead of hanging it.
            var parse = Task.Run(() => (QueryResult)ParseXmlToClass.Parse(Reply(
                "<RetrieveInventoryResponse><result xsi:type=\"InventorySite\"><Id>s1</Id><Name>Laval shop</Name><Count>1</Count><Region>QC</Region>" +
                "<Departments><Id>d1</Id><Name>Welding</Name><Count>1</Count><Floor>2</Floor>" +
                "<Items><Id>i1</Id><Name>OX300</Name><Count>1</Count><UPC>0123</UPC><EndBalance>0</EndBalance></Items></Departments></result></RetrieveInventoryResponse>")));

            Assert.True(await Task.WhenAny(parse, Task.Delay(TimeSpan.FromSeconds(10))) == parse, "the parse does not end");
            var site = (await parse).records.Single();
            Assert.Equal("Laval shop", site["Name"]);
            // Departments and Items come back as record arrays even with one element. The fields
            // these records do not know are passed over at each level.
            var department = ((SalesforceRecord[])site["Departments"]).Single();
            Assert.Equal("Welding", department["Name"]);
            Assert.Equal("OX300", ((SalesforceRecord[])department["Items"]).Single()["Name"]);
        }

        [Fact]
        public void FaultReplyGivesTheFaultCodeAndMessage()
        {
            // A Fault body gives a SalesforceFault, and the fault code keeps its sf prefix.
            var fault = (SalesforceFault)ParseXmlToClass.Parse(Reply(
                "<soapenv:Fault><faultcode>sf:INVALID_SESSION_ID</faultcode><faultstring>INVALID_SESSION_ID: Invalid Session ID found in SessionHeader</faultstring></soapenv:Fault>"));

            Assert.Equal("sf:INVALID_SESSION_ID", fault.faultCode);
            Assert.StartsWith("INVALID_SESSION_ID", fault.faultMessage);
        }
    }
}
