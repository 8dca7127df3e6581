namespace Common
{
	public class UTF8Code
	{
		/// <summary>
		/// Round-trips through UTF-8, so unpaired surrogates come back as U+FFFD.
		/// </summary>
		public static string UTF8String(string input)
		{
			System.Text.UTF8Encoding uTF8Encoding = new System.Text.UTF8Encoding();
			byte[] bytes = uTF8Encoding.GetBytes(input);
			return uTF8Encoding.GetString(bytes);
		}
	}
}
