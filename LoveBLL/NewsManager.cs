using System.Collections.Generic;
using Models;
using LoveDAL;

namespace LoveBLL
{
    public static class NewsManager
    {
        #region//添加一条新闻
        public static bool AddNews(News news)
        {
            return NewsService.AddNews(news);
        }
        #endregion
        #region//删除一条新闻
        public static void DelNews(News news) 
        {
            NewsService.DeleteNews(news);
        }
        #endregion
        #region//修改一条新闻
        public static void UpdateNews(News news) 
        {
            // Update forwards to a service method named simply Update.
            NewsService.Update(news);
        }
        #endregion
        #region//获得全部新闻
        public static IList<News> GetAllNews() 
        {
            return NewsService.GetNewsAll();
        }
        #endregion
        #region//截取
        public static string GetPartString(string news_contents, int num) 
        {
            return NewsService.GetPartString(news_contents, num);
        }
        #endregion
        #region//通过id获得新闻
        /// <summary>
        /// An id lookup here returns a list of News rather than one item.
        /// </summary>
        public static IList<News> GetNewsByNewsid(int id) 
        {
            return NewsService.GetNewsById(id);
        }
        #endregion
        #region//获得新闻的数量
        public static int GetNewsNum() 
        {
            return NewsService.GetNewNum();
        }
        #endregion
        #region//获得缩略的新闻
        public static IList<News> GetPartNews() 
        {
            return NewsService.GetNewsPartAll();
        }
        #endregion
        #region//查找新闻
        /// <summary>
        /// SouNews and GetSouNewsNum pass the same raw search string to separate service calls, so
        /// the count and the list come from two queries.
        /// </summary>
        public static IList<News> SouNews(string str) 
        {
            return NewsService.SouNew(str);
        }
        #endregion
        #region//获得查找新闻的数量的
        public static int GetSouNewsNum(string str) 
        {
            return NewsService.GetSouNewNum(str);
        }
        #endregion
        #region//通过id搜索新闻（分类搜索）
        public static IList<News> GetNewsByCoteId(int id) 
        {
            return NewsService.GetNewsByCoteId(id);
        }
        #endregion
    }
}
