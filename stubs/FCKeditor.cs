// Stand-in for the FCKeditor.Net rich-text editor control (FredCK.FCKeditorV2.FCKeditor), which no
// package registry serves: a plain multi-line text area whose posted text is the editor's Value.
using System.Web.UI.WebControls;

namespace FredCK.FCKeditorV2
{
    public class FCKeditor : TextBox
    {
        public FCKeditor()
        {
            TextMode = TextBoxMode.MultiLine;
        }

        public string Value
        {
            get { return Text; }
            set { Text = value; }
        }
    }
}
