// Stand-in for the FredCK.FCKeditorV2.FCKeditor rich editor: a plain textarea whose posted text
// comes back in Value.
using System.Collections.Specialized;
using System.Web;
using System.Web.UI;

namespace FredCK.FCKeditorV2
{
    /// <summary>
    /// A plain textarea: the posted text lands in Value, which renders HTML-encoded.
    /// </summary>
    public class FCKeditor : Control, IPostBackDataHandler
    {
        public string Value
        {
            get { return (string)ViewState["Value"] ?? string.Empty; }
            set { ViewState["Value"] = value; }
        }

        public bool LoadPostData(string postDataKey, NameValueCollection postCollection)
        {
            Value = postCollection[postDataKey];
            return false;
        }

        public void RaisePostDataChangedEvent()
        {
        }

        protected override void Render(HtmlTextWriter writer)
        {
            writer.Write("<textarea name=\"" + UniqueID + "\" id=\"" + ClientID + "\" rows=\"8\" cols=\"60\">"
                + HttpUtility.HtmlEncode(Value) + "</textarea>");
        }
    }
}
