/*
 * Admin page showing records in two details views backed by object data sources declared in
 * markup. The only code-behind logic is the button that returns to the admin forum list.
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
    public class Admin_ForumView : System.Web.UI.Page
    {
        protected DetailsView DetailsView1;
        protected ObjectDataSource objView;
        protected DetailsView DetailsView2;
        protected ObjectDataSource ObjectDataSource1;
        protected Button Button1;

        protected void Page_Load(object sender, EventArgs e)
        {
        }

        protected void Button1_Click(object sender, EventArgs e)
        {
            // Response.Redirect ends the current request, so no code placed after it in this
            // handler would run.
            Response.Redirect("Admin_forum.aspx");
        }
    }
}
