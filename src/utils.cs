using System;

namespace utils
{
	/// <summary>
	/// code 的摘要说明。decode 原样返回所给的字符串。
	/// </summary>
	public class code
	{
		public static string decode(string str)
		{
			return str;
		}
	}
}
