using System;
using System.Windows.Forms;
using Venus.Kernel;
using Venus.Recorder;
using Venus.Script;

// An example of how the three libraries join: an AccObject for a form's window, then the replay
// script of a short visit written from recorded identifiers.
public static class Program
{
    public static void Main()
    {
        using (Form form = new Form())
        {
            AccObject acc = new AccObject(new Window(form.Handle), "Search", "push button", "Button");
            Console.WriteLine("AccObject: Name={0} Role={1} ClassName={2} accChildCount={3}",
                acc.Name, acc.Role, acc.ClassName, acc.accChildCount);
        }

        Console.Write(VBScript.LaunchIE());
        Console.Write(VBScript.Navigate("http://localhost/search"));
        Console.Write(VBScript.SetText(new Identifier("type:text,name:q,value:venus,form:f1")));
        Console.Write(VBScript.SetAreaText(new Identifier("type:textarea,name:note,value:first line,form:f1")));
        Console.Write(VBScript.ClickSelectOption(new Identifier("type:select,value:de,outHTML:<select name=\"lang\"><option value=\"de\">DE</option></select>")));
        Console.Write(VBScript.ClickButton(new Identifier("type:submit,name:go,form:f1")));
        Console.Write(VBScript.Nav2NextWebform("f2"));
        Console.Write(VBScript.ClickHtmlElement(new Identifier("type:link,value:http://localhost/result/1"), "a"));
    }
}
