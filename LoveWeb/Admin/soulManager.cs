/*
 * Admin article list. bind fetches all articles, slices out the pager's current page with
 * PagedDataSource and binds it. It runs on the first request and on every page change.
 * GetPartString forwards text shortening to ArticleManager.GetPart.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using LoveDAL;
using Models;
using LoveBLL;
namespace LoveWeb.Admin
{
    public class soulManager : System.Web.UI.Page
    {
        protected DataList DataList1;
        protected Wuqi.Webdiyer.AspNetPager AspNetPager1;

        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                bind();
            }
        }

        public void bind()
        {
            PagedDataSource pds = new PagedDataSource();
            pds.DataSource = ArticleManager.GetAllArti();
            pds.AllowPaging = true;
            pds.PageSize = this.AspNetPager1.PageSize;
            // Converts the pager's 1-based page number to the 0-based index; pager page 1 shows
            // rows 0 to PageSize-1.
            pds.CurrentPageIndex = this.AspNetPager1.CurrentPageIndex - 1;
            // The page count shown by the pager is derived from this separate count, not from the
            // fetched rows.
            AspNetPager1.RecordCount = ArticleManager.GetArtiNum();
            DataList1.DataSource = pds;
            DataList1.DataBind();
        }
        public static string GetPartString(string arti_contents, int num)
        {
            return ArticleManager.GetPart(arti_contents, num);
        }


        protected void AspNetPager1_PageChanged(object sender, EventArgs e)
        {
            bind();
        }
    }
}
