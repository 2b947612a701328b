using System.Collections.Generic;
using Models;
using LoveDAL;

namespace LoveBLL
{
    /// <summary>
    /// Static pass-through layer for articles between callers and ArticleService: every method
    /// forwards its arguments unchanged and returns the service result. Null, empty or failing
    /// cases therefore behave exactly as the service makes them behave. It holds no state, so calls
    /// may come in any order.
    /// </summary>
    public static class ArticleManager
    {
        #region//添加一篇文章
        /// <summary>
        /// Only add reports success as a bool; update and delete return nothing, so callers cannot
        /// tell from here whether a row changed.
        /// </summary>
        public static bool AddArti(Article article) 
        {
              return ArticleService.AddArticle(article);
        }
        #endregion
        #region//修改一篇文章
        public static void UpArti(Article article) 
        {
            ArticleService.UpdateArticle(article);   
        }
        #endregion
        #region//删除一篇文章
        public static void DelArti(Article article) 
        {
            ArticleService.DeleteArticle(article);
        }
        #endregion
        #region//获得全部文章
        public static IList<Article>GetAllArti() 
        {
            return ArticleService.GetArticleAll();
        }

        #endregion
        #region//通过用户id获得文章
        public static IList<Article>GetUserByUserId(int id) 
        {
            return ArticleService.GetArticleByUserId(id);
        }
        #endregion
        #region//通过id获得相关文章
        /// <summary>
        /// Although it takes a single id, this returns a list, as the service call does.
        /// </summary>
        public static IList<Article> GetArtiById(int id) 
        {
            return ArticleService.GetAriById(id);
        }
        #endregion
        #region//截取
        /// <summary>
        /// Shortening is delegated too, and num is passed on without a range check here.
        /// </summary>
        public static string GetPart(string arti_contents, int num) 
        {
            return ArticleService.GetPartString(arti_contents, num);
        }
        #endregion
        #region//得到文章的数量
        public static int GetArtiNum() 
        {
            return ArticleService.GetArticleNumber();
        }
        #endregion
        #region//获得全部的开闭幕
        public static IList<Article> GetArticlePart() 
        {
            return ArticleService.GetArticlePart();
        }
        #endregion
        #region//获得全部精彩节目
        /// <summary>
        /// Forwards to ArticleService.GetStoryPart.
        /// </summary>
        public static IList<Article> GetStory() 
        {
            return ArticleService.GetStoryPart();
        }
        #endregion
    }
}
