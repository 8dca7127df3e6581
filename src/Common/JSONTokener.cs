/*
 * Parses JSON with one cursor, pos, over the input. nextValue skips whitespace and dispatches on
 * the first character to the object, array or string reader; otherwise it steps back and reads a
 * bare literal. The object and array readers call nextValue for each member, so nesting recurses
 * as deep as the text does. Every reader leaves pos just past what it consumed, and each error
 * reports that position; text after the first value is left unread.
 */
using System;
using System.Collections;
using System.Globalization;
using System.Text;

namespace Common
{
	/// <summary>
	/// Reads one JSON value from text: an object becomes an SFJSONObject, an array an ArrayList,
	/// a number an int, long or double. Malformed text throws FormatException.
	/// </summary>
	public class JSONTokener
	{
		private string ins;
		private int pos;

		public JSONTokener(string json)
		{
			ins = json;
		}

		public object nextValue()
		{
			char c = nextClean();
			switch (c)
			{
			case '{':
				return readObject();
			case '[':
				return readArray();
			case '"':
				return nextString();
			}
			// Stepping back lets the literal include its first character, such as the minus of -5.
			pos--;
			return readLiteral();
		}

		private char nextClean()
		{
			while (pos < ins.Length && char.IsWhiteSpace(ins[pos]))
			{
				pos++;
			}
			if (pos >= ins.Length)
			{
				// Empty or whitespace-only input ends here.
				throw syntaxError("End of input");
			}
			return ins[pos++];
		}

		private SFJSONObject readObject()
		{
			SFJSONObject result = new SFJSONObject();
			if (nextClean() == '}')
			{
				return result;
			}
			pos--;
			while (true)
			{
				if (nextClean() != '"')
				{
					throw syntaxError("Expected a name");
				}
				string name = nextString();
				if (nextClean() != ':')
				{
					throw syntaxError("Expected ':' after " + name);
				}
				result.put(name, nextValue());
				char c = nextClean();
				if (c == '}')
				{
					return result;
				}
				if (c != ',')
				{
					throw syntaxError("Unterminated object");
				}
			}
		}

		private ArrayList readArray()
		{
			ArrayList result = new ArrayList();
			if (nextClean() == ']')
			{
				return result;
			}
			// A trailing comma such as [1,] fails on the next pass: nextValue meets ']', reads an
			// empty literal and throws Unexpected ''.
			pos--;
			while (true)
			{
				result.Add(nextValue());
				char c = nextClean();
				if (c == ']')
				{
					return result;
				}
				if (c != ',')
				{
					throw syntaxError("Unterminated array");
				}
			}
		}

		// Called after the opening quote.
		private string nextString()
		{
			StringBuilder sb = new StringBuilder();
			while (pos < ins.Length)
			{
				char c = ins[pos++];
				if (c == '"')
				{
					return sb.ToString();
				}
				if (c != '\\')
				{
					sb.Append(c);
					continue;
				}
				if (pos >= ins.Length)
				{
					break;
				}
				c = ins[pos++];
				switch (c)
				{
				case 'b':
					sb.Append('\b');
					break;
				case 'f':
					sb.Append('\f');
					break;
				case 'n':
					sb.Append('\n');
					break;
				case 'r':
					sb.Append('\r');
					break;
				case 't':
					sb.Append('\t');
					break;
				case 'u':
					int code;
					if (pos + 4 > ins.Length || !int.TryParse(ins.Substring(pos, 4), NumberStyles.AllowHexSpecifier, CultureInfo.InvariantCulture, out code))
					{
						throw syntaxError("Bad \\u escape");
					}
					sb.Append((char)code);
					pos += 4;
					break;
				case '"':
				case '\\':
				case '/':
					sb.Append(c);
					break;
				default:
					throw syntaxError("Bad escape \\" + c);
				}
			}
			throw syntaxError("Unterminated string");
		}

		private object readLiteral()
		{
			int start = pos;
			while (pos < ins.Length && ",:]}\"".IndexOf(ins[pos]) < 0 && !char.IsWhiteSpace(ins[pos]))
			{
				pos++;
			}
			string literal = ins.Substring(start, pos - start);
			switch (literal)
			{
			case "true":
				return true;
			case "false":
				return false;
			case "null":
				return null;
			}
			int i;
			long l;
			double d;
			// The number types are tried narrowest first: 42 is an int, 3000000000 a long, and 1.5
			// or 1e3 (1000.0) a double, since the integer parses allow only a sign.
			if (int.TryParse(literal, NumberStyles.AllowLeadingSign, CultureInfo.InvariantCulture, out i))
			{
				return i;
			}
			if (long.TryParse(literal, NumberStyles.AllowLeadingSign, CultureInfo.InvariantCulture, out l))
			{
				return l;
			}
			if (literal.Length > 0 && double.TryParse(literal, NumberStyles.Float, CultureInfo.InvariantCulture, out d))
			{
				return d;
			}
			throw syntaxError("Unexpected '" + literal + "'");
		}

		private FormatException syntaxError(string message)
		{
			return new FormatException(message + " at character " + pos);
		}
	}
}
