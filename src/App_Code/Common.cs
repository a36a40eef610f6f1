/*
 * Defines a plain signed-in user record and a text helper that strips tags and truncates text for
 * summaries.
 */
using System.Text.RegularExpressions;

namespace WACommon.Web
{
	public class SysUser
	{
		public int UserId { get; set; }
		public string DisplayName { get; set; }
		public bool IsAuthenticated { get; set; }
	}
}

public class Utility
{
	/// <summary>
	/// 取内容摘要: 可去掉HTML标记, 超长截断加"..."
	/// </summary>
	public static string GetContentSummary(string content, int length, bool removeHtml)
	{
		if (removeHtml)
			content = Regex.Replace(content, "<[^>]*>", string.Empty);
		// Length 5 turns "abcdefgh" into "abcde...", which is eight characters long.
		if (content.Length > length)
			content = content.Substring(0, length) + "...";
		return content;
	}
}
