/*
 * Calls the LoveBLL managers directly, with no browser, and checks each write by reading it back
 * through another manager call. Each test creates uniquely named rows, or a fresh user from
 * SiteFixture, so lookups by title or user id find only its own data in the shared database.
 */
using System;
using System.Linq;
using LoveBLL;
using Models;
using Xunit;

namespace LoveTests
{
    // The business-layer jobs that no page reaches, through LoveDAL and SqlClient to the stand-in.
    [Collection("Site")]
    public class BusinessTests
    {
        [Fact]
        public void PartStringKeepsTextWithinNCharacters()
        {
            // Text longer than n is cut to n−3 characters plus three dots, so "abcdef" with 5
            // gives "ab...". Text of exactly n characters is kept whole.
            Assert.Equal("ab...", NewsManager.GetPartString("abcdef", 5));
            Assert.Equal("abcde", NewsManager.GetPartString("abcde", 5));
        }

        [Fact]
        public void NewsAreAddedSearchedUpdatedAndDeleted()
        {
            string title = SiteFixture.Unique("news");
            // Category id 2 comes back joined to its category name.
            Assert.True(NewsManager.AddNews(new News { Title = title, News_contents = "c", News_author = "a", News_coteid = 2 }));
            News news = NewsManager.SouNews(title).Single();
            Assert.Equal("国际新闻", news.News_cotename);
            // The count query agrees with the search list for the same word.
            Assert.Equal(1, NewsManager.GetSouNewsNum(title));

            news.Title = title + "x";
            // An explicit time, read back below, shows that UpdateNews writes Newstime too.
            news.Newstime = new DateTime(2026, 1, 2, 3, 4, 5);
            NewsManager.UpdateNews(news);
            Assert.Equal(new DateTime(2026, 1, 2, 3, 4, 5), NewsManager.GetNewsByNewsid(news.Newsid).Single().Newstime);
            Assert.Equal(title + "x", NewsManager.GetNewsByNewsid(news.Newsid).Single().Title);

            NewsManager.DelNews(news);
            Assert.Equal(0, NewsManager.GetSouNewsNum(title));
        }

        [Fact]
        public void UsersAreRegisteredOnceCheckedUpdatedAndDeleted()
        {
            var user = new User { Username = SiteFixture.Unique("u"), Pwd = "pw", Lim = 2, Userimage = "~/images/userimage/default.gif" };
            Assert.True(UserManager.UserRegister(user));
            // Registering the same name a second time fails.
            Assert.False(UserManager.UserRegister(user));
            Assert.True(UserManager.CheckLogin(user));
            Assert.False(UserManager.CheckLogin(new User { Username = user.Username, Pwd = "wrong" }));

            // Looks the id up by name, then loads the full record by id.
            User stored = UserManager.GetUserById(UserManager.GetIdByUsername(user.Username).Userid);
            Assert.Contains(UserManager.GetUserAll(), u => u.Userid == stored.Userid && u.Lim == 2);
            stored.Pwd = "pw2";
            stored.Lim = 3;
            UserManager.UpUser(stored);
            User loggedIn;
            // UserLogin hands back the stored user, so the new Lim is visible through the out
            // parameter.
            Assert.True(UserManager.UserLogin(new User { Username = user.Username, Pwd = "pw2" }, out loggedIn));
            Assert.Equal(3, loggedIn.Lim);

            UserManager.DelUser(stored);
            // Looking up a deleted user gives null.
            Assert.Null(UserManager.GetUserById(stored.Userid));
        }

        [Fact]
        public void PostsByUserAndReplyListsCarryTheirUsers()
        {
            User user = SiteFixture.NewUser();
            Invitation post = SiteFixture.NewPost(user, SiteFixture.Unique("post"));
            Assert.Equal(post.Invitationid, InvitationManager.GetInviByUserId(user.Userid).Single().Invitationid);

            string text = SiteFixture.Unique("reply");
            ReviewManager.AddReview(new Reviews { Userid = user.Userid, Revi_contents = text }, post.Invitationid);
            Assert.Contains(ReviewManager.GetReviewNew(), r => r.Revi_contents == text && r.Username == user.Username);
            Assert.Contains(ReviewManager.GetReviewAll(), r => r.Revi_contents == text);
            // The post's reply count follows the one reply added above.
            Assert.Equal(1, InvitationManager.GetInvitationByid(post.Invitationid).ReviNum);
        }

        [Fact]
        public void ArticlesByUserNameTheirCategory()
        {
            User user = SiteFixture.NewUser();
            // Uses category id 3. The read-back article carries both the category name and the
            // author's username.
            Assert.True(ArticleManager.AddArti(new Article { Arti_title = "t", Arti_contents = "c", Arti_time = DateTime.Now, Arti_coteid = 3, Userid = user.Userid }));
            Article article = ArticleManager.GetUserByUserId(user.Userid).Single();
            Assert.Equal("生活", article.Arti_cotename);
            Assert.Equal(user.Username, article.Username);
        }

        [Fact]
        public void AVoteWritesTheColumnTheAnswerIdPicks()
        {
            // Uses the first seeded poll question, which has three answers.
            Qest question = VoteManager.GetQestAll().First();
            Assert.Equal(3, VoteManager.GetAnAll(question.Quesid).Count);

            Qest before = VoteManager.GetQestById(question.Quesid);
            // InsertQuestion writes the count column chosen by the answer id: 5 writes Answer_2
            // and 6 writes Answer_3, each time from the incremented before object. Answer_1 stays
            // as it was.
            before.Answer_2 += 1;
            Assert.True(VoteManager.InsertQuestion(before, 5, question.Quesid));
            before.Answer_3 += 1;
            Assert.True(VoteManager.InsertQuestion(before, 6, question.Quesid));
            Qest after = VoteManager.GetQestById(question.Quesid);
            Assert.Equal(before.Answer_2, after.Answer_2);
            Assert.Equal(before.Answer_3, after.Answer_3);
            Assert.Equal(before.Answer_1, after.Answer_1);
        }

        [Fact]
        public void ForumClicksAndSearchCountsAgreeWithTheLists()
        {
            User user = SiteFixture.NewUser();
            string word = SiteFixture.Unique("sou");
            Invitation post = SiteFixture.NewPost(user, word + "a");
            SiteFixture.NewPost(user, "b" + word);
            // Both titles match, one ending and one starting with the word, so the search matches
            // the word at either end of a title.
            Assert.Equal(2, InvitationManager.GetSouInviNum(word));
            Assert.Equal(2, InvitationManager.GetSouInvi(word).Count);

            // A large click count puts the post into the hot list, which must come back ordered by
            // clicks, highest first.
            post.Invi_click = 1000;
            InvitationManager.UpInvi_click(post);
            var hot = InvitationManager.GetInviClick();
            Assert.Contains(hot, i => i.Invitationid == post.Invitationid);
            Assert.Equal(hot.Select(i => i.Invi_click).OrderByDescending(c => c), hot.Select(i => i.Invi_click));
        }
    }
}
