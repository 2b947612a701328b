/*
 * Public forum list of invitations, paged by AspNetPager. bind loads all invitations, keeps the
 * current page and binds it on the first request and on each page change.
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
    public class Forum : System.Web.UI.Page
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
        public static string GetPartString(string invi, int num)
        {
            return InvitationManager.GetPartString(invi, num);
        }
        public void bind()
        {
            PagedDataSource pds = new PagedDataSource();
            pds.DataSource = InvitationManager.GetAllInvi();
            pds.AllowPaging = true;
            pds.PageSize = this.AspNetPager1.PageSize;
            // For example, pager page 2 with page size 15 becomes index 1 and shows rows 15 to 29.
            pds.CurrentPageIndex = this.AspNetPager1.CurrentPageIndex - 1;
            // RecordCount comes from InvitationManager.GetInviNum, a separate count, which sets
            // how many page links the pager offers.
            AspNetPager1.RecordCount = InvitationManager.GetInviNum();
            DataList1.DataSource = pds;
            DataList1.DataBind();
        }
        protected void AspNetPager1_PageChanged(object sender, EventArgs e)
        {
            bind();
        }
    }
}
