// Stand-in for the Salesforce org: starts OrgServer on 127.0.0.1, port from the first argument (default 8750).
using System;
using System.Threading;

namespace SalesforceOrg
{
    public static class Program
    {
        public static void Main(string[] args)
        {
            int port = args.Length > 0 ? int.Parse(args[0]) : OrgServer.DefaultPort;
            using (var server = new OrgServer(port).Start())
            {
                Console.WriteLine("Salesforce org stand-in listening on " + server.Url);
                Thread.Sleep(Timeout.Infinite);
            }
        }
    }
}
