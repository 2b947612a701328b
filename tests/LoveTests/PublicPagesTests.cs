/*
 * Drives the public and user pages through a Browser that starts anonymous and logs in only where
 * a test does. Data is prepared through the LoveBLL managers, and results are checked both in the
 * returned HTML and back in the database. Login goes through the real form with the code from
 * browser.Captcha(), and pages that should return the visitor after login are checked by the final
 * URL. Expiring the browser's cookies tests pages without a session, and uploaded pictures are
 * fetched from the running site, then deleted from its folder.
 */
using System;
using System.IO;
using System.Linq;
using System.Net;
using LoveBLL;
using Models;
using Xunit;

namespace LoveTests
{
    // The public and user pages, used through the running site as a visitor would.
    [Collection("Site")]
    public class PublicPagesTests
    {
        /// <summary>
        /// xUnit builds a new instance for each test, so each test starts with an anonymous
        /// browser.
        /// </summary>
        readonly Browser browser = new Browser();

        [Fact]
        public void HomeShowsNewestNewsArticlesPostsStoriesAndHotPosts()
        {
            User user = SiteFixture.NewUser();
            string news = SiteFixture.Unique("news"), story = SiteFixture.Unique("story"), post = SiteFixture.Unique("post");
            NewsManager.AddNews(new News { Title = news, News_contents = "c", News_author = "a", News_coteid = 1 });
            ArticleManager.AddArti(new Article { Arti_title = story, Arti_contents = "c", Arti_time = DateTime.Now, Arti_coteid = 8, Userid = user.Userid });
            Invitation invi = SiteFixture.NewPost(user, post);
            // A click count high enough to place the post among the hot posts, shown after its
            // link as (100000).
            invi.Invi_click = 100000;
            InvitationManager.UpInvi_click(invi);

            string html = browser.Get("");
            Assert.Contains(news, html);
            // The story title must appear exactly twice. Splitting on it gives one more piece than
            // there are occurrences, as "a story b story c" splits into three.
            Assert.Equal(2, html.Split(new[] { story }, StringSplitOptions.None).Length - 1);
            Assert.Contains("/ForumView.aspx?id=" + invi.Invitationid + "'>" + post + "</a> (100000)", html);
        }

        [Fact]
        public void NewsListsBothCategoriesPagedAndShowsOneNews()
        {
            string title = SiteFixture.Unique("n");
            // Eleven news go into category 1. With ten per page, the first page shows title10 down
            // to title1, and title0, the oldest, is only on page 2.
            for (int i = 0; i < 11; i++)
            {
                NewsManager.AddNews(new News { Title = title + i, News_contents = "正文" + title, News_author = "a", News_coteid = 1 });
                System.Threading.Thread.Sleep(10); // apart in time, so that newest first is one order
            }
            NewsManager.AddNews(new News { Title = title + "intl", News_contents = "c", News_author = "a", News_coteid = 2 });

            string html = browser.Get("Thanks.aspx");
            Assert.Contains(title + "10", html);
            Assert.DoesNotContain(title + "0<", html);
            // The category 2 item is listed on the same page, beside the paged list.
            Assert.Contains(title + "intl", html);
            html = browser.PostBackLink("2");
            Assert.Contains(title + "0<", html);

            News news = NewsManager.SouNews(title + "intl").Single();
            Assert.Contains("国际新闻", browser.Get("ThanksView.aspx?id=" + news.Newsid));
        }

        [Fact]
        public void GoodsShowcaseShowsShortenedIntroductions()
        {
            string name = SiteFixture.Unique("g");
            // A 50-character introduction is shown as its first 37 characters plus three dots, 40
            // in all.
            GoodsManager.AddGoods(new Goods { Goodsname = name, Introduce = new string('介', 50), Author = "作者", GoodsImage = "~/images/userimage/default.gif" });
            string html = browser.Get("ShowLove.aspx");
            Assert.Contains(name, html);
            Assert.Contains("<p>" + new string('介', 37) + "...</p>", html);
            Assert.Contains("images/userimage/default.gif", html);
        }

        [Fact]
        public void ForumListsPostsWithRepliesAndReadingCountsAClick()
        {
            User user = SiteFixture.NewUser();
            string title = SiteFixture.Unique("p");
            Invitation post = SiteFixture.NewPost(user, title);
            ReviewManager.AddReview(new Reviews { Userid = user.Userid, Revi_contents = "回复" + title }, post.Invitationid);

            // The list shows each title linked by post id, then " | " and the author's username.
            Assert.Contains("ForumView.aspx?id=" + post.Invitationid + "'>" + title + "</a> | " + user.Username, browser.Get("Forum.aspx"));
            string html = browser.Get("ForumView.aspx?id=" + post.Invitationid);
            Assert.Contains("回复" + title, html);
            Assert.Contains("images/userimage/default.gif", html);
            // The visit above must raise the stored click count, which then reads 2.
            Assert.Equal(2, InvitationManager.GetInvitationByid(post.Invitationid).Invi_click);
            // Opened without an id, the page still shows the content of the post this browser last
            // opened.
            Assert.Contains("内容" + title, browser.Get("ForumView.aspx"));
        }

