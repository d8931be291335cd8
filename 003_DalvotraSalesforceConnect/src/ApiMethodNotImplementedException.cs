using System;

namespace Dalvotra.SalesforceConnect
{
    /// <summary>
    /// Thrown by the SOAP API calls this library does not implement.
    /// </summary>
    public class ApiMethodNotImplementedException : NotImplementedException
    {
        public ApiMethodNotImplementedException(string message) : base(message)
        {
        }
    }
}
