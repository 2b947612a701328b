/*
 * Shows news in two independently paged lists: category id 1 in DataList1 with AspNetPager1, and
 * category id 2 in DataList2 with AspNetPager2. Both are bound on the first request. Each pager's
 * change handler rebinds only its own list.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using LoveDAL;
using Models;
using LoveBLL;
namespace LoveWeb
{
    public class Thanks : System.Web.UI.Page
    {
        protected DataList DataList1;
        protected Wuqi.Webdiyer.AspNetPager AspNetPager1;
        protected DataList DataList2;
        protected Wuqi.Webdiyer.AspNetPager AspNetPager2;

        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                GuoNeiBind();
                GuoJiBind();
            }
        }
        public void GuoNeiBind()
        {
            PagedDataSource pds = new PagedDataSource();
            pds.DataSource = NewsManager.GetNewsByCoteId(1);
            pds.AllowPaging = true;
            pds.PageSize = this.AspNetPager1.PageSize;
            pds.CurrentPageIndex = this.AspNetPager1.CurrentPageIndex - 1;
            // RecordCount is taken from the fetched list itself through DataSourceCount, so the
            // pager's total matches the rows being paged. For example, 23 rows at page size 10
            // give three pages.
            AspNetPager1.RecordCount = pds.DataSourceCount;
            DataList1.DataSource = pds;
            DataList1.DataBind();
        }
        public void GuoJiBind()
        {
            PagedDataSource pds = new PagedDataSource();
            // Same steps as GuoNeiBind, but for category id 2 and driven by the second pager.
            pds.DataSource = NewsManager.GetNewsByCoteId(2);
            pds.AllowPaging = true;
            pds.PageSize = this.AspNetPager2.PageSize;
            pds.CurrentPageIndex = this.AspNetPager2.CurrentPageIndex - 1;
            AspNetPager2.RecordCount = pds.DataSourceCount;
            DataList2.DataSource = pds;
            DataList2.DataBind();
        }
        /// <summary>
        /// 截取国内外新闻
        /// </summary>
        /// <param name="news_contents"></param>
        /// <param name="num"></param>
        /// <returns></returns>
        public static string GetPartString(string news_contents, int num)
        {
            return NewsManager.GetPartString(news_contents, num);
        }
        protected void AspNetPager1_PageChanged(object sender, EventArgs e)
        {
            // Only the first list is rebound; the second list is not touched here.
            GuoNeiBind();

        }
        protected void AspNetPager2_PageChanged(object sender, EventArgs e)
        {
            GuoJiBind();
        }
    }
}
