/*
 * Sends one HTTP POST to a Salesforce endpoint and packs the outcome into a SoapPod: the reply
 * text, a parsed response or fault object, the HTTP status and an error kind. Login, Send,
 * RequestAuthToken and RefreshAuthToken all funnel into Process and differ only in compression,
 * cancel token and two flags that choose the content type, logging and whether the reply is
 * parsed. Process blocks on the async HttpClient calls, normalizes the reply with removeNewLines,
 * detects a SOAP fault by text search and hands the text to ParseXmlToClass. Exceptions are
 * retried unless cancellation was requested, while a reply that arrives, even an error reply, is
 * returned at once.
 */
using System;
using System.Xml.Serialization;
using System.Text;
using System.IO;
using System.Net;
using System.Threading;
using System.Net.Http;
using ModernHttpClient;
using System.IO.Compression;
using System.Net.Http.Headers;

namespace Dalvotra.SalesforceConnect
{
    // Generalized generic container that can be used across platforms
    public class SoapPod
    {
        // ~~~ CONSTANTS ~~~
        private const double GET_RESPONSE_TIMEOUT = 20000; // 20 seconds
        private const int GET_READWRITE_TIMEOUT = 20000; // 20 seconds
        /// <summary>
        /// Counts retries after the first attempt: with tries++ &lt; RETRIES, tries 0 through 4
        /// pass the test, so a request that keeps throwing runs at most six times.
        /// </summary>
        private const int RETRIES = 5;

        // ~~~ PROPERTIES ~~~
        public bool Success { get; private set; }

        /// <summary>
        /// Only SetDefaults assigns this, to false, and DisplayErrorInDetails is the one place here
        /// that reads it.
        /// </summary>
        public bool Retry { get; private set; }

        public string ResponseString { get; private set; }

        /// <summary>
        /// Process fills this only for plain requests whose reply has no fault marker; for login
        /// and token calls it stays null and ResponseString carries the result.
        /// </summary>
        public object ResponseObject { get; set; }

        public SoapPodErrorType ErrorType { get; set; }

        /// <summary>
        /// Starts as OK from SetDefaults and is overwritten with the real HTTP status once a reply
        /// arrives; a pod built from an exception keeps OK, so ErrorType is the field to test.
        /// </summary>
        public System.Net.HttpStatusCode StatusCode { get; set; }

        public string ErrorDescription { get; set; }

        /// <summary>
        /// Set only by the fault constructor; it is null when the parsed object is not a
        /// SalesforceFault, because Process uses an as-cast.
        /// </summary>
        public SalesforceFault FaultObject { get; set; }

        // ~~~ CONSTRUCTORS ~~~
        public SoapPod(string response)
        {
            // SetDefaults runs first in every constructor so all fields start from one known state
            // before the constructor applies its own; this one marks success and leaves ErrorType
            // as None.
            SetDefaults();

            ResponseString = response;
            Success = true;
        }

        public SoapPod(Exception ex)
        {
            SetDefaults();

            // Every exception maps to Other. When the exception comes from a blocked .Result call
            // it is an AggregateException, so the description is that wrapper's message.
            ErrorType = SoapPodErrorType.Other;
            ErrorDescription = ex.Message;
        }

        public SoapPod(SalesforceFault sfFault, string response)
        {
            SetDefaults();

            // Success stays false from SetDefaults while ResponseString keeps the full fault reply
            // for inspection.
            ErrorType = SoapPodErrorType.Fault;

            FaultObject = sfFault;
            ResponseString = response;
        }

        public bool HasError
        {
            // Derived only from ErrorType and independent of Success, so a pod can report both
            // Success true and HasError true, as in the Parse cases in Process.
            get { return ErrorType != SoapPodErrorType.None; }
        }

