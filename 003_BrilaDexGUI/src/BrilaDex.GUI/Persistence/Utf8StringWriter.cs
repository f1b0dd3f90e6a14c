/*
 * StringWriter reporting UTF-8, so XML declarations written through it say utf-8.
 */
using System.IO;
using System.Text;

namespace BrilaDex.GUI.Persistence
{
    public class Utf8StringWriter : StringWriter
    {
        public override Encoding Encoding
        {
            get { return Encoding.UTF8; }
        }
    }
    
}
