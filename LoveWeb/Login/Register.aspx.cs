/*
 * Registers a user from the form through UserManager.UserRegister, with the default avatar, then
 * sends them to the login page. A false result shows the name-taken message instead.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using Models;
using LoveBLL;
namespace LoveWeb.Login
{
    public class Register : System.Web.UI.Page
    {
        protected System.Web.UI.HtmlControls.HtmlForm form1;
        protected TextBox txtRegName;
        protected TextBox txtRegPwd;
        protected Button btnRegister;
        protected Label lblMessage;

        /// <summary>
        /// 注册：新用户的权限为2，头像为默认图片
        /// </summary>
        protected void btnRegister_Click(object sender, EventArgs e)
        {
            User u = new User();
            u.Username = txtRegName.Text.Trim();
            u.Pwd = txtRegPwd.Text.Trim();
            // Lim 2 makes Login treat the account as an ordinary user rather than an admin.
            u.Lim = 2;
            u.Userimage = "~/images/userimage/default.gif";
            if (UserManager.UserRegister(u))
            {
                Response.Redirect("~/Login/Login.aspx");
            }
            else
            {
                lblMessage.Text = "用户名已存在，请换一个";
            }
        }
    }
}