        public string DisplayErrorInDetails
        {
            get
            {
                // A null description is printed as the word null so the line layout stays the
                // same.
                return "\n" + "[SoapResponse] errorType [" + ErrorType + "], \n" + "[SoapResponse] statusCode [" + StatusCode + "]\n"
                    + "[SoapResponse] errorDescription [" + (ErrorDescription ?? "null") + "]\n"
                    + "[SoapResponse] success [" + Success + "]\n"
                    + "[SoapResponse] retry [" + Retry + "]";
            }
        }

        // ~~~ METHODS ~~~
        private void SetDefaults()
        {
            // FaultObject is not reset here and keeps its own default of null.
            Success = false;
            Retry = false;
            ResponseString = null;
            ResponseObject = null;

            ErrorType = SoapPodErrorType.None;
            StatusCode = System.Net.HttpStatusCode.OK;
            ErrorDescription = null;
        }

        public static SoapPod Login(string url, string payload)
        {
            // No compression and a token that cannot be cancelled; isLogin sends a form-urlencoded
            // body, keeps the reply out of the debug log and skips XML parsing.
            return Process(url, payload, false, new CancellationToken(), true);
        }

        public static SoapPod Send(string url, string payload, bool useCompression = false, CancellationToken cancelToken = default(CancellationToken))
        {
            return Process(url, payload, useCompression, cancelToken, false);
        }

        public static SoapPod RequestAuthToken(string url, string payload)
        {
            // Both flags are false here, so this request takes the same path as Send: a text/xml
            // body, the reply logged and parsed as XML.
            return Process(url, payload, false, new CancellationToken(), isLogin: false, isAuthTokenRequest: false);
        }

        public static SoapPod RefreshAuthToken(string url, string payload)
        {
            // Logs the payload length rather than its text; a null payload is reported as length
            // 0.
            SalesForceConnectUtilities.SFCDebug("[SoapPod RefreshAuthToken] url = " + url);
            SalesForceConnectUtilities.SFCDebug("[SoapPod RefreshAuthToken] payload length = " + (payload == null ? 0 : payload.Length));
            return Process(url, payload, false, new CancellationToken(), isLogin: false, isAuthTokenRequest: true);
        }

