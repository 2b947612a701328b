/*
 * Home page that fills three unpaged lists on the first request: DataList1 with news from
 * GetPartNews, DataList2 with articles from GetArticlePart and DataList3 with forum posts from
 * GetInviPart. Which rows come back is decided by those business-layer calls. The PagedDataSource
 * wrappers have paging off, so every returned row is shown.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using LoveBLL;
namespace LoveWeb
{
    public class index1 : System.Web.UI.Page
    {
        protected DataList DataList3;
        protected DataList DataList1;
        protected DataList DataList2;

        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                //绑定
                NewsBind();
                ArtiBind();
                // The three binds use separate lists and separate sources, so their order has no
                // effect.
                InviBind();
            }
        }
        //论坛绑定
        public void InviBind()
        {
            PagedDataSource pds = new PagedDataSource();
            pds.DataSource = InvitationManager.GetInviPart();
            DataList3.DataSource = pds;
            DataList3.DataBind();
        }
        /// <summary>
        /// 绑定新闻
        /// </summary>
        public void NewsBind()
        {
            PagedDataSource pds = new PagedDataSource();
            pds.DataSource = NewsManager.GetPartNews();
            DataList1.DataSource = pds;
            DataList1.DataBind();
        }
        /// <summary>
        /// 绑定文章
        /// </summary>
        public void ArtiBind()
        {
            PagedDataSource pds = new PagedDataSource();
            pds.DataSource = ArticleManager.GetArticlePart();
            DataList2.DataSource = pds;
            DataList2.DataBind();
        }
        /// <summary>
        /// 截取新闻
        /// </summary>
        /// <param name="news_contents"></param>
        /// <param name="num"></param>
        /// <returns></returns>
        public static string GetPartString(string news_contents, int num)
        {
            // Forwards the text and length unchanged and returns NewsManager.GetPartString's
            // result.
            return NewsManager.GetPartString(news_contents, num);
        }
    } 
}
