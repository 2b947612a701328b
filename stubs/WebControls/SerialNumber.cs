// Stand-in for the WebValidates.SerialNumber captcha control: the number is shown as plain text
// instead of a picture, and kept in the visitor's session.
using System;
using System.Web.UI;

namespace WebValidates
{
    public class SerialNumber : Control
    {
        static readonly Random random = new Random();

        public string SN
        {
            get { return (string)Page.Session["WebValidates.SerialNumber"] ?? string.Empty; }
        }

        public void Create()
        {
            lock (random)
            {
                Page.Session["WebValidates.SerialNumber"] = random.Next(10000).ToString();
            }
        }

        public bool CheckSN(string text)
        {
            return SN != string.Empty && SN == text;
        }

        protected override void Render(HtmlTextWriter writer)
        {
            writer.Write("<span id=\"" + ClientID + "\">" + SN + "</span>");
        }
    }
}
