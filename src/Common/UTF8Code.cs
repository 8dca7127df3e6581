/*
 * Round-trips a string through UTF-8 bytes; unpaired surrogates return as U+FFFD.
 */
namespace Common
{
	public class UTF8Code
	{
		public static string UTF8String(string input)
		{
			System.Text.UTF8Encoding utf8 = new System.Text.UTF8Encoding();
			byte[] bytes = utf8.GetBytes(input);
			return utf8.GetString(bytes);
		}
	}
}
