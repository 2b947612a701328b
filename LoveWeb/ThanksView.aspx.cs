/*
 * Shows one news item chosen by the id query value on the first request. Without an id, nothing is
 * bound.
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
    public class ThanksView : System.Web.UI.Page
    {
        protected DataList DataList1;

        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                if (Request.QueryString["id"] != null)
                {
                    // A non-numeric id makes Convert.ToInt32 throw a FormatException.
                    int id = Convert.ToInt32(Request.QueryString["id"]);
                    PagedDataSource pds = new PagedDataSource();
                    pds.DataSource = NewsManager.GetNewsByNewsid(id);
                    DataList1.DataSource = pds;
                    DataList1.DataBind();
                }
            }
         
           
        }



    }
}
