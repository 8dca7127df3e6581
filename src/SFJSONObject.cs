//json对象

using System.Collections;

public class SFJSONObject
{
	private string ins;
	private char[] cins;
	private int pos;
	public Hashtable nameValuePairs = new Hashtable();

	public SFJSONObject()
	{
	}

	public SFJSONObject(string json)
	{
		object obj = new Common.JSONTokener(json).nextValue();
		// Input that is not a JSON object leaves the table empty.
		if (obj is SFJSONObject)
		{
			nameValuePairs = ((SFJSONObject)obj).nameValuePairs;
		}
	}

	public object get(string name)
	{
		return this.nameValuePairs[name];
	}

	public void put(string key, object value)
	{
		// Hashtable.Add throws on a duplicate key, so each key can be put only once.
		this.nameValuePairs.Add(key, value);
	}

	public override string ToString()
	{
		string ret = "{";
		foreach (DictionaryEntry kv in this.nameValuePairs)
		{
			// Every value is written as a JSON string whatever its type, with backslashes and quotes
			// escaped, and key order follows Hashtable hashing, not put order.
			ret += "\"" + kv.Key + "\":\"" + ("" + kv.Value).Replace("\\", "\\\\").Replace("\"", "\\\"") + "\",";
		}
		if (this.nameValuePairs.Count > 0)
		{
			// Drops the trailing comma; an empty table gives "{}".
			ret = ret.Remove(ret.Length - 1);
		}
		ret += "}";
		return ret;
	}

	public string toInlineString()
	{
		string ret = "{";
		foreach (DictionaryEntry kv in this.nameValuePairs)
		{
			// Quotes are backslash-escaped so the text can sit inside another string literal.
			ret += "\\\"" + kv.Key + "\\\":\\\"" + kv.Value + "\\\",";
		}
		if (this.nameValuePairs.Count > 0)
		{
			ret = ret.Remove(ret.Length - 1);
		}
		ret += "}";
		return ret;
	}
}
