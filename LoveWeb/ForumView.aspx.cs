/*
 * Shows one forum post with its paged replies and lets a signed-in user add a reply. On the first
 * request the post id comes from the id query value and is stored in Session["revi_id"]. Every
 * later postback, pager change and reply submission reads the id back from there, so that session
 * key links the requests. Label1 holds the user name copied from Session["username"], and an empty
 * label counts as not signed in. InviBind and ReviBind are always called together with the same
 * id.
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
    public class ForumView : System.Web.UI.Page
    {
        protected DataList DataList1;
        protected DataList DataList2;
        protected Wuqi.Webdiyer.AspNetPager AspNetPager1;
        protected ImageButton ImageButton1;
        protected ImageButton ImageButton3;
        protected Label Label1;
        protected FredCK.FCKeditorV2.FCKeditor FCK_invi;
        protected ImageButton ImageButton2;

        protected void Page_Load(object sender, EventArgs e)
        {
            // First request: take the post from the query string, otherwise from session. With
            // neither, no list is bound and the page stays empty.
            if (!IsPostBack)
            {
                if (Request.QueryString["id"] != null)
                {
                    // A non-numeric id makes Convert.ToInt32 throw a FormatException.
                    int id = Convert.ToInt32(Request.QueryString["id"]);
                    Invitation invi = InvitationManager.GetInvitationByid(id);
                    if (invi == null)   //帖子已被删除，回到论坛
                    {
                        // Redirect ends the request, so the click update below is never reached
                        // for a missing post.
                        Response.Redirect("~/Forum.aspx");
                    }
                    // Adds one to the stored count, so 41 becomes 42, then passes the invitation
                    // to UpInvi_click to save it.
                    invi.Invi_click = invi.Invi_click + 1;
                    InvitationManager.UpInvi_click(invi);
                    // Stored as an int so that postbacks, pager clicks and reply submissions,
                    // which carry no query string, know which post they belong to.
                    Session["revi_id"] = id;
                    if (Session["username"] != null)
                    {
                        Label1.Text = Session["username"].ToString();
                    }
                    InviBind(id);
                    ReviBind(id);
                }
                else if (Session["revi_id"] != null)
                {
                    // This branch handles a load without an id, for example after a reply
                    // redirects to ForumView.aspx, and rebinds the last post from session.
                    int revi_id = Convert.ToInt32(Session["revi_id"].ToString());
                    Session["revi_id"] = revi_id;
                    InviBind(revi_id);
                    ReviBind(revi_id);
                    if (Session["username"] != null)
                    {
                        string userName = Session["username"].ToString();
                        Label1.Text = userName;
                        Session["username"] = userName;
                    }
                }

            }
            else
            {
                // Postbacks rebind from the session id rather than the query string. An expired
                // session sends the user back to the forum list.
                if (Session["revi_id"] == null)   //会话已过期，回到论坛
                {
                    Response.Redirect("~/Forum.aspx");
                }
                // Rebinding on every postback keeps both lists filled before event handlers such
                // as the pager or reply buttons run.
                int id = Convert.ToInt32(Session["revi_id"].ToString());
                InviBind(id);
                ReviBind(id);

            }
        }



        //绑定
        public void InviBind(int id)
        {
            PagedDataSource pds = new PagedDataSource();
            // Not paged: every row returned for this id is shown.
            pds.DataSource = InvitationManager.GetInviById(id);
            DataList1.DataSource = pds;
            DataList1.DataBind();
        }
        public void ReviBind(int id)
        {
            //实例化
            PagedDataSource pds = new PagedDataSource();
            pds.DataSource = ReviewManager.GetReviewByInviId(id);
            pds.AllowPaging = true;
            pds.PageSize = this.AspNetPager1.PageSize;
            // Converts the pager's 1-based page to the 0-based index; pager page 2 at size 10
            // shows replies 10 to 19.
            pds.CurrentPageIndex = this.AspNetPager1.CurrentPageIndex - 1;
            // The reply count for this post sets the pager's total, so paging reflects only this
            // post's replies.
            AspNetPager1.RecordCount = ReviewManager.GetReviewNumber(id);
            DataList2.DataSource = pds;
            DataList2.DataBind();
        }

        /// <summary>
        /// 添加回复
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void Button1_Click(object sender, EventArgs e)
        {

            // The direct (int) cast works because every write to revi_id stores an int. If the
            // session entry is gone, unboxing null throws a NullReferenceException.
            int id = (int)Session["revi_id"];
            // An empty Label1 means no user name was in session when the page loaded, so the
            // visitor is offered the login page instead.
            if (Label1.Text != "")
            {
                Reviews review = new Reviews();
                review.Revi_contents = FCK_invi.Value;
                review.Submit_date = DateTime.Now;
                // Looks up the user by name to get the user id, so the reply is tied to that user
                // and to the post id from session.
                review.Userid = UserManager.GetIdByUsername(Label1.Text).Userid;
                ReviewManager.AddReview(review, id);
                // Redirecting without an id makes the next load take the session branch, which
                // rebinds the post with the new reply included.
                Response.Redirect("ForumView.aspx");
            }
            else
            {
                // Records "ForumView" under the sort session key before offering the login page.
                Session["sort"] = "ForumView";
                // Confirming sends the browser to Login/Login.aspx relative to this page;
                // cancelling stays here.
                Response.Write(@" <script language=javascript> if  (window.confirm( '确认登录？ ')){window.location.href='Login/Login.aspx';}</script>");
            }
        }

        protected void Button2_Click(object sender, EventArgs e)
        {
            Response.Redirect("~/Forum_add.aspx");
        }

        protected void AspNetPager1_PageChanged(object sender, EventArgs e)
        {
            // The postback load has already bound the old page. Rebinding here shows the page the
            // pager just switched to.
            int id = Convert.ToInt32(Session["revi_id"].ToString());
            Session["revi_id"] = id;
            InviBind(id);
            ReviBind(id);

        }
        protected void Button3_Click(object sender, EventArgs e)
        {
            Response.Redirect("~/Forum.aspx");
        }

        protected void ImageButton1_Click(object sender, ImageClickEventArgs e)
        {
            Response.Redirect("~/Forum_add.aspx");
        }
        protected void ImageButton2_Click(object sender, ImageClickEventArgs e)
        {
            // Same reply logic as Button1_Click, attached to the image button. It also relies on
            // revi_id holding an int.
            int id = (int)Session["revi_id"];
            if (Label1.Text != "")
            {
                Reviews review = new Reviews();
                review.Revi_contents = FCK_invi.Value;
                review.Submit_date = DateTime.Now;
                review.Userid = UserManager.GetIdByUsername(Label1.Text).Userid;
                ReviewManager.AddReview(review, id);
                Response.Redirect("ForumView.aspx");
            }
            else
            {
                Session["sort"] = "ForumView";
                Response.Write(@" <script language=javascript> if  (window.confirm( '确认登录？ ')){window.location.href='Login/Login.aspx';}</script>");
            }
        }
        protected void ImageButton3_Click(object sender, ImageClickEventArgs e)
        {
            // Leaves the post and returns to the forum list; the revi_id session entry is kept.
            Response.Redirect("~/Forum.aspx");
        }
    }
}
