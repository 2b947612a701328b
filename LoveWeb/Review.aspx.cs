/*
 * Posts a new forum thread. On load, the signed-in name from Session["username"] goes into Label1.
 * Button1_Click uses that name to look up the user id, saves an Invitation with the title, editor
 * contents and current time, and returns to Forum.aspx.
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
    public partial class Review : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            if (Session["username"] != null)
            {
                Label1.Text = Session["username"].ToString();
                if (Session["revi_id"]!=null)
                {
                     int   id = (int)Session["revi_id"];
                    Session["revi_id"] = id;
                    
                }
            }
        }

        protected void Button1_Click(object sender, EventArgs e)
        {
            // Label1 stays empty when no session user exists, so this test works as the login
            // check. Setting Session["sort"] comes before the script that sends the browser to the
            // login page.
            if (Label1.Text != "")
            {
                Invitation invi = new Invitation();
                invi.Invi_title = btnInviTitle.Text;
                invi.Invi_contents = FCK_invi.Value;
                invi.Invi_time = DateTime.Now;
                invi.Userid = UserManager.GetIdByUsername(Label1.Text).Userid;
                // A new thread starts with a click count of 1.
                invi.Invi_click = 1;

                InvitationManager.AddInvi(invi);
                Response.Redirect("~/Forum.aspx");
            }
            else
            {
                Session["sort"] = "Forum_Add";
                Response.Write("<script>alert('请先登录！')</script>");
                Response.Write("<script>location.href='Login/Login.aspx';</script>");

            }
        }
        protected void ImageButton3_Click(object sender, ImageClickEventArgs e)
        {

            Response.Redirect("~/Forum.aspx");
        }
    }
}
