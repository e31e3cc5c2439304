/*
 * Builds VBScript text that drives Internet Explorer through COM, one fragment per recorded
 * browser action. LaunchIE emits the global declarations, creates the browser object and inlines
 * the WaitForLoad Sub from Subs. The other fragments use those globals (objIE, objDoc, objWebForm,
 * objElementCollection, leCount, leIndex, objElement), so LaunchIE's text must come first in the
 * assembled script, and Navigate must come before any fragment that reads objDoc. Each method
 * overwrites a static buffer and returns it, so callers must keep the returned string rather than
 * rely on the field. Identifier values go through Escape before they are placed inside VBScript
 * string literals.
 */
using System;
using Venus.Recorder;

namespace Venus.Script
{
    /// <summary>
    /// VBScript Class
    /// </summary>
    public class VBScript
    {
        /// <summary>
        /// Shared by all outer methods; each one starts with a plain assignment, so nothing carries
        /// over from an earlier call.
        /// </summary>
        private static string _Script = "";

        /// <summary>
        /// Holds reusable Sub definitions and has its own buffer, separate from the outer one.
        /// </summary>
        public class Subs
        {
            private static string _Script = "";
            /// <summary>
            /// WaitForLoaded Sub
            /// </summary>
            public static string WaitForLoaded()
            {
                // The leading blank line keeps the Sub apart from the text before it. The emitted
                // Sub polls objIE.Busy once a second, then waits another 500 ms after Busy clears.
                _Script = "" + Environment.NewLine;
                _Script = _Script + "Sub WaitForLoad (objIE)" + Environment.NewLine;
                _Script = _Script + "  Do While objIE.Busy" + Environment.NewLine;
                _Script = _Script + "    WScript.Sleep(1000)" + Environment.NewLine;
                _Script = _Script + "  Loop" + Environment.NewLine;
                _Script = _Script + "  WScript.Sleep(500)" + Environment.NewLine;
                _Script = _Script + "End Sub" + Environment.NewLine;
                return _Script;
            }
        }

        /// <summary>
        /// Escape a value for use inside a VBScript string literal
        /// </summary>
        private static string Escape(string value)
        {
            // A null stays null, and string.Format renders a null argument as empty text, so the
            // emitted literal becomes "".
            if (value == null)
            {
                return null;
            }
            // VBScript escapes a quote by doubling it, and a literal cannot span lines, so each
            // line break closes the literal and concatenates the matching constant. CRLF is
            // replaced first so it becomes one vbCrLf rather than vbCr and vbLf. For example, a"b
            // CRLF c becomes a""b" & vbCrLf & "c inside the surrounding quotes.
            return value.Replace("\"", "\"\"")
                .Replace("\r\n", "\" & vbCrLf & \"")
                .Replace("\n", "\" & vbLf & \"")
                .Replace("\r", "\" & vbCr & \"");
        }

        /// <summary>
        /// Lauch IE
        /// </summary>
        public static string LaunchIE()
        {
            // Declared once at top level so every later fragment assigns the same globals.
            _Script = "Dim objIE" + Environment.NewLine;
            _Script = _Script + "Dim objWebForm" + Environment.NewLine;
            _Script = _Script + "Dim objDoc" + Environment.NewLine;
            _Script = _Script + "dim leCount" + Environment.NewLine;
            _Script = _Script + "dim objElement" + Environment.NewLine;
            _Script = _Script + "dim objElementCollection" + Environment.NewLine;
            _Script = _Script + "dim leIndex" + Environment.NewLine;
            // Lets the script keep running past a failing statement, such as calling Click on an
            // element that was not found.
            _Script = _Script + "On Error Resume Next" + Environment.NewLine;
            // WScript.CreateObject is only available when the script runs under Windows Script
            // Host.
            _Script = _Script + "Set objIE = WScript.CreateObject (\"InternetExplorer.Application\")" + Environment.NewLine;
            _Script = _Script + "objIE.AddressBar = true" + Environment.NewLine;
            _Script = _Script + "objIE.Visible = true" + Environment.NewLine;
            _Script = _Script + VBScript.Subs.WaitForLoaded() + Environment.NewLine;
            return _Script;
        }

        /// <summary>
        /// Navigate to URL
        /// </summary>
        public static string Navigate(string URL)
        {
            // Waits for the page to finish loading and only then refreshes objDoc, so later
            // lookups see the new document.
            _Script = string.Format("objIE.Navigate(\"{0}\")" + Environment.NewLine, Escape(URL));
            _Script = _Script + "WaitForLoad(objIE)" + Environment.NewLine;
            _Script = _Script + "set objDoc = objIE.document " + Environment.NewLine;
            return _Script;
        }

        /// <summary>
        /// Change WebApp page
        /// </summary>
        public static string Nav2NextWebform(string form)
        {
            // Does not navigate. It waits for a page change started by an earlier click and
            // re-reads the document.
            _Script = "WaitForLoad(objIE)" + Environment.NewLine;
            _Script = _Script + "set objDoc = objIE.document " + Environment.NewLine;
            return _Script;
        }

