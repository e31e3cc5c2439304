using System;
using System.Text.RegularExpressions;

namespace Venus.Recorder
{
    public class Identifier
    {
        private string _IdString;
        private string _IdType;
        private string _IdValue;
        private string _IdForm;
        private string _outHTML;

        public Identifier(string IdentifierString)
        {
            //http://中的冒号会干扰按':'切分，先用http//代替，后续处理再换回来  
            IdentifierString = IdentifierString.Replace("http://", "http//"); 
            // A comma starts a new part only where a key and ':' follow it, or at the end, so a
            // comma inside a value or markup stays in it.
            foreach (var id in Regex.Split(IdentifierString, ",(?=\\w+:|$)"))
            {
                
                    // Limit 2 keeps any later colons in values[1]. A part without ':' has no
                    // values[1], so only the default branch can take it.
                    string[] values = id.Split(new[] { ':' }, 2);
                    switch (values[0])
                    {
                        case "type":
                            _IdType = values[1];
                            break;
                        case "value":
                            _IdValue = values[1].Replace("http//", "http://");
                            break;
                        // Name and id share _IdString, so whichever comes later wins.
                        case "name":
                            _IdString = values[1];
                            break;
                        case "id":
                            _IdString = values[1];
                            break;
                        case "form":
                            _IdForm = values[1];
                            break;
                        case "outHTML":
                            _outHTML = values[1].Replace("http//", "http://");
                            break;
                        default:
                            // Any unknown key, including an empty part from a trailing comma,
                            // clears a name or id read earlier, so the generators scan for the element.
                            _IdString = null;
                            break;
                    }
                
            }
        }

        public string IdType
        {
            get { return _IdType; }
            set { _IdType = value; }
        }

        public string IdString
        {
            get { return _IdString; }
            set { _IdString = value; }
        }

        public string IdValue
        {
            get { return _IdValue; }
            set { _IdValue = value; }
        }

        
        public string IdForm
        {
            get { return _IdForm; }
            set { _IdForm = value; }
        }

         public string outHTML
        {
            get { return _outHTML; }
            set { _outHTML = value; }
        }
    }
}
