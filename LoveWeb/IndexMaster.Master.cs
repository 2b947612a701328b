/*
 * Master page for the public site. On the first request only, it fills two side lists: DataList3
 * with articles from ArticleManager.GetStory and DataList1 with forum posts from
 * InvitationManager.GetInviClick. Each bind wraps the result in a PagedDataSource with paging off,
 * so all returned rows are shown. GetPartString is a static wrapper over ArticleManager.GetPart.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Xml.XPath;
using LoveBLL;
namespace LoveWeb
{
    public class ziye : System.Web.UI.MasterPage
    {
        protected ContentPlaceHolder head;
        protected HtmlForm form1;
        protected SiteMapPath SiteMapPath1;
        protected ContentPlaceHolder ContentPlaceHolder1;
        protected DataList DataList3;
        protected DataList DataList1;

        protected void Page_Load(object sender, EventArgs e)
        {
            if (!this.IsPostBack)
            {
                //绑定
                ArtiBind();
                // Called after ArtiBind, but the two binds share no state, so their order does not
                // matter.
                InviBind();
            }
        }

        public void ArtiBind()
        {
            PagedDataSource pds = new PagedDataSource();
            pds.DataSource = ArticleManager.GetStory();
            DataList3.DataSource = pds;
            DataList3.DataBind();
        }
        public void InviBind()
        {
            PagedDataSource pds = new PagedDataSource();
            pds.DataSource = InvitationManager.GetInviClick();
            DataList1.DataSource = pds;
            DataList1.DataBind();
        }
        public static string GetPartString(string Arti_contents, int num)
        {
            // Forwards the text and length unchanged and returns whatever ArticleManager.GetPart
            // produces.
            return ArticleManager.GetPart(Arti_contents, num);
        }
        protected void Button1_Click(object sender, EventArgs e)
        {
         
        }

    }
}
