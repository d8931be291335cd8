using System;
using System.Collections.Generic;
using System.Linq;

namespace DorsaTra.AlexMobile
{
	public static class WebUtilities
	{
		/// <summary>
		/// Joins the values as escaped key=value pairs separated by '&', the form that PG_Login's
		/// FormDecode reads back.
		/// </summary>
		public static string FormEncode(IDictionary<string, string> inputs)
		{
			return string.Join("&", inputs.Select(kv => Uri.EscapeDataString(kv.Key) + "=" + Uri.EscapeDataString(kv.Value ?? "")));
		}
	}
}
