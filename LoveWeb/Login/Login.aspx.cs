/*
 * Login page guarded by a four-digit code from the SerialNumber control. The first GET makes a
 * code and fills the name box from the "userName" cookie that chkBox_CheckedChanged writes.
 * btnLogin_Click checks the code first, then calls UserManager.UserLogin. Users whose Lim is 2 get
 * their name in Session and go back to the page recorded in Session["sort"]. Any other Lim gets a
 * forms-authentication cookie and is sent to the admin home page.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using LoveDAL;
using Models;
using LoveBLL;
using System.Web.Security;
using WebValidates;
namespace LoveWeb.Login
{
    public class Login : System.Web.UI.Page
    {
        protected System.Web.UI.HtmlControls.HtmlForm form1;
        protected TextBox txtLogName;
        protected CheckBox chkBox;
        protected TextBox txtLogPwd;
        protected ScriptManager ScriptManager1;
        protected UpdatePanel UpdatePanel1;
        protected TextBox txtVerify;
        protected SerialNumber SerialNumber1;
        protected LinkButton LinkButton1;
        protected Button btnLogin;
        protected Button btn2Register;

        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                // Only on the first load, so postbacks keep the code the user is typing against.
                // LinkButton1 asks for a new one.
                Create(); //调用Create()方法生成随机4位数字

                if (Request.Cookies["userName"] != null)
                {
                    string userName = Request.Cookies["userName"].Value;//获取请求发送的Cookie值

                    txtLogName.Text = userName;

                }
                else
                {
                    txtLogName.Text = "";
                }
            }

        }
        protected void btn2Register_Click(object sender, EventArgs e)
        {
            Response.Redirect("~/Login/Register.aspx");
        }


        /// <summary>
        /// 登录
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void btnLogin_Click(object sender, EventArgs e)
        {
            if (!CheckCode())
            {
                // CheckCode has already made a new code, and the script reloads the login page.
                Response.Write(@"<script>alert('验证码错误，请重新输入');this.location.href='Login.aspx'</script>");
            }
            else
            {
                string logname = txtLogName.Text.Trim();
                string logpwd = txtLogPwd.Text.Trim();

                User u = new User();
                u.Username = logname;
                u.Pwd = logpwd;
                // u is both input and output. After the call it refers to the object UserLogin
                // returned, and Lim is read from that object.
                if (UserManager.UserLogin(u, out u))
                {
                    // Lim 2 is the value Register.aspx.cs gives every new user.
                    if (u.Lim == 2)
                    {
                        Session["username"] = txtLogName.Text;
                        // Session["sort"] holds the name of the page that sent the user here.
                        // "Forum_Add", "ForumView" and "Soul" map to their pages, and any other
                        // value goes to index.aspx. With no value the user goes to
                        // User_Admin.aspx.
                        if (Session["sort"] != null)
                        {
                            if (Session["sort"].Equals("Forum_Add"))
                            {
                                Response.Redirect("~/Forum_add.aspx");
                            }
                            else if (Session["sort"].Equals("ForumView"))
                            {
                                Response.Redirect("~/ForumView.aspx");
                            }
                            else if (Session["sort"].Equals("Soul"))
                            {
                                Response.Redirect("~/SoulAdd.aspx");
                            }
                            else
                            {
                                Response.Redirect("index.aspx");
                            }
                        }
                        else
                        {
                            Session["username"] = txtLogName.Text;
                            Response.Redirect("User_Admin.aspx");
                        }

                    }
                    else
                    {
                        // The ticket's name is the Lim number as text, so pages under Admin see
                        // the role number, not the user name, as User.Identity.Name. The 30-minute
                        // ticket is encrypted into a cookie named after the forms cookie.
                        FormsAuthentication.SetAuthCookie(u.Lim.ToString(), false);
                        FormsAuthenticationTicket tick = new FormsAuthenticationTicket(u.Lim.ToString(), true, 30);//验证票，时间30分钟
                        string ticketValue = FormsAuthentication.Encrypt(tick);//加密验证票
                        HttpCookie authCookie = new HttpCookie(FormsAuthentication.FormsCookieName, ticketValue);
                        Response.Cookies.Add(authCookie);
                        Response.Redirect("~/Admin/AdminIndex.aspx");
                    }
                }
                else
                {
                    Response.Write("<script>alert('用户名或密码错误！')</script>");
                }
            }

        }
        /// <summary>
        /// 记住用户名
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void chkBox_CheckedChanged(object sender, EventArgs e)
        {
            HttpCookie cookie = new HttpCookie("userName", txtLogName.Text.Trim());
            // Saves whatever name is in the box when the checkbox is toggled, not the name used at
            // a later login.
            cookie.Expires = chkBox.Checked ? DateTime.Now.AddDays(30) : DateTime.Now.AddDays(-1);   //取消勾选时删除Cookie
            Response.Cookies.Add(cookie);
        }






        protected void LinkButton1_Click(object sender, EventArgs e)
        {
            Create();
        }
        //生产4位数的验证码
        public void Create()
        {
            // Repeats until the code's text has exactly four characters. A code whose text is
            // "837" has three and causes another Create().
            do //使用do/while循环
            {
                SerialNumber1.Create();//产生验证码
            }
            while (SerialNumber1.SN.ToString().Length != 4);//如果产生的不是4位的验证码
        }

        /// <summary>
        /// 检查验证码是否正确
        /// </summary>
        /// <returns></returns>
        private bool CheckCode()
        {
            if (SerialNumber1.CheckSN(txtVerify.Text.Trim()))//调用SerialNumber用户控件的验证方法，txtVerify.Text是用户输入的验证码
            {
                return true;
            }
            else
            {
                // A wrong entry replaces the code, so the same code cannot be tried again.
                SerialNumber1.Create();
                return false;
            }
        }
    }


}
