using System.Collections.Generic;
using Models;
using LoveDAL;

namespace LoveBLL
{
    public static class NewsCoteManagers
    {
        #region//添加新闻分类
        /// <summary>
        /// Only adding reports a bool; delete and update return nothing here.
        /// </summary>
        public static bool AddNewsCote(NewsCote newscote) 
        {
            return NewsCoteService.AddNewsCote(newscote);
        }
        #endregion
        #region//删除新闻分类
        public static void DelNewsCote(NewsCote newscote) 
        {
            NewsCoteService.DeleteNewsCategory(newscote);
        }
        #endregion
        #region//修改新闻分类
        public static void UpNewsCote(NewsCote newscote) 
        {
            NewsCoteService.UpNewsCategory(newscote);
        }
        #endregion
        #region//获得全部新闻分类
        public static IList<NewsCote> GetAllNewsCote() 
        {
            return NewsCoteService.GetNewsCoteAll();
        }
        #endregion
        #region//通过id获得新闻分类
        /// <summary>
        /// Unlike the list-returning id lookups in other managers, this returns a single NewsCote.
        /// </summary>
        public static NewsCote GetNewsCoteById(int id) 
        {
            return NewsCoteService.GetNewsCategoryById(id);
        }
        #endregion
    }
}