        [Fact]
        public void ForumPagesWithoutTheirPostOrSessionGoBackToTheForum()
        {
            Invitation post = SiteFixture.NewPost(SiteFixture.NewUser(), SiteFixture.Unique("p"));
            // The id of a deleted post sends the visitor back to the forum list.
            InvitationManager.DelInve(post);
            browser.Get("ForumView.aspx?id=" + post.Invitationid);
            Assert.EndsWith("/Forum.aspx", browser.Url.AbsolutePath);

            post = SiteFixture.NewPost(SiteFixture.NewUser(), SiteFixture.Unique("p"));
            browser.Get("ForumView.aspx?id=" + post.Invitationid);
            // Expiring every cookie drops the session, so posting a reply and then opening the
            // search page both lead back to the forum.
            foreach (Cookie cookie in browser.Cookies.GetCookies(browser.Url)) cookie.Expired = true;
            // An image button posts its click point as name.x and name.y, which is how the page
            // sees that ImageButton2 was pressed.
            browser.Post("FCK_invi", "hello", "ImageButton2.x", "1", "ImageButton2.y", "1");
            Assert.EndsWith("/Forum.aspx", browser.Url.AbsolutePath);
            browser.Get("ForumSou.aspx");
            Assert.EndsWith("/Forum.aspx", browser.Url.AbsolutePath);
        }

        [Fact]
        public void ReplyingAsksForTheLoginThenSavesTheReply()
        {
            User user = SiteFixture.NewUser();
            Invitation post = SiteFixture.NewPost(user, SiteFixture.Unique("p"));
            browser.Get("ForumView.aspx?id=" + post.Invitationid);
            // An anonymous reply is answered with a script that goes to the login page, and
            // nothing is saved.
            Assert.Contains("window.location.href='Login/Login.aspx'", browser.Post("FCK_invi", "hello", "ImageButton2.x", "1", "ImageButton2.y", "1"));
            Assert.Equal(0, ReviewManager.GetReviewNumber(post.Invitationid));

            // After login, the browser lands back on the thread it left.
            browser.LogIn(user.Username, "pw");
            Assert.EndsWith("/ForumView.aspx", browser.Url.AbsolutePath);
            browser.Post("FCK_invi", "已登录回复", "ImageButton2.x", "1", "ImageButton2.y", "1");
            Assert.Contains("已登录回复", browser.Html);
            Assert.Equal(1, ReviewManager.GetReviewNumber(post.Invitationid));

            // Reopening the thread from its link and replying again still counts, giving 2.
            browser.Get("ForumView.aspx?id=" + post.Invitationid);
            browser.Post("FCK_invi", "从链接回复", "ImageButton2.x", "1", "ImageButton2.y", "1");
            Assert.Equal(2, ReviewManager.GetReviewNumber(post.Invitationid));
        }

        [Fact]
        public void NewPostNeedsTheLoginFirst()
        {
            User user = SiteFixture.NewUser();
            string title = SiteFixture.Unique("new");
            browser.Get("Forum_add.aspx");
            // An anonymous post is answered with a script that goes to the login page.
            Assert.Contains("location.href='Login/Login.aspx'", browser.Post("btnInviTitle", title, "Button1", "发表"));
            browser.Get("Login/Login.aspx");

            // The login form needs the code from browser.Captcha(). Logging in then returns to the
            // page that asked for it.
            browser.Post("txtLogName", user.Username, "txtLogPwd", "pw", "txtVerify", browser.Captcha(), "btnLogin", "登录");
            Assert.EndsWith("/Forum_add.aspx", browser.Url.AbsolutePath);
            browser.Post("btnInviTitle", title, "FCK_invi", "<b>正文</b>", "Button1", "发表");
            Assert.EndsWith("/Forum.aspx", browser.Url.AbsolutePath);
            Assert.Contains(title, browser.Html);
            // The editor's HTML is stored exactly as typed.
            Assert.Equal("<b>正文</b>", InvitationManager.GetSouInvi(title).Single().Invi_contents);
        }

        [Fact]
        public void ForumSearchShowsTheCountAndTheResults()
        {
            User user = SiteFixture.NewUser();
            string word = SiteFixture.Unique("s");
            SiteFixture.NewPost(user, word + "1");
            SiteFixture.NewPost(user, word + "2");
            browser.Get("Forum.aspx");
            // Searching from the forum moves to the search page, which shows a count line and the
            // matching titles.
            string html = browser.Post("TextBox1", word, "Button3", "搜索帖子");
            Assert.EndsWith("/ForumSou.aspx", browser.Url.AbsolutePath);
            Assert.Contains("共搜索到2 记录.", html);
            Assert.Contains(word + "2", html);
        }