        /// <summary>
        /// Blocks the calling thread on .Result; the cancel token is checked on each attempt and
        /// passed to the request.
        /// </summary>
        private static SoapPod Process(string url, string payload, bool useCompression, CancellationToken cancelToken, bool isLogin, bool isAuthTokenRequest = false)
        {
            // Declared outside the loop so the count survives each retry; the loop ends only
            // through a return.
            int tries = 0;

            while (true)
            {
                // The payload is encoded again and a new client built on every attempt, so each
                // retry starts from fresh request objects.
                var encodedString = Encoding.UTF8.GetBytes(payload);
                byte[] sendContent = encodedString;

                // 1. .NET 4.5 Style
                var handler = new NativeMessageHandler();

                // The client normally runs on ModernHttpClient's NativeMessageHandler, which uses
                // the platform's native HTTP stack.
                HttpClient client = null;

                if (handler != null)
                {
                    client = new HttpClient(handler);
                    SalesForceConnectUtilities.SFCDebug("[SoapPod] [NativeMessageHandler] handler EXISTS.");
                }
                else
                {
                    SalesForceConnectUtilities.SFCDebug("[SoapPod] [NativeMessageHandler] handler NOT SET. Using standard.");
                    client = new HttpClient();
                }

                if (useCompression)
                {
                    SalesForceConnectUtilities.SFCDebug("[SoapPod] useCompression = true");
                    try
                    {
                        using (var memoryStream = new MemoryStream())
                        {
                            using (var gzip = new GZipStream(memoryStream, CompressionMode.Compress))
                            {
                                gzip.Write(encodedString, 0, encodedString.Length);
                            }

                            // ToArray runs after the inner using block ends because disposing
                            // GZipStream writes the last compressed block and trailer; reading the
                            // memory stream earlier would give truncated data.
                            var compressedData = memoryStream.ToArray();
                            sendContent = compressedData;
                        }

                        // With compression the client is replaced by one on a standard
                        // HttpClientHandler that also decompresses gzip or deflate replies, so
                        // this attempt does not use the native handler.
                        client = new HttpClient(new HttpClientHandler { AutomaticDecompression = DecompressionMethods.GZip | DecompressionMethods.Deflate });

                        SalesForceConnectUtilities.SFCDebug("[SoapPod] sendContent = compressed");
                    }
                    catch (Exception ex)
                    {
                        SalesForceConnectUtilities.SFCDebug(ex.ToString ());
                        // sendContent still holds the uncompressed bytes, and because the
                        // parameter itself is changed, compression also stays off for every later
                        // retry.
                        useCompression = false;
                    }

                }

                try
                {
                    // Placed inside the try so a cancelled token becomes a caught exception;
                    // IsCancellationRequested is then true, so the catch returns at once instead
                    // of retrying.
                    CheckForAbort(cancelToken);
                    // 20000 ms gives each attempt 20 seconds; a timeout surfaces as an exception,
                    // is retried like any other failure and is reported as Other, not Timeout.
                    client.Timeout = TimeSpan.FromMilliseconds(GET_RESPONSE_TIMEOUT);
                    var content = new ByteArrayContent(sendContent);

                    content.Headers.ContentType = new MediaTypeHeaderValue("text/xml");
                    // Login and token requests post form fields, so the content type is switched;
                    // the charset on the next line is then added to whichever type was chosen.
                    if (isLogin | isAuthTokenRequest) { content.Headers.ContentType = new MediaTypeHeaderValue("application/x-www-form-urlencoded"); SalesForceConnectUtilities.SFCDebug("[SoapPod] Using application/x-www-form-urlencoded");  }
                    content.Headers.ContentType.CharSet = "utf-8";
                    // The SOAPAction header with an empty quoted value is sent on every request,
                    // form posts included.
                    content.Headers.Add("SOAPAction", "\"\"");

                    if (useCompression)
                    {
                        SalesForceConnectUtilities.SFCDebug("[SoapPod] Content-Encoding = gzip");
                        content.Headers.Add("Content-Encoding", "gzip");
                    }

                    SalesForceConnectUtilities.SFCDebug("[SoapPod] url = [" + url + "]");

                    // .Result blocks the calling thread until the reply arrives. A non-success
                    // status does not throw here; it is handled after parsing, while transport
                    // failures arrive wrapped in AggregateException and land in the catch.
                    var httpResponse = client.PostAsync(url, content, cancelToken).Result;
                    var responseString = httpResponse.Content.ReadAsStringAsync().Result;
                    
                    // Reply text is written to the debug log only for plain SOAP calls; login and
                    // token replies are left out.
                    if (!(isLogin | isAuthTokenRequest))
                    {
                        SalesForceConnectUtilities.SFCDebug("[SoapPod] responseString = " + responseString);
                    }
                    
                    // Normalization happens before the fault check and parsing, so the parser and
                    // ResponseString both see the collapsed text with sf: prefixes removed, not
                    // the raw reply.
                    responseString = removeNewLines(responseString);

                    SalesForceConnectUtilities.SFCDebug("[SoapPod] removeNewLines done.");

                    SoapPod soapResponse = null;

                    // Check for SalesForce issue
                    if (responseString.Contains("soapenv:Fault"))
                    {
                        // A fault is recognized by the literal text soapenv:Fault anywhere in the
                        // reply, whatever the request kind or HTTP status.
                        SalesForceConnectUtilities.SFCDebug("[SoapPod] soapenv:Fault detected.");
                        
                        try
                        {
                            // If the parser throws, the fallback pod keeps the text with ErrorType
                            // Parse but Success true and FaultObject null.
                            SalesforceFault faultObject = ParseXmlToClass.Parse(responseString) as SalesforceFault;

                            soapResponse = new SoapPod(faultObject, responseString);
                        }
                        catch (Exception ex)
                        {
                            SalesForceConnectUtilities.SFCDebug("[SoapPod] [ParseXmlToClass] " + ex);

                            soapResponse = new SoapPod(responseString);
                            soapResponse.ErrorType = SoapPodErrorType.Parse;
                        }    
                    }
                    else
                    {
                        SalesForceConnectUtilities.SFCDebug("[SoapPod] No Fault found.");

                        // For login and token replies without a fault, only the raw text is kept;
                        // no parsing is attempted.
                        soapResponse = new SoapPod(responseString);

                        if (isAuthTokenRequest==false)
                        {
                            SalesForceConnectUtilities.SFCDebug("[SoapPod] No isAuthTokenRequest.");

                            if (!isLogin)
                            {
                                SalesForceConnectUtilities.SFCDebug("[SoapPod] Parsing XML...");

                                try
                                {
                                    // A parse failure sets ErrorType to Parse but leaves Success
                                    // true and ResponseString filled, so callers should test
                                    // HasError.
                                    soapResponse.ResponseObject = ParseXmlToClass.Parse(responseString);
                                }
                                catch (Exception ex)
                                {
                                    SalesForceConnectUtilities.SFCDebug("[SoapPod] [ParseXmlToClass] " + ex);
                                    soapResponse.ErrorType = SoapPodErrorType.Parse;
                                }
                            }
                            else
                            {
                                SalesForceConnectUtilities.SFCDebug("[SoapPod] IsLogin, skipping XML parser...");
                            }
                        }                        
                    }

                    SalesForceConnectUtilities.SFCDebug("[SoapPod] Setting Status code.");
                    // A non-2xx reply with no other error type is reported as an error.
                    soapResponse.StatusCode = httpResponse.StatusCode;
                    if (!httpResponse.IsSuccessStatusCode && soapResponse.ErrorType == SoapPodErrorType.None) { soapResponse.ErrorType = SoapPodErrorType.Other; }
                    return soapResponse;
                }
                catch (Exception ex)
                {
                    SalesForceConnectUtilities.SFCDebug("[AP] [SoapPod] Exception: " + ex.ToString());
                    // Any exception thrown inside the try, including cancellation from
                    // CheckForAbort, ends here.
                    SoapPod soapResponse = new SoapPod(ex);

                    // Retry?
                    if (!cancelToken.IsCancellationRequested && tries++ < RETRIES) { continue; }

                    // Only the pod from the last failed attempt is returned; pods from earlier
                    // attempts are discarded.
                    return soapResponse;
                }
            }
        }

