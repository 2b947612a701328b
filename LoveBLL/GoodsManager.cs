using System.Collections.Generic;
using Models;
using LoveDAL;

namespace LoveBLL
{
    public static class GoodsManager
    {
        #region//删除一个乐购
        public static void DelGoods(Goods goods) 
        {
            GoodsService.DelGoods(goods);
        }
        #endregion
        #region//添加一个乐购
        public static void AddGoods(Goods goods) 
        {
            GoodsService.AddGoods(goods);
        }
        #endregion
        #region//修改一个乐购
        public static void UpGoods(Goods goods) 
        {
            GoodsService.UpdateGoods(goods);
        }
        #endregion
        #region//得到全部乐购
        public static IList<Goods> GetAllGoods() 
        {
            return GoodsService.GetGoodsAll();
        }
        #endregion
        #region//通过id获得乐购
        /// <summary>
        /// Lookup by id yields a list rather than a single Goods, matching the service's return
        /// type.
        /// </summary>
        public static IList<Goods> GetGoodsById(int id) 
        {
            return GoodsService.GetGoodsById(id);
        }
        #endregion
        #region//截取字符
        /// <summary>
        /// Shortening is the service's GetPartString, and num goes through unchecked.
        /// </summary>
        public static string GetPart(string introduce, int num) 
        {
            return GoodsService.GetPartString(introduce,num);
        }
        #endregion
        #region//得到乐购的数量
        public static int GetGoodsNum() 
        {
            return GoodsService.GetGoodsNum();
        }
        #endregion
    }
}
