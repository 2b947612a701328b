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

                Article argi = new Article();
                argi.Arti_title = btnArtiTitle.Text;
                argi.Arti_contents = FCK_arti.Value;
                argi.Arti_time = System.DateTime.Now;
                argi.Arti_codeid = Convert.ToInt32(DropDownList1.SelectedValue);
                argi.Userid = UserManager.GetIdByUsername(Label1.Text).Userid;
                ArticleManager.AddArti(argi);
                Response.Redirect("~/Soul.aspx");
            }
            else
            {
                Session["sort"] = "Soul";
                Response.Write("<script>alert('请先登录！')</script>");
                Response.Write("<script>location.href='Login/Login.aspx';</script>");

            }
        }
    }
}
