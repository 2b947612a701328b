/*
 * Admin news list paged by an AspNetPager. PageBind fetches all news, lets a PagedDataSource cut
 * out the pager's current page and binds that slice to the data list. It runs on the first request
 * and again whenever the pager changes page.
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
    public class newsManager : System.Web.UI.Page
    {
        protected DataList DataList1;
        protected ObjectDataSource odsNews;
        protected Wuqi.Webdiyer.AspNetPager AspNetPager1;

        /// <summary>
        /// Static wrapper that passes the text and length unchanged to NewsManager.GetPartString.
        /// </summary>
        public static string GetPartString(string news_contents,int num)
        {
            return NewsManager.GetPartString(news_contents, num);
        }
        //绑定
        public void PageBind()
        {
            //实例化
            PagedDataSource pds = new PagedDataSource();
            pds.DataSource = NewsManager.GetAllNews();
            pds.AllowPaging = true;
            pds.PageSize = this.AspNetPager1.PageSize;
            // The pager numbers pages from 1 and PagedDataSource from 0. For example, pager page 3
            // becomes index 2, which with page size 10 shows rows 20 to 29.
            pds.CurrentPageIndex = this.AspNetPager1.CurrentPageIndex - 1;
            // RecordCount comes from a separate count query, not from the fetched list, so the
            // pager's page total depends on the two agreeing.
            AspNetPager1.RecordCount = NewsManager.GetNewsNum();
            DataList1.DataSource = pds;
            DataList1.DataBind();
        }
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                PageBind();
            }
        }
        protected void AspNetPager1_PageChanged(object sender, EventArgs e)
        {
            PageBind();
        }
    }
}
