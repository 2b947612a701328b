using System.Collections.Generic;
using Models;
using LoveDAL;

namespace LoveBLL
{
    public static class VoteManager
    {
         #region//获得全部问题
        public static IList<Qest> GetQestAll() 
        {
            return VoteService.GetQestAll();
        }
        #endregion

        #region//根据问题id获得全部答案
        public static IList<Answer> GetAnAll(int quesid) 
        {
            return VoteService.GetAnswerByQestId(quesid);
        }
        #endregion

        #region//根据id加1票
        /// <summary>
        /// Keep the argument order: id and quesid are both ints, so a swap would still compile and
        /// be forwarded as is.
        /// </summary>
        public static bool InsertQuestion(Qest q, int id, int quesid) 
        {
            return VoteService.InsertQuestion(q,id,quesid);
        }
        #endregion

        #region//通过问题id得到问题
        public static Qest GetQestById(int id) 
        {
            return VoteService.GetQestById(id);
        }
        #endregion

        #region//不同表连接查询问题、答案
        public static IList<Qest> GetQestAndAnswerAll() 
        {
            return VoteService.GetQestAndAnswerAll();
        }
        #endregion
    }
}
