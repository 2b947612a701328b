/*
 * Lets an admin post an article. Button1_Click builds an Article from the title box, the editor
 * HTML, the two drop-downs and the date text, and saves it through ArticleManager.AddArti. It then
 * reports success or failure with a script alert.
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
    public partial class soulViewManager : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {

        }

        protected void Button1_Click(object sender, EventArgs e)
        {
            Article article = new Article();
            article.Arti_title = btntitle.Text;     
            article.Arti_contents = FCKeditor1.Value;
            article.Userid =Convert.ToInt32( DropDownList2.SelectedValue);
            article.Arti_coteid = Convert.ToInt32(DropDownList1.SelectedValue);
            // Convert.ToDateTime throws on text it cannot parse, such as an empty box, so the
            // click then stops before AddArti is called.
            article.Arti_time =Convert.ToDateTime(arti_time.Text);

            bool result = ArticleManager.AddArti( article);
            if (result)
            {
                 Response.Write("<script>alert('添加文章成功！');</script>");
                btntitle.Text= "";
                arti_time.Text = "";
                FCKeditor1.Value = "";
                // The alert blocks first, and then this redirect reloads the page with an empty
                // form.
                Response.Write("<script>location.href='soulViewManager.aspx';</script>");
            }
            else
            {
                Response.Write("<script>alert('添加文章失败！')</script>");         
            }
        }
    }
}
