/*
 * Routes library log messages to a delegate supplied by the caller, prefixing each message with a
 * tag that includes a platform name set through PrefixPlatform. Nothing is logged until
 * SetConsoleLogDelegate, or a direct assignment to ConsoleLog, provides a target.
 */
using System;
using System.Xml.Serialization;
using System.Net.Http;
using System.Net.Http.Headers;
using ModernHttpClient;

namespace Dalvotra.SalesforceConnect
{
	public class SalesForceConnectUtilities
	{
		/// <summary>
		/// Rebuilt on every read, so a later PrefixPlatform change applies from the next message.
		/// </summary>
		static string prefix{
			get {return "[SalesForceConnect - " + prefix_platform + "] ";}
		}

		public static bool useConsoleInsteadOfDebug = true;

		public delegate void ConsoleLogDelegate (String o);

		public static ConsoleLogDelegate ConsoleLog = null;

		private const string prefix_name = "SalesForceConnect";
		private static string prefix_platform = "";

		public static void SetConsoleLogDelegate(ConsoleLogDelegate inMethod){
			ConsoleLog = inMethod;
		}

		public static string PrefixPlatform {set{ prefix_platform = value;}}

		/// <summary>
		/// Forwards the message only when useConsoleInsteadOfDebug is true and a delegate is set;
		/// otherwise the message is dropped.
		/// </summary>
		public static void SFCDebug(string message){
			if (useConsoleInsteadOfDebug) {
				if (ConsoleLog != null) {
					SFCLog (message);
				}
			}
		}

		public static void SFCLog(string message){
			if (ConsoleLog != null) {
				ConsoleLog(prefix + message);
			}
		}

	}
}
