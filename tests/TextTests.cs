/*
 * Checks SFJSONObject's parsing, the types it gives numbers, its put rules and text output, and
 * Common.UTF8Code's round trip, against fixed strings.
 */
using System;
using System.Collections;
using Xunit;

public class TextTests
{
    [Fact]
    public void SFJSONObjectParsesGetsPutsAndWritesText()
    {
        SFJSONObject o = new SFJSONObject("{ \"name\": \"Hero\", \"level\": 12, \"gold\": 3000000000, \"rate\": 0.5, \"vip\": true, \"party\": null }");

        Assert.Equal("Hero", o.get("name"));
        Assert.Equal(12, o.get("level"));
        // Whole numbers that fit an int come back as int; 3000000000 exceeds int's 2147483647 and
        // comes back as long, and 0.5 as double.
        Assert.Equal(3000000000L, o.get("gold"));
        Assert.Equal(0.5, o.get("rate"));
        Assert.Equal(true, o.get("vip"));
        Assert.Null(o.get("party"));

        SFJSONObject one = new SFJSONObject();
        one.put("zoneId", 42);
        // put stores the number 42 as the quoted text "42".
        Assert.Equal("{\"zoneId\":\"42\"}", one.ToString());
        Assert.Equal("{\\\"zoneId\\\":\\\"42\\\"}", one.toInlineString());
        Assert.Equal("{}", new SFJSONObject().ToString());
    }

    [Fact]
    public void JSONStringsKeepTheirEscapes()
    {
        SFJSONObject o = new SFJSONObject("{\"s\":\"a\\\"b\\\\c\\/d\\n\\t\\u4e2d\"}");

        Assert.Equal("a\"b\\c/d\n\t中", o.get("s"));
    }

    [Fact]
    public void JSONNestsObjectsAndArraysAndIgnoresOtherTopValues()
    {
        SFJSONObject o = new SFJSONObject("{\"pos\":{\"x\":-1,\"tags\":[1,\"a\",[],{}]}}");

        SFJSONObject pos = (SFJSONObject)o.get("pos");
        Assert.Equal(-1, pos.get("x"));
        ArrayList tags = (ArrayList)pos.get("tags");
        Assert.Equal(4, tags.Count);
        Assert.Equal("a", tags[1]);
        Assert.IsType<ArrayList>(tags[2]);
        Assert.IsType<SFJSONObject>(tags[3]);
        // A top-level array is read without error but gives no pairs.
        Assert.Empty(new SFJSONObject("[1,2]").nameValuePairs);
    }

    [Theory]
    [InlineData("")]
    [InlineData("{\"a\" 1}")]
    [InlineData("{\"a\":tru}")]
    [InlineData("{a:1}")]
    [InlineData("[1,2")]
    [InlineData("{\"a\":\"open")]
    [InlineData("{\"a\":\"\\x\"}")]
    [InlineData("{\"a\":\"\\u12\"}")]
    public void MalformedJSONThrows(string text)
    {
        Assert.Throws<FormatException>(() => new SFJSONObject(text));
    }

    [Fact]
    public void AKeyIsPutOnlyOnce()
    {
        SFJSONObject o = new SFJSONObject();
        o.put("a", 1);

        Assert.Throws<ArgumentException>(() => o.put("a", 2));
        // A duplicate key throws ArgumentException whether it comes from put or from parsed text.
        Assert.Throws<ArgumentException>(() => new SFJSONObject("{\"a\":1,\"a\":2}"));
    }

    [Fact]
    public void UTF8StringRoundTripsAndReplacesUnpairedSurrogates()
    {
        Assert.Equal("水煮群雄 abc", Common.UTF8Code.UTF8String("水煮群雄 abc"));
        Assert.Equal("\ufffdx", Common.UTF8Code.UTF8String("\ud800x"));
    }
}
