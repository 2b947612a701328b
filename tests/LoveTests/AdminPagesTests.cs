/*
 * Drives the admin pages over HTTP as the seeded admin and checks each change through the LoveBLL
 * managers, which read the same database. Each test makes its own rows under SiteFixture.Unique
 * names, so its paged and row-indexed checks can find them among data left by other tests.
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
    // The admin area, used by the seeded admin after logging in through the login page.
    [Collection("Site")]
    public class AdminPagesTests
    {
        readonly Browser browser = new Browser();

        /// <summary>
        /// xUnit builds a new instance for each test, so every test starts from its own fresh admin
        /// login and the field is never shared between tests.
        /// </summary>
        public AdminPagesTests()
        {
            browser.LogIn("admin", "admin");
        }

        [Fact]
        public void AnonymousVisitorsAreSentToTheLogin()
        {
            var anonymous = new Browser();
            // This Browser never logged in, so the admin page must send it to the login page
            // instead of serving the list.
            anonymous.Get("Admin/newsManager.aspx");
            Assert.Equal("/Login/Login.aspx", anonymous.Url.AbsolutePath);
        }

        [Fact]
        public void AdminLoginOpensTheAdminHomeWithTheMenu()
        {
            Assert.Equal("/Admin/AdminIndex.aspx", browser.Url.AbsolutePath);
            Assert.Contains("href=\"soulCoteManager.aspx\"", browser.Html);
            Assert.Contains("href=\"Admin_forum.aspx\"", browser.Html);
        }

        [Fact]
        public void NewsManagerListsAllNewsPaged()
        {
            string title = SiteFixture.Unique("an");
            // There are eleven items and ten shown per page. The newest-first page 1 therefore
            // holds title10 down to title1, and title0 falls to page 2, whatever older news exist.
            for (int i = 0; i < 11; i++)
            {
                NewsManager.AddNews(new News { Title = title + i, News_contents = "c", News_author = "a", News_coteid = 2 });
                System.Threading.Thread.Sleep(10); // apart in time, so that newest first is one order
            }
            Assert.Contains(title + "10 |", browser.Get("Admin/newsManager.aspx"));
            // Follows the pager link labelled 2. The pager renders the current page as plain text,
            // so only the other pages are links.
            Assert.Contains(title + "0 |", browser.PostBackLink("2"));
        }

        // The news categories (newsCote.aspx) and the article categories (soulCoteManager.aspx).
        [Theory]
        [InlineData("newsCote.aspx")]
        [InlineData("soulCoteManager.aspx")]
        public void CategoriesAreAddedRenamedAndDeleted(string page)
        {
            // Reads the categories fresh from the business layer on every call, so each check sees
            // what the postbacks wrote.
            Func<string[]> names = () => page == "newsCote.aspx"
                ? NewsCoteManagers.GetAllNewsCote().Select(c => c.News_cotename).ToArray()
                : ArticleCoteManager.GetArtCote().Select(c => c.Arti_cotename).ToArray();
            string name = SiteFixture.Unique("c");
            browser.Get("Admin/" + page);
            // A successful add answers with a script that reloads the same page.
            Assert.Contains("window.location.href='" + page + "'", browser.Post("TextBox1", name, "btnAdd", "添加"));
            // The grid is expected to list categories in the manager's order, so the index in that
            // list doubles as the GridView row number for Edit$ and Delete$.
            int row = Array.IndexOf(names(), name);

            browser.Get("Admin/" + page);
            browser.PostEvent("GridView1", "Edit$" + row);
            // Update resubmits the edit row, with the field that browser.NameOf finds for the
            // current name set to the name plus x.
            browser.PostBackLink("Update", browser.NameOf(name), name + "x");
            Assert.Equal(name + "x", names()[row]);
            browser.PostEvent("GridView1", "Delete$" + row);
            Assert.DoesNotContain(name + "x", names());
        }

        [Fact]
        public void ArticlesAreAddedWithTheChosenAuthorAndCategoryThenEditedAndDeleted()
        {
            User user = SiteFixture.NewUser();
            string title = SiteFixture.Unique("aa");
            browser.Get("Admin/soulViewManager.aspx");
            // Posts category value 6, the fresh user as author and an editor body. Because the
            // user is new, the article is that user's only one and can be found by user id.
            browser.Post("btntitle", title, "DropDownList1", "6", "arti_time", "2026-12-01 10:00:00", "DropDownList2", user.Userid.ToString(), "FCKeditor1", "正文", "Button1", "添加");
            Article article = ArticleManager.GetUserByUserId(user.Userid).Single();
            Assert.Equal("散文", article.Arti_cotename);

            // The article's page is opened by id, so the Edit, Update and Delete links below act
            // on that one record.
            Assert.Contains(title, browser.Get("Admin/soulViewManager.aspx?id=" + article.Arti_id));
            browser.PostBackLink("Edit");
            browser.PostBackLink("Update", browser.NameOf(title), title + "x");
            Assert.Equal(title + "x", ArticleManager.GetArtiById(article.Arti_id).Single().Arti_title);
            browser.PostBackLink("Delete");
            Assert.Empty(ArticleManager.GetArtiById(article.Arti_id));
        }

        [Fact]
        public void GoodsAreAddedWithAnImageListedEditedAndDeleted()
        {
            string name = SiteFixture.Unique("ag"), file = SiteFixture.Unique("img") + ".gif";
            browser.Get("Admin/showManagerView.aspx");
            // Without a file upload the add is refused with the page's file-type message, and no
            // row is stored, as the Single lookup below relies on.
            Assert.Contains("不能接收这种文件类型", browser.Post("btnTitle", name, "btnAuthor", "作者", "FCKeditor1", "介绍", "Button1", "添加"));
            Assert.Contains("文件上传成功", browser.PostFile("FileUpload1", file, "btnTitle", name, "btnAuthor", "作者", "FCKeditor1", "介绍", "Button1", "添加"));
            // The uploaded picture must be served by the running site. The copy is then removed so
            // the images folder does not grow over runs.
            Assert.Equal(HttpStatusCode.OK, new System.Net.Http.HttpClient().GetAsync("http://127.0.0.1:" + SiteFixture.Port + "/images/" + file).Result.StatusCode);
            File.Delete(Path.Combine(SiteFixture.SiteRoot, "images", file));
            Goods goods = GoodsManager.GetAllGoods().Single(g => g.Goodsname == name);
            Assert.Equal("~/images/" + file, goods.GoodsImage);

            Assert.Contains("showManagerView.aspx?id=" + goods.Goodsid + "'>" + name, browser.Get("Admin/showManager.aspx"));
            browser.Get("Admin/showManagerView.aspx?id=" + goods.Goodsid);
            browser.PostBackLink("Edit");
            browser.PostBackLink("Update", browser.NameOf(name), name + "x");
            Assert.Equal(name + "x", GoodsManager.GetGoodsById(goods.Goodsid).Single().Goodsname);
            browser.PostBackLink("Delete");
            Assert.Empty(GoodsManager.GetGoodsById(goods.Goodsid));
        }

        [Fact]
        public void PostsAreModeratedWithTheirReplies()
        {
            User user = SiteFixture.NewUser();
            string title = SiteFixture.Unique("mp");
            Invitation post = SiteFixture.NewPost(user, title);
            ReviewManager.AddReview(new Reviews { Userid = user.Userid, Revi_contents = "r1" }, post.Invitationid);
            ReviewManager.AddReview(new Reviews { Userid = user.Userid, Revi_contents = "r2" }, post.Invitationid);

            Assert.Contains("Admin_ForumView.aspx?id=" + post.Invitationid + "'>" + title, browser.Get("Admin/Admin_forum.aspx"));
            browser.Get("Admin/Admin_ForumView.aspx?id=" + post.Invitationid);
            // Deleting row 0 of the reply view removes r1, the earlier reply, and leaves r2 alone.
            browser.PostEvent("DetailsView2", "Delete$0");
            Assert.Equal("r2", ReviewManager.GetReviewByInviId(post.Invitationid).Single().Revi_contents);
            // The post itself is edited and deleted through DetailsView1. After the deletion,
            // GetInvitationByid gives null.
            browser.PostEvent("DetailsView1", "Edit$0");
            browser.PostBackLink("Update", browser.NameOf(title), title + "x");
            Assert.Equal(title + "x", InvitationManager.GetInvitationByid(post.Invitationid).Invi_title);
            browser.PostEvent("DetailsView1", "Delete$0");
            Assert.Null(InvitationManager.GetInvitationByid(post.Invitationid));

            browser.Post("Button1", "返回");
            Assert.Equal("/Admin/Admin_forum.aspx", browser.Url.AbsolutePath);
        }
    }
}
