/*
 * Admin page that adds a goods item with a picture. ASP.NET runs Page_Load before the button's
 * click handler in the same postback. So on every postback, Page_Load first checks the uploaded
 * file's extension, saves the file under ~/images/ and sets uploaded. Button1_Click then adds the
 * item through GoodsManager.AddGoods only if that save happened. Label1 tells the user how the
 * upload went.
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
using System.IO;
namespace LoveWeb.Admin
{
    public class showManagerView : System.Web.UI.Page
    {
        protected DetailsView DetailsView1;
        protected ObjectDataSource objView;
        protected TextBox btnTitle;
        protected FileUpload FileUpload1;
        protected Label Label1;
        protected HiddenField HiddenField1;
        protected TextBox btnAuthor;
        protected FredCK.FCKeditorV2.FCKeditor FCKeditor1;
        protected Button Button1;
        /// <summary>
        /// A new page object is created for each request, so this starts false on every postback
        /// and only the Page_Load of the same request can set it.
        /// </summary>
        private bool uploaded;   //本次提交的图片是否已保存

        protected void Page_Load(object sender, EventArgs e)
        {
            if (IsPostBack)
            {
                //获取上传图片的路径和文件名，判断图片的类型是否合法

                bool isImage = false;           //判断文件是否存在的

                string filePath = Server.MapPath("~/images/");                  //获取服务端的绝对路径
                if (FileUpload1.HasFile)//如果文件存在
                {
                    // The extension is lowercased before comparing, so "Photo.JPG" passes as
                    // ".jpg". Only the name is checked, not the file's content.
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
                        // Path.GetFileName drops any folder part of the client's file name, and
                        // the check below requires the resolved path to sit directly in the images
                        // folder. TrimEnd removes the trailing separator so the folder compares
                        // equal to GetDirectoryName's result, which has none. Any failure,
                        // including this check, ends in the catch and its message.
                        string fullPath = Path.GetFullPath(Path.Combine(filePath, Path.GetFileName(FileUpload1.FileName)));
                        if (!string.Equals(Path.GetDirectoryName(fullPath), Path.GetFullPath(filePath).TrimEnd(Path.DirectorySeparatorChar), StringComparison.OrdinalIgnoreCase))
                        {
                            throw new IOException("文件名无效");
                        }
                        FileUpload1.PostedFile.SaveAs(fullPath); //上传并以原来的文件名保存图片到服务器端
                        uploaded = true;
                        Label1.Text = "文件上传成功！";
                    }
                    catch (Exception )
                    {
                        Label1.Text = "文件不能上传！";
                    }
                }
                else
                {
                    // Also reached when no file was chosen, with the same message.
                    Label1.Text = "不能接收这种文件类型！";
                }
               
            }
        }

        protected void Button1_Click(object sender, EventArgs e)
        {
            if (!uploaded)   //图片没有保存时不添加物品，Label1已说明原因
            {
                return;
            }
            Goods goods = new Goods();
            goods.Goodsname = btnTitle.Text.Trim();
            goods.Introduce = FCKeditor1.Value;
            goods.Author = btnAuthor.Text.Trim();
            goods.Goodstime = DateTime.Now;
            // The picture path is stored app-relative, for example "~/images/a.png".
            goods.GoodsImage="~/images/"+ FileUpload1.FileName;
            GoodsManager.AddGoods(goods);
            Response.Write("<script>alert('添加物品成功！');</script>");
            // Navigating to the page again loads it afresh with an empty form.
            Response.Write("<script>location.href='showManagerView.aspx';</script>");
        }

        protected void Button2_Click1(object sender, EventArgs e)
        {

        }
    }
}