        private static void CheckForAbort(CancellationToken cancelToken)
        {
            // CancellationToken.None equals a default token, so the non-cancellable tokens used by
            // Login and the token methods never abort here.
            if (cancelToken != CancellationToken.None &&
                cancelToken.IsCancellationRequested)
            {
                throw new WebException("SoapRequest cancelled", WebExceptionStatus.RequestCanceled);
            }
        }

        private void SetSalesForceFault(WebException ex)
        {
            // Reads the error body carried by a WebException as UTF-8, stores it in ResponseString
            // and marks a Fault when the marker text is present; it does not set FaultObject, and
            // any failure while reading is only logged.
            try
            {
                if (ex.Response != null)
                {
                    Stream s = ex.Response.GetResponseStream();
                    Encoding encode = Encoding.GetEncoding("utf-8");

                    string responseString = new StreamReader(s, encode).ReadToEnd();

                    SalesForceConnectUtilities.SFCDebug("[1] [ALERT - NetSoap] GetSoap Exception pageContent : " + responseString);

                    ResponseString = responseString;

                    // Check for SalesForce issue
                    if (responseString.Contains("soapenv:Fault"))
                    {
                        ErrorType = SoapPodErrorType.Fault;
                    }
                }
            }
            catch (Exception innerEx)
            {
                // Exception doesn't contain a valid response or any other search logic fails
                SalesForceConnectUtilities.SFCDebug(innerEx.ToString());
            }
        }

