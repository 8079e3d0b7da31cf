using System;
using System.Collections.Specialized;

namespace TorroMex.Rentera.Rc.Core.Ext
{
	/// <summary>
	/// Name/value pairs of a query string such as "Id=3&amp;url=http%3A%2F%2Fx.example%2F"; names
	/// match without regard to case.
	/// </summary>
	public class HttpValueCollection : NameValueCollection
	{
		public HttpValueCollection(string query, bool urlencoded)
		{
			foreach (var pair in query.Split('&', StringSplitOptions.RemoveEmptyEntries))
			{
				var parts = pair.Split('=', 2);
				Add(Decode(parts[0], urlencoded), parts.Length > 1 ? Decode(parts[1], urlencoded) : "");
			}
		}

		static string Decode(string value, bool urlencoded)
		{
			return urlencoded ? Uri.UnescapeDataString(value.Replace('+', ' ')) : value;
		}
	}
}
