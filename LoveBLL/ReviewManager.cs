using System.Collections.Generic;
using Models;
using LoveDAL;

namespace LoveBLL
{
    public static class ReviewManager
    {
        #region//向数据库添加数据（添加评论）
        /// <summary>
        /// Adding takes the post id separately from the review object and returns the service's
        /// int, not a bool as other add methods do.
        /// </summary>
        public static int AddReview(Reviews review,int invitationid) 
        {
            return ReviewService.AddReview(review,invitationid);
        }
        #endregion
        #region//获得评论内容的10条
        public static IList<Reviews> GetReviewNew() 
        {
            return ReviewService.GetReviewNew();
        }
        #endregion
        #region//获得评论内容的全部
        public static IList<Reviews> GetReviewAll() 
        {
            return ReviewService.GetReviewAll();
        }
        #endregion
        #region//通过帖子id获得评论
        public static IList<Reviews> GetReviewByInviId(int invitationid) 
        {
            return ReviewService.GetReviewByInviId(invitationid);
        }
        #endregion
        #region//获得评论的数量
        public static int GetReviewNumber(int invitationid) 
        { 
            return ReviewService.GetReviewNumber(invitationid);
        }
        #endregion
        #region//删除评论
        public static void DelRevi(Reviews revi) 
        {
            ReviewService.DelRevi(revi);
        }
        #endregion
    }
}
