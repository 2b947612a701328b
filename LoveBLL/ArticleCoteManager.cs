/*
 * Static business-layer entry points for article categories: each method passes its argument
 * straight to the matching ArticleCoteService call and returns whatever that call returns, adding
 * no checks, caching or state of its own.
 */
using System.Collections.Generic;
using Models;
using LoveDAL;

namespace LoveBLL
{
    public static class ArticleCoteManager
    {
        #region//删除一个文章分类
        /// <summary>
        /// Delete goes to a service method with a different name, DeleteAriCategory, so renaming
        /// either side must keep this link.
        /// </summary>
        public static void DelArtiCote(ArticleCote articlecote) 
        {
            ArticleCoteService.DeleteAriCategory(articlecote);
        }
        #endregion
        #region//添加一个文章分类
        public static void AddArtiCote(ArticleCote articlecote) 
        {
            ArticleCoteService.AddArtiCote(articlecote);
        }
        #endregion
        #region//修改一个文章分类
        public static void UpArtiCote(ArticleCote articlecote) 
        {
            ArticleCoteService.UpArtiCote(articlecote);
        }
        #endregion
        #region//获得全部文章分类
        public static IList<ArticleCote> GetArtCote() 
        {
            return ArticleCoteService.GetAriCoteAll();
        }
        #endregion
        #region//通过id获得文章分类
        public static ArticleCote GetArtiCoteById(int id) 
        {
            return ArticleCoteService.GetAriCoteById(id);
        }
        #endregion
    }
}
