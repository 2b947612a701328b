/*
 * Master page shared by the site's pages; its search box runs a title search over forum posts and
 * shows the results on ForumSou.aspx.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using Models;
using LoveDAL;
using LoveBLL;
namespace LoveWeb
{
    public class SPage : System.Web.UI.MasterPage
    {
        protected ContentPlaceHolder head;
        protected HtmlForm form1;
        protected TextBox TextBox1;
        protected Button Button3;
        protected SiteMapPath SiteMapPath1;
        protected ContentPlaceHolder ContentPlaceHolder1;

        protected void Page_Load(object sender, EventArgs e)
        {

        }

        protected void Button3_Click(object sender, EventArgs e)
        {
            // Passes the matching posts, wrapped in a PagedDataSource, and their count to
            // ForumSou.aspx through Session["pds"] and Session["inviNum"]. Both queries use the
            // same trimmed text, so the count matches the list unless posts change between them.
            PagedDataSource pds = new PagedDataSource();
            pds.DataSource = InvitationManager.GetSouInvi(TextBox1.Text.Trim());
            Session["inviNum"] = InvitationManager.GetSouInviNum(TextBox1.Text.Trim());
            Session["pds"] = pds;
            Response.Redirect("ForumSou.aspx");
        }
    }
}
