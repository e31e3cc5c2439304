/*
 * Pins how Identifier splits comma-separated key:value parts into fields when values hold colons
 * or commas, and how name and id share IdString.
 */
using Venus.Recorder;
using Xunit;

public class RecorderTests
{
    [Fact]
    public void SplitsPartsIntoFields()
    {
        // Only a part's first colon splits key from value, so the later colons stay in IdValue.
        var idt = new Identifier("type:link,value:http://host:8080/a?b=c:d,name:go,form:f1,outHTML:<a href=x>");
        Assert.Equal("link", idt.IdType);
        Assert.Equal("http://host:8080/a?b=c:d", idt.IdValue);
        Assert.Equal("go", idt.IdString);
        Assert.Equal("f1", idt.IdForm);
        Assert.Equal("<a href=x>", idt.outHTML);

        // Commas inside values do not split parts.
        var commas = new Identifier("type:text,name:q,value:Smith, John,form:f1,outHTML:<a href=\"http://x/\">a, b</a>");
        Assert.Equal("Smith, John", commas.IdValue);
        Assert.Equal("q", commas.IdString);
        Assert.Equal("<a href=\"http://x/\">a, b</a>", commas.outHTML);
    }

    [Fact]
    public void LaterNameOrIdWinsAndUnknownKeyClearsIt()
    {
        Assert.Equal("b", new Identifier("name:a,id:b").IdString);
        Assert.Equal("a", new Identifier("id:b,name:a").IdString);
        // An unknown key or an empty trailing part resets IdString to null.
        Assert.Null(new Identifier("name:a,color:red").IdString);
        Assert.Null(new Identifier("name:a,").IdString);
        Assert.Null(new Identifier("type:text").IdString);
    }
}
