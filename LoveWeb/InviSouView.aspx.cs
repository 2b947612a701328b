/*
 * Shows forum search results one page at a time. A PagedDataSource kept in Session["pds"] and its
 * record count in Session["inviNum"] are rebound to the DataList on first load and again on each
 * pager change.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using LoveBLL;
using Models;

namespace LoveWeb
{
    public partial class InviSouView : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                PageBind();
                Label1.Text = "共搜索到" + Session["inviNum"] + " 记录.";
            }
        }
        public void PageBind()
        {

            if (Session["pds"] == null)   //没有搜索过或会话已过期，回到论坛
            {
                // Response.Redirect ends the request here, so the cast below runs only when a
                // search result is in session.
                Response.Redirect("~/Forum.aspx");
            }
            PagedDataSource pds = (PagedDataSource)Session["pds"];
            pds.AllowPaging = true;
            pds.PageSize = this.AspNetPager1.PageSize;
            // AspNetPager counts pages from 1 and PagedDataSource counts from 0, so page 3 on the
            // pager selects index 2.
            pds.CurrentPageIndex = this.AspNetPager1.CurrentPageIndex - 1;
            this.AspNetPager1.RecordCount = (int)Session["inviNum"];
            this.DataList1.DataSource = pds;
            this.DataList1.DataBind();

        }


        /// <summary>
        /// It is public and static, so page markup can call it without an instance. The work is
        /// done by InvitationManager.GetPartString.
        /// </summary>
        public static string GetPartString(string invi_title, int num)
        {

            return InvitationManager.GetPartString(invi_title, num);
        }
        protected void AspNetPager1_PageChanged(object sender, EventArgs e)
        {
            PageBind();
        }

     
    }
}