        /// <summary>
        /// Mouse click on an element
        /// </summary>
        public static string ClickHtmlElement(Identifier idt, string TagName)
        {
            // With an id, the element is found directly. Otherwise every element with TagName is
            // scanned, and each one whose href equals IdValue is clicked, because the loop does
            // not stop at the first match.
            if (idt.IdString != null)
            {
                _Script = string.Format("Set objElement = objDoc.getElementById(\"{0}\")", Escape(idt.IdString)) + Environment.NewLine;
                _Script = _Script + "objElement.Click()" + Environment.NewLine;
            }
            else
            {
                _Script = string.Format("Set objElementCollection = objDoc.getElementsByTagName(\"{0}\")", Escape(TagName)) + Environment.NewLine;
                _Script = _Script + "leCount = objElementCollection.length" + Environment.NewLine;
                _Script = _Script + "For leIndex = 0 To leCount-1" + Environment.NewLine;
                _Script = _Script + "Set objElement =  objElementCollection(leIndex)" + Environment.NewLine;
                _Script = _Script + string.Format("If ((\"{0}\")=objElement.href) Then", Escape(idt.IdValue)) + Environment.NewLine;
                _Script = _Script + "objElement.Click()" + Environment.NewLine;
                _Script = _Script + "End If" + Environment.NewLine;
                _Script = _Script + "Next " + Environment.NewLine;
            }
            return _Script;
        }

        /// <summary>
        /// Click an option
        /// </summary>
        public static string ClickSelectOption(Identifier idt)
        {
            // With a name, the value is set through the named form. Otherwise the select element
            // is found by comparing its markup with the recorded outHTML.
            if (idt.IdString != null)
            {
                _Script = string.Format("Set objWebForm = objIE.Document.Forms(\"{0}\")", Escape(idt.IdForm)) + Environment.NewLine;
                _Script = _Script + string.Format("objWebForm.Item(\"{0}\").value=\"{1}\"", Escape(idt.IdString), Escape(idt.IdValue)) + Environment.NewLine;
            }
            else
            {
                _Script = "Set objElementCollection = objDoc.getElementsByTagName(\"select\")" + Environment.NewLine;
                _Script = _Script + "leCount = objElementCollection.length" + Environment.NewLine;
                _Script = _Script + "For leIndex = 0 To leCount-1" + Environment.NewLine;
                _Script = _Script + "set objElement =  objElementCollection(leIndex)" + Environment.NewLine;
                // The four-quote VBScript literal holds one quote character, so quotes are
                // stripped from both sides before the comparison. Quoting differences therefore do
                // not stop a match.
                _Script = _Script + string.Format("If ((\"{0}\")=Replace(objElement.outerHTML,\"\"\"\",\"\")) Then", Escape(idt.outHTML?.Replace("\"", ""))) + Environment.NewLine;
                _Script = _Script + "For loption =0 to objElement.options.length-1" + Environment.NewLine;
                // The matching option is selected and every other option is cleared, so a
                // multi-select ends with only the matching value selected.
                _Script = _Script + string.Format("If objElement.options(loption).value=\"{0}\" Then", Escape(idt.IdValue)) + Environment.NewLine;
                _Script = _Script + "objElement.options(loption).selected=true" + Environment.NewLine;
                _Script = _Script + "Else" + Environment.NewLine;
                _Script = _Script + "objElement.options(loption).selected=false" + Environment.NewLine;
                _Script = _Script + "End If" + Environment.NewLine;
                _Script = _Script + "Next" + Environment.NewLine;
                _Script = _Script + "End If" + Environment.NewLine;
                _Script = _Script + "Next " + Environment.NewLine;
            }
            return _Script;
        }

        /// <summary>
        /// Click a button
        /// </summary>
        public static string ClickButton(Identifier idt)
        {
            // Same choice as ClickSelectOption: by form and name when a name is known, otherwise
            // by outerHTML match.
            if (idt.IdString != null)
            {
                _Script = string.Format("Set objWebForm = objIE.Document.Forms(\"{0}\")", Escape(idt.IdForm)) + Environment.NewLine;
                _Script = _Script + string.Format("objWebForm.Item(\"{0}\").click()", Escape(idt.IdString)) + Environment.NewLine;
            }
            else
            {
                // Only input elements are searched, and each one that matches is clicked.
                _Script = "Set objElementCollection = objDoc.getElementsByTagName(\"input\")" + Environment.NewLine;
                _Script = _Script + "leCount = objElementCollection.length" + Environment.NewLine;
                _Script = _Script + "For leIndex = 0 To leCount-1" + Environment.NewLine;
                _Script = _Script + "set objElement =  objElementCollection(leIndex)" + Environment.NewLine;
                _Script = _Script + string.Format("If ((\"{0}\")=Replace(objElement.outerHTML,\"\"\"\",\"\")) Then", Escape(idt.outHTML?.Replace("\"", ""))) + Environment.NewLine;
                _Script = _Script + "objElement.Click()" + Environment.NewLine;
                _Script = _Script + "End If" + Environment.NewLine;
                _Script = _Script + "Next " + Environment.NewLine;
            }
            return _Script;
        }

        /// <summary>
        /// Input text
        /// </summary>
        public static string SetText(Identifier idt)
        {
            // No fallback exists here. A null IdForm or IdString reaches the script as an empty
            // literal.
            _Script = string.Format("Set objWebForm = objIE.Document.Forms(\"{0}\")", Escape(idt.IdForm)) + Environment.NewLine;
            _Script = _Script + string.Format("objWebForm.Item(\"{0}\").value=\"{1}\"", Escape(idt.IdString), Escape(idt.IdValue)) + Environment.NewLine;
            return _Script;
        }

        /// <summary>
        /// Input textarea
        /// </summary>
        public static string SetAreaText(Identifier idt)
        {
            // Emits exactly the same text as SetText, because a textarea's value is set the same
            // way as a text input's.
            _Script = string.Format("Set objWebForm = objIE.Document.Forms(\"{0}\")", Escape(idt.IdForm)) + Environment.NewLine;
            _Script = _Script + string.Format("objWebForm.Item(\"{0}\").value=\"{1}\"", Escape(idt.IdString), Escape(idt.IdValue)) + Environment.NewLine;
            return _Script;
        }
    }
}
