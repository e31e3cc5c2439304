/*
 * Checks the VBScript text that VBScript returns for an Internet Explorer replay: LaunchIE's
 * declarations and WaitForLoad sub, navigation that rebinds objDoc, and clicks or values aimed at
 * a named form item or found by scanning one tag.
 */
using System;
using Venus.Recorder;
using Venus.Script;
using Xunit;

public class ScriptTests
{
    /// <summary>
    /// Generated lines end with the platform newline, so expected strings are built with it.
    /// </summary>
    private static readonly string NL = Environment.NewLine;

    [Fact]
    public void LaunchIEDeclaresAndWritesWaitForLoad()
    {
        string script = VBScript.LaunchIE();
        Assert.StartsWith("Dim objIE" + NL + "Dim objWebForm" + NL, script);
        Assert.Contains("On Error Resume Next" + NL + "Set objIE = WScript.CreateObject (\"InternetExplorer.Application\")", script);
        // WaitForLoaded's text is inserted right after the browser is made visible, so later steps
        // can call WaitForLoad.
        Assert.Contains("objIE.Visible = true" + NL + VBScript.Subs.WaitForLoaded(), script);
        Assert.Contains("Sub WaitForLoad (objIE)" + NL + "  Do While objIE.Busy", script);
    }

    [Fact]
    public void NavigateEscapesTheUrlAndRebindsTheDocument()
    {
        // Quotes are doubled and CR LF, LF and CR become vbCrLf, vbLf and vbCr joined by &,
        // keeping the URL one string literal.
        Assert.Equal("objIE.Navigate(\"a\"\"b\" & vbCrLf & \"c\" & vbLf & \"d\" & vbCr & \"e\")" + NL
            + "WaitForLoad(objIE)" + NL + "set objDoc = objIE.document " + NL,
            VBScript.Navigate("a\"b\r\nc\nd\re"));
        // The form name is not used; only the wait and the document rebind are written.
        Assert.Equal("WaitForLoad(objIE)" + NL + "set objDoc = objIE.document " + NL, VBScript.Nav2NextWebform("f1"));
    }

    [Fact]
    public void ClickHtmlElementByIdOrByHref()
    {
        Assert.Equal("Set objElement = objDoc.getElementById(\"go\")" + NL + "objElement.Click()" + NL,
            VBScript.ClickHtmlElement(new Identifier("id:go"), "a"));
        // Without an id the script loops over every element of the given tag and clicks those
        // whose href equals IdValue.
        string scan = VBScript.ClickHtmlElement(new Identifier("value:http://x/y"), "a");
        Assert.StartsWith("Set objElementCollection = objDoc.getElementsByTagName(\"a\")" + NL, scan);
        Assert.Contains("If ((\"http://x/y\")=objElement.href) Then" + NL + "objElement.Click()" + NL + "End If" + NL + "Next ", scan);
    }

    [Fact]
    public void ClickButtonByNameOrByMarkup()
    {
        Assert.Equal("Set objWebForm = objIE.Document.Forms(\"f1\")" + NL + "objWebForm.Item(\"ok\").click()" + NL,
            VBScript.ClickButton(new Identifier("name:ok,form:f1")));
        // With no name, buttons are found among input elements by comparing outerHTML with every
        // double quote removed, on both the recorded and the live side.
        string scan = VBScript.ClickButton(new Identifier("type:submit,outHTML:<input type=\"submit\">"));
        Assert.StartsWith("Set objElementCollection = objDoc.getElementsByTagName(\"input\")" + NL, scan);
        Assert.Contains("If ((\"<input type=submit>\")=Replace(objElement.outerHTML,\"\"\"\",\"\")) Then" + NL + "objElement.Click()", scan);
        Assert.Contains("If ((\"<input\" & vbCrLf & \"type=submit>\")=", VBScript.ClickButton(new Identifier("type:submit,outHTML:<input\r\ntype=\"submit\">")));
        // A missing outHTML still yields a comparison, against an empty string.
        Assert.Contains("If ((\"\")=", VBScript.ClickButton(new Identifier("type:submit")));
    }

    [Fact]
    public void ClickSelectOptionByNameOrByMarkup()
    {
        Assert.Equal("Set objWebForm = objIE.Document.Forms(\"f1\")" + NL + "objWebForm.Item(\"lang\").value=\"de\"" + NL,
            VBScript.ClickSelectOption(new Identifier("name:lang,value:de,form:f1")));
        string scan = VBScript.ClickSelectOption(new Identifier("type:select,value:de,outHTML:<select><option value=\"de\">DE</option></select>"));
        Assert.StartsWith("Set objElementCollection = objDoc.getElementsByTagName(\"select\")" + NL, scan);
        Assert.Contains("If ((\"<select><option value=de>DE</option></select>\")=Replace(objElement.outerHTML,\"\"\"\",\"\")) Then" + NL, scan);
        Assert.Contains("If ((\"<select>\" & vbLf & \"<option>\")=", VBScript.ClickSelectOption(new Identifier("type:select,outHTML:<select>\n<option>")));
        // Inside a matching select, the option whose value equals IdValue is selected and all
        // others cleared.
        Assert.Contains("If objElement.options(loption).value=\"de\" Then" + NL + "objElement.options(loption).selected=true" + NL
            + "Else" + NL + "objElement.options(loption).selected=false" + NL + "End If" + NL + "Next" + NL + "End If" + NL + "Next " + NL, scan);
    }

    [Fact]
    public void SetTextAndSetAreaTextFillTheField()
    {
        Assert.Equal("Set objWebForm = objIE.Document.Forms(\"f1\")" + NL + "objWebForm.Item(\"q\").value=\"say \"\"hi\"\"\"" + NL,
            VBScript.SetText(new Identifier("type:text,name:q,value:say \"hi\",form:f1")));
        // SetAreaText takes the item name from id here and escapes line breaks in the value as
        // Navigate does.
        Assert.Equal("Set objWebForm = objIE.Document.Forms(\"f1\")" + NL + "objWebForm.Item(\"note\").value=\"a\" & vbCrLf & \"b\"" + NL,
            VBScript.SetAreaText(new Identifier("type:textarea,id:note,value:a\r\nb,form:f1")));
        // A missing value writes an empty string.
        Assert.EndsWith(".Item(\"q\").value=\"\"" + NL, VBScript.SetText(new Identifier("type:text,name:q,form:f1")));
    }
}
