/*
 * Master page for the admin area: a form holding a tree view fed by an XML data source, plus one
 * content placeholder for child pages. Its load handler does nothing.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;

namespace LoveWeb.Admin
{
    public class Admin1 : System.Web.UI.MasterPage
    {
        protected HtmlForm form1;
        protected TreeView TreeView1;
        protected XmlDataSource XmlDataSource1;
        protected ContentPlaceHolder ContentPlaceHolder1;

        protected void Page_Load(object sender, EventArgs e)
        {

        }
    }
}
