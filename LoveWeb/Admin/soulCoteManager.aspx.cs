/*
 * Adds an article category: the button handler builds an ArticleCote from the trimmed text box,
 * hands it to ArticleCoteManager.AddArtiCote and then clears the box.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using Models;
using LoveBLL;

namespace LoveWeb.Admin
{
    public partial class soulCoteManager : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            

        }
        protected void btnAdd_Click(object sender, EventArgs e)
        {
            ArticleCote ac = new ArticleCote();
            ac.Arti_cotename= TextBox1.Text.Trim();
            ArticleCoteManager.AddArtiCote(ac);
            TextBox1.Text = "";

          
            // The browser reloads this page only if the user accepts the confirm box.
            Response.Write(" <script language=javascript> if  (window.confirm( '添加文章类型成功！ ')){window.location.href='soulCoteManager.aspx';}</script>");
        }
    }
}
