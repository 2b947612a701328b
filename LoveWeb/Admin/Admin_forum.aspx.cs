/*
 * Admin forum list that loads every invitation on the first request and binds them all to one data
 * list, without paging.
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
    public class forumManager : System.Web.UI.Page
    {
        protected DataList DataList1;

        protected void Page_Load(object sender, EventArgs e)
        {
            // Binding happens only on the first request; postbacks do not query or rebind the
            // list.
            if (!IsPostBack)
            {
                // AllowPaging is left false, so the paged source passes every returned row through
                // to the list.
                PagedDataSource pds = new PagedDataSource();
                pds.DataSource = InvitationManager.GetAllInvi();
                DataList1.DataSource = pds;
                DataList1.DataBind();
            }
        }
    }
}
