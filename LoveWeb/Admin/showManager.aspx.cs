/*
 * Admin goods list, paged like the news list. Every goods row is fetched, PagedDataSource keeps
 * only the pager's current page, and the data list is rebound on the first request and on each
 * page change.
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
    public class showManager : System.Web.UI.Page
    {
        protected DataList DataList1;
        protected Wuqi.Webdiyer.AspNetPager AspNetPager1;

        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                PageBind();
            }
        }
        //绑定
        public void PageBind()
        {
            //实例化
            PagedDataSource pds = new PagedDataSource();
            pds.DataSource = GoodsManager.GetAllGoods();
            pds.AllowPaging = true;
            pds.PageSize = this.AspNetPager1.PageSize;
            // Subtracts one because the pager's index starts at 1 and the paged source's at 0.
            pds.CurrentPageIndex = this.AspNetPager1.CurrentPageIndex - 1;
            // The pager's total comes from GoodsManager.GetGoodsNum rather than from the list just
            // fetched.
            AspNetPager1.RecordCount = GoodsManager.GetGoodsNum();
            DataList1.DataSource = pds;
            DataList1.DataBind();
        }
        protected void AspNetPager1_PageChanged(object sender, EventArgs e)
        {
            PageBind();
        }
    }
}
