using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Text.RegularExpressions;
using TorroMex.Rentera.Rc.Core.Model;

namespace TorroMex.Rentera.Rc.Core.Helpers
{
	public static class CoreHelper
	{
		/// <summary>
		/// Content text may hold HTML: tags are dropped and entities decoded, e.g. "&lt;b&gt;A&amp;amp;B&lt;/b&gt;" gives "A&amp;B".
		/// </summary>
		public static string StripHtml(this string source)
		{
			return WebUtility.HtmlDecode(Regex.Replace(source ?? "", "<[^>]*>", ""));
		}

		/// <summary>
		/// The challenge that started last; null for an empty list.
		/// </summary>
		public static Challenge ToLatest(this List<Challenge> challenges)
		{
			return challenges.OrderByDescending(c => c.StartDate).FirstOrDefault();
		}

		/// <summary>
		/// A boolean as a script literal: "true" or "false".
		/// </summary>
		public static string ToLowerBoolean(this bool value)
		{
			return value ? "true" : "false";
		}

		/// <summary>
		/// "english" becomes "English".
		/// </summary>
		public static string UppercaseFirst(this string value)
		{
			return string.IsNullOrEmpty(value) ? value : char.ToUpper(value[0]) + value.Substring(1);
		}
	}
}
