using System.Collections.Generic;
using Models;
using LoveDAL;

namespace LoveBLL
{
    public static class InvitationManager
    {
        #region//向数据库添加数据（添加帖子）
        public static bool AddInvi(Invitation invi) 
        {
            return InvitationService.AddInvi(invi);
        }
        #endregion
        #region//删除帖子
        /// <summary>
        /// The name DelInve differs from the service's DelInvi, so callers must use this spelling.
        /// </summary>
        public static void DelInve(Invitation invi) 
        {
            InvitationService.DelInvi(invi);
        }
        #endregion
        #region//修改帖子
        public static void UpdateInvi(Invitation invi) 
        {
            InvitationService.UpdateInvi(invi);
        }
        #endregion
        #region//获得全部帖子
        public static IList<Invitation> GetAllInvi() 
        {
            return InvitationService.GetInviAll();
        }
        #endregion
        #region//截取数据库里面的帖子内容
        public static string GetPartString(string invi_contents,int num) 
        {
            return InvitationService.GetPartString(invi_contents, num);
        }
        #endregion
        #region//通过id获得帖子内容
        /// <summary>
        /// There are two id lookups: this one returns a list, while GetInvitationByid returns a
        /// single Invitation.
        /// </summary>
        public static IList<Invitation> GetInviById(int id) 
        {
            return InvitationService.GetInviById(id);
        }
        #endregion
        #region//获得全部帖子数
        public static int GetInviNum() 
        {
            return InvitationService.GetInviNum();
        }
        #endregion
        #region//获得评论数
        /// <summary>
        /// Here the review count for one post is read through InvitationService, while
        /// ReviewManager.GetReviewNumber reads it through ReviewService.
        /// </summary>
        public static int GetReviewNumByInviNum(int invi_id) 
        {
            return InvitationService.GetReviewByInviNum(invi_id);
        }
        #endregion
        #region//设置点击量
        public static void UpInvi_click(Invitation invi) 
        {
            InvitationService.UpInvi_click(invi);
        }
        #endregion
        #region//设置id通过id获得相应帖子
        public static Invitation GetInvitationByid(int id) 
        {
            return InvitationService.GetInvitationById(id);
        }
        #endregion
        #region//通过用户id获得帖子
        public static IList<Invitation> GetInviByUserId(int id) 
        {
            return InvitationService.GetInviByUserId(id);
        }
        #endregion
        #region//获得10条帖子
        public static IList<Invitation> GetInviPart() 
        {
            return InvitationService.GetInviPart();
        }
        #endregion
        #region//获得热度排序帖子
        public static IList<Invitation> GetInviClick() 
        {
            return InvitationService.GetInviClick();
        }
        #endregion
        #region//获得搜索帖子的数量
        /// <summary>
        /// GetSouInviNum and GetSouInvi both pass the raw search string on unchanged, and nothing
        /// here trims or escapes it.
        /// </summary>
        public static int GetSouInviNum(string str) 
        {
            return InvitationService.GetSouInviNum(str);
        }
        #endregion
        #region//通过标题搜索帖子
        public static IList<Invitation> GetSouInvi(string str) 
        {
            return InvitationService.GetSouInvi(str);
        }
        #endregion
    }
}