        private static string removeNewLines(string checkStr)
        {
            // Collapses every run of whitespace, including carriage returns, line feeds and tabs,
            // into one space, so the result is a single line.
            checkStr = System.Text.RegularExpressions.Regex.Replace(checkStr, "\\s+", " "); // !! string replace does not work, must be regexreplace !!
            // Removes every occurrence of "sf:", inside text values as well as in element
            // prefixes.
            checkStr = checkStr.Replace("sf:", "");
            // These rewrite fixed fragments of error text, replacing colons with the word COLUMN;
            // only exact matches change and any other text is left alone.
            checkStr = checkStr.Replace("INVALID_TYPE:", "INVALID_TYPE COLUMN");
            checkStr = checkStr.Replace("Row:1:Column:495", "Row COLUMN 1 COLUMN Column COLUMN 495");

            if (checkStr.Contains("; ^ ERROR"))
            {
                SalesForceConnectUtilities.SFCDebug("[Query] soapResponse.ResponseString FOUND CARET");
                // The text is tested again after the replace only to log whether the pattern still
                // appears.
                checkStr = checkStr.Replace("; ^ ERROR", "; CARET ERROR");

                if (checkStr.Contains("; ^ ERROR"))
                {
                    SalesForceConnectUtilities.SFCDebug("[Query] soapResponse.ResponseString FOUND CARET 2Times");
                }
            }

            if (checkStr.Contains("%5E"))
            {
                SalesForceConnectUtilities.SFCDebug("[Query] soapResponse.ResponseString 2 FOUND CARET");
                // %5E is the URL-encoded caret; every occurrence becomes the word CARET.
                checkStr = System.Text.RegularExpressions.Regex.Replace(checkStr, "%5E", "CARET");

                if (checkStr.Contains("%5E"))
                {
                    SalesForceConnectUtilities.SFCDebug("[Query] soapResponse.ResponseString 2 FOUND CARET 2Times");
                }
            }

            if (checkStr.Contains("\r"))
            {
                SalesForceConnectUtilities.SFCDebug("[Query] soapResponse.ResponseString FOUND R");
            }

            if (checkStr.Contains("\n"))
            {
                SalesForceConnectUtilities.SFCDebug("[Query] soapResponse.ResponseString FOUND N");
                checkStr = System.Text.RegularExpressions.Regex.Replace(checkStr, "\\n+", " ");

                if (checkStr.Contains("\n"))
                {
                    SalesForceConnectUtilities.SFCDebug("[Query] soapResponse.ResponseString FOUND N 2Times");
                }
            }

            if (checkStr.Contains("\r\n"))
            {
                SalesForceConnectUtilities.SFCDebug("[Query] soapResponse.ResponseString FOUND RN");
            }

            // The escaped carriage return and line feed entities are only reported to the debug
            // log; they stay in the returned text.
            if (checkStr.Contains("&#x000d;"))
            {
                SalesForceConnectUtilities.SFCDebug("[Query] soapResponse.ResponseString FOUND x000d");
            }

            if (checkStr.Contains("&#x000a;"))
            {
                SalesForceConnectUtilities.SFCDebug("[Query] soapResponse.ResponseString FOUND x000a");
            }

            if (checkStr.Contains(Environment.NewLine))
            {
                SalesForceConnectUtilities.SFCDebug("[Query] soapResponse.ResponseString FOUND Environment.NewLine");
                // Environment.NewLine is used as a regex pattern; both "\r\n" and "\n" contain no
                // regex special characters, so it matches literally.
                checkStr = System.Text.RegularExpressions.Regex.Replace(checkStr, Environment.NewLine, " ");

                if (checkStr.Contains(Environment.NewLine))
                {
                    SalesForceConnectUtilities.SFCDebug("[Query] soapResponse.ResponseString FOUND Environment.NewLine 2Times");
                }
            }

            // Process stores this normalized string as ResponseString and also passes it to
            // ParseXmlToClass.
            return checkStr;
        }
    }
}
