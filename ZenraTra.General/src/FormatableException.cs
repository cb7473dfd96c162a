using System;
using System.Text;

namespace ZenraTra.General
{
	public static class FormatableException
	{
		/// <summary>
		/// The message of the exception followed by those of its inner exceptions, outermost
		/// first, joined by " ".
		/// </summary>
		public static string ExtractMessages(Exception ex)
		{
			StringBuilder sb = new StringBuilder();
			for (Exception exi = ex; exi != null; exi = exi.InnerException)
			{
				if (sb.Length > 0) sb.Append(' ');
				sb.Append(exi.Message);
			}
			return sb.ToString();
		}
	}
}
