/*
 * Lets a signed-in user submit an article. Button1_Click builds an Article from the title box, the
 * editor contents, the chosen category and the current time, saves it through
 * ArticleManager.AddArti and then goes to Soul.aspx.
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

namespace LoveWeb
{
    public partial class SoulAdd : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {

            }
            else
            {
                // The name is copied only on postback. Page_Load runs before the click handler, so
                // Label1 is already set when Button1_Click checks it.
                if (Session["username"] != null)
                {
                    Label1.Text = Session["username"].ToString();
                }
            }
        }

        protected void Button1_Click(object sender, EventArgs e)
        {
            if (Label1.Text != "")
            {

                Article article = new Article();
                article.Arti_title = btnArtiTitle.Text;
                article.Arti_contents = FCK_arti.Value;
                article.Arti_time = DateTime.Now;
                article.Arti_coteid = Convert.ToInt32(DropDownList1.SelectedValue);
                article.Userid = UserManager.GetIdByUsername(Label1.Text).Userid;
                ArticleManager.AddArti(article);
                Response.Redirect("~/Soul.aspx");
            }
            else
            {
                // An empty label means no session user. Response.Write does not end the response,
                // so the page still renders after the alert and redirect script.
                Session["sort"] = "Soul";
                Response.Write("<script>alert('请先登录！')</script>");
                Response.Write("<script>location.href='Login/Login.aspx';</script>");

            }
        }
    }
}
