using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.IO;
using LoveDAL;
using Models;
using LoveBLL;
namespace LoveWeb.Login
{
    public class User_Admin : System.Web.UI.Page
    {
        protected TextBox textpwd1;
        protected TextBox textpwd;
        protected CompareValidator CompareValidator1;
        protected Button Button1;
        protected Button Button2;
        protected FileUpload FileUpload1;
        protected Label Label2;
        protected Button Button3;
        private string imageName;   //本次上传已保存的图片文件名

        protected void Page_Load(object sender, EventArgs e)
        {
            if (IsPostBack)
            {
                // Response.Redirect ends the response here, so the upload code below never runs
                // without a session name.
                if (Session["username"] == null)   //会话已过期，重新登录
                {
                    Response.Redirect("Login.aspx");
                }
                //获取上传图片的路径和文件名，判断图片的类型是否合法

                bool isImage = false;           //判断文件是否存在的

                string filePath = Server.MapPath("~/images/userimage/");                  //获取服务端的绝对路径
                if (FileUpload1.HasFile)//如果文件存在
                {
                    string fileType = Path.GetExtension(FileUpload1.FileName).ToLower();      //判断文件类型并且保存在小写的形式
                    string[] str = new string[] { ".gif", ".png", ".jpeg", ".jpg" };           //对文件定义一个字符串进行查找
                    for (int i = 0; i < str.Length; i++)
                    {
                        if (fileType == str[i])             //是给定的类型之一
                        {
                            isImage = true;
                        }
                    }
                }
                if (isImage)//上传文件是要求的图片类型
                {
                    try
                    {
                        // The user-id prefix keeps same-named files of different users apart: user
                        // 5 uploading "me.png" gets "5_me.png". The next check keeps the path
                        // inside userimage.
                        string fullPath = Path.GetFullPath(Path.Combine(filePath, UserManager.GetIdByUsername((string)Session["username"]).Userid + "_" + Path.GetFileName(FileUpload1.FileName)));
                        if (!string.Equals(Path.GetDirectoryName(fullPath), Path.GetFullPath(filePath).TrimEnd(Path.DirectorySeparatorChar), StringComparison.OrdinalIgnoreCase))
                        {
                            throw new IOException("文件名无效");
                        }
                        FileUpload1.PostedFile.SaveAs(fullPath); //上传并以用户id加原来的文件名保存图片到服务器端
                        // Only the file name is kept; Button3_Click adds the folder.
                        imageName = Path.GetFileName(fullPath);
                    }
                    catch (Exception)
                    {
                        Label2.Text = "文件不能上传！";
                    }
                }
              
            }
        }

        protected void Button1_Click(object sender, EventArgs e)
        {
            User user = new User();
            user.Pwd = textpwd1.Text.Trim();
            string name = (string)Session["username"];
            user.Userid = UserManager.GetIdByUsername(name).Userid;
            if (UserManager.UpPwd(user))
            {
                Response.Write("<script>alert('修改成功！')</script>");
                textpwd1.Text = "";
                textpwd.Text = "";
            }
        }

        protected void Button3_Click(object sender, EventArgs e)
        {
            // null when there was no file, the type was wrong, or the save failed. Page_Load gives
            // no message for a wrong type, so this one sets it.
            if (imageName == null)   //图片没有保存时不更新头像
            {
                Label2.Text = "文件不能上传！";
                return;
            }
            User user = new User();
            user.Userimage = "~/images/userimage/" + imageName;
            string name = (string)Session["username"];
            user.Userid = UserManager.GetIdByUsername(name).Userid;
            if (UserManager.UpUserImage(user))
            {
                Response.Write("<script>alert('修改成功！')</script>");
                textpwd1.Text = "";
                textpwd.Text = "";
                // Reloads the page with a GET, which clears the form.
                Response.Write("<script>location.href='User_Admin.aspx';</script>");
            }
        }

        protected void Button4_Click(object sender, EventArgs e)
        {

        }

    }
}