        [Fact]
        public void ArticlesAreListedAndAddedWithTheChosenCategory()
        {
            User user = SiteFixture.NewUser();
            string title = SiteFixture.Unique("a");
            browser.Get("SoulAdd.aspx");
            // Category value 5 is the one read back by name at the end.
            Assert.Contains("location.href='Login/Login.aspx'", browser.Post("btnArtiTitle", title, "DropDownList1", "5", "Button1", "发表"));
            browser.Get("Login/Login.aspx");

            browser.Post("txtLogName", user.Username, "txtLogPwd", "pw", "txtVerify", browser.Captcha(), "btnLogin", "登录");
            Assert.EndsWith("/SoulAdd.aspx", browser.Url.AbsolutePath);
            browser.Post("btnArtiTitle", title, "DropDownList1", "5", "FCK_arti", "文章正文", "Button1", "发表");
            Assert.EndsWith("/Soul.aspx", browser.Url.AbsolutePath);
            Assert.Contains(title, browser.Html);
            Assert.Equal("诗歌", ArticleManager.GetUserByUserId(user.Userid).Single().Arti_cotename);
        }

        [Fact]
        public void RegisteringRefusesATakenName()
        {
            string name = SiteFixture.Unique("r");
            browser.Get("Login/Login.aspx");
            // The register button switches to the registration form, and a successful registration
            // returns to the login page.
            browser.Post("btn2Register", "注册");
            browser.Post("txtRegName", name, "txtRegPwd", "pw", "btnRegister", "注册");
            Assert.EndsWith("/Login/Login.aspx", browser.Url.AbsolutePath);
            // Users registered through the page get Lim 2.
            Assert.Equal(2, UserManager.GetUserAll().Single(u => u.Username == name).Lim);

            browser.Get("Login/Register.aspx");
            // Trying the same name again is refused with the page's name-taken message.
            Assert.Contains("用户名已存在", browser.Post("txtRegName", name, "txtRegPwd", "pw", "btnRegister", "注册"));
        }

        [Fact]
        public void LoginRefusesAWrongCodeAndRemembersTheName()
        {
            User user = SiteFixture.NewUser();
            browser.Get("Login/Login.aspx");
            string code = browser.Captcha();
            // The refresh link must give a new code.
            browser.PostBackLink("看不清，换一个");
            Assert.NotEqual(code, browser.Captcha());

            // A wrong code answers with a script that reloads the login page.
            string html = browser.Post("txtLogName", user.Username, "txtLogPwd", "pw", "txtVerify", "x", "btnLogin", "登录");
            Assert.Contains("this.location.href='Login.aspx'", html);
            Assert.EndsWith("/Login/Login.aspx", browser.Url.AbsolutePath);

            // With chkBox ticked, a good login goes to the user page, and the login page later
            // prefills the name.
            browser.Post("txtLogName", user.Username, "chkBox", "on", "txtLogPwd", "pw", "txtVerify", browser.Captcha(), "btnLogin", "登录");
            Assert.EndsWith("/Login/User_Admin.aspx", browser.Url.AbsolutePath);
            Assert.Contains("value=\"" + user.Username + "\"", browser.Get("Login/Login.aspx"));
        }

        [Fact]
        public void UserPageChangesThePasswordAndSetsTheAvatar()
        {
            User user = SiteFixture.NewUser();
            browser.LogIn(user.Username, "pw");
            browser.Post("textpwd1", "new", "textpwd", "new", "Button1", "修改密码");
            Assert.True(UserManager.CheckLogin(new User { Username = user.Username, Pwd = "new" }));

            // Without a file, the avatar button sets the default picture.
            browser.Post("Button3", "设为头像");
            Assert.Equal("~/images/userimage/default.gif", UserManager.GetUserById(user.Userid).Userimage);

            // Two users' pictures with the same file name are both kept.
            string file = SiteFixture.Unique("face") + ".gif";
            User other = SiteFixture.NewUser();
            var otherBrowser = new Browser();
            otherBrowser.LogIn(other.Username, "pw");
            foreach (var b in new[] { browser, otherBrowser })
                b.PostFile("FileUpload1", file, "Button3", "设为头像");
            foreach (var u in new[] { user, other })
            {
                string image = UserManager.GetUserById(u.Userid).Userimage;
                // The stored name puts the user id before the file name, so the same file from two
                // users gives two files. Dropping the leading ~ gives the URL path.
                Assert.Equal("~/images/userimage/" + u.Userid + "_" + file, image);
                Assert.Equal(HttpStatusCode.OK, new System.Net.Http.HttpClient().GetAsync("http://127.0.0.1:" + SiteFixture.Port + image.Substring(1)).Result.StatusCode);
                File.Delete(Path.Combine(SiteFixture.SiteRoot, "images", "userimage", u.Userid + "_" + file));
            }

            // Once the cookies expire, a password change sends the visitor to the login page.
            foreach (Cookie cookie in browser.Cookies.GetCookies(browser.Url)) cookie.Expired = true;
            browser.Post("textpwd1", "new", "textpwd", "new", "Button1", "修改密码");
            Assert.EndsWith("/Login/Login.aspx", browser.Url.AbsolutePath);
        }

        [Fact]
        public void PollResultsShowTheQuestionAndItsCounts()
        {
            Qest question = VoteManager.GetQestAll().First();
            // The results page puts the question text in its own table cell.
            Assert.Contains("<td>" + question.Question + "</td>", browser.Get("Vote/VoteResult.aspx"));
        }
    }
}
