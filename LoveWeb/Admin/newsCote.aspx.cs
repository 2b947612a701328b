/*
 * Admin page for news categories. A grid bound to an object data source lists them. The add button
 * builds a NewsCote from the trimmed text box value, saves it through NewsCoteManagers, clears the
 * box and writes a confirm script into the response.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using LoveDAL;
using Models;
using LoveBLL;
namespace LoveWeb.Admin
{
    public class newsCoteManager : System.Web.UI.Page
    {
        protected GridView GridView1;
        protected ObjectDataSource objNewsCote;
        protected TextBox TextBox1;
        protected Button btnAdd;

        protected void Page_Load(object sender, EventArgs e)
        {

        }

        protected void btnAdd_Click(object sender, EventArgs e)
        {
            NewsCote newscote = new NewsCote();
            newscote.News_cotename = TextBox1.Text.Trim();
            NewsCoteManagers.AddNewsCote(newscote);
            TextBox1.Text = "";
               // The script is written into the response ahead of the page markup. Confirming
               // reloads newsCote.aspx so the grid shows the new category; cancelling stays on the
               // current page.
               Response.Write(@" <script language=javascript> if  (window.confirm( '添加新闻类型成功！ ')){window.location.href='newsCote.aspx';}</script>");
        }
    }
}
