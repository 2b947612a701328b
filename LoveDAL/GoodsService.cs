/*
 * Reads and writes rows of the Goods table as Goods model objects. Each method opens its own
 * SqlConnection from the shared strcon value, and the using block closes it. Inserts and updates
 * take their values through named parameters and always stamp goodstime with the server clock, so
 * callers cannot choose that time. The two read methods map each row by walking its columns and
 * copying only the names they recognise: extra columns are ignored, and absent ones leave
 * properties at their defaults. GetPartString is a helper that shortens text for display and does
 * not touch the database.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data.SqlClient;
using System.Configuration;
using Models;

namespace LoveDAL
{
    //LoveDAL项目下的静态类GoodsService中，用SqlConnection对象访问了数据库
    public static class GoodsService
    {
        /// <summary>
        /// Read once, the first time the class is used, and shared by every method here. If the
        /// strCon entry is missing from configuration, the lookup yields null and the first use of
        /// the class fails with a type initialization error.
        /// </summary>
        static string strcon = ConfigurationManager.ConnectionStrings["strCon"].ConnectionString;


        //以id形式，删除数据库的存在的商品
        public static void DelGoods(Goods goods)
        {
            using (SqlConnection con = new SqlConnection(strcon))
            {
                con.Open();
                //定义sql语句
                string sql = "delete from Goods where goodsid=@goodsid";
                SqlCommand com = new SqlCommand(sql, con);
                // Only Goodsid is taken from the passed object. The affected row count is
                // discarded, so an id with no matching row deletes nothing and reports nothing.
                com.Parameters.AddWithValue("@goodsid", goods.Goodsid);


                com.ExecuteNonQuery();//执行sql语句

            }


        }


        //以名称方式，增加数据库的新的商品
        public static void AddGoods(Goods goods)
        {
            string sql;
            using (SqlConnection con = new SqlConnection(strcon))
            {
                con.Open();
                // goodsid is not in the column list, so the database supplies it. goodstime is
                // filled from DateTime.Now below rather than from goods.Goodstime.
                sql = "insert into Goods(goodsname,introduce,author,goodstime,goodsImage) values(@goodsname,@introduce,@author,@goodstime,@goodsImage)";
                //生成Command接口对象
                SqlCommand com = new SqlCommand(sql, con);

                com.Parameters.AddWithValue("@goodsname", goods.Goodsname);
                com.Parameters.AddWithValue("@introduce", goods.Introduce);
                com.Parameters.AddWithValue("@goodstime", DateTime.Now);
                com.Parameters.AddWithValue("@author", goods.Author);

                // AddWithValue does not turn a null C# value into DBNull. A null Goodsname,
                // Introduce, Author or GoodsImage therefore makes execution fail rather than store
                // NULL.
                com.Parameters.AddWithValue("@goodsImage", goods.GoodsImage);
                com.ExecuteNonQuery();
            }
        }

        //以Id查询，修改数据库的商品
        public static void UpdateGoods(Goods goods)
        {
            string sql;
            using (SqlConnection con = new SqlConnection(strcon))
            {
                con.Open();
                // goodsImage is not in the SET list, so an update keeps the stored image.
                // goodstime is reset to now on every edit, which moves the item to the front of
                // the newest-first order in GetGoodsAll.
                sql = "Update Goods set goodsname=@goodsname,introduce=@introduce,author=@author,goodstime=@goodstime where goodsid=@id";
                SqlCommand com = new SqlCommand(sql, con);

                com.Parameters.AddWithValue("@goodsname", goods.Goodsname);
                com.Parameters.AddWithValue("@introduce", goods.Introduce);

                com.Parameters.AddWithValue("@goodstime", DateTime.Now);

                com.Parameters.AddWithValue("@author", goods.Author);
                com.Parameters.AddWithValue("@id", goods.Goodsid);
                // The row count is not checked, so a Goodsid that matches no row changes nothing
                // and raises no error.
                com.ExecuteNonQuery();
            }
           
         }

       
        //查询全部商品
        public static IList<Goods> GetGoodsAll()
        {
            // Sorted by goodstime, newest first. AddGoods and UpdateGoods both stamp the current
            // time, so the most recently added or edited item comes first.
            string sql = "select * from Goods order by goodstime desc";
            using (SqlConnection con = new SqlConnection(strcon))
           {
                
                   
                    con.Open();
                    SqlCommand com = new SqlCommand();
                    com.Connection = con;
                    com.CommandText = sql;
                    //执行sql语句，得到dataRead数据集
                    SqlDataReader sdr = com.ExecuteReader();
                    
                    List<Goods> list = new List<Goods>();
                    while (sdr.Read())
                    {
                        
                        Goods goods = new Goods();
                        // Columns are matched by name, so their order in select * does not matter.
                        // A NULL in any mapped column makes its cast throw InvalidCastException,
                        // which aborts the whole read.
                        for (int i = 0; i < sdr.FieldCount; i++)
                        {
                            string name = sdr.GetName(i);
                            if (name == "goodsid")
                            {
                                goods.Goodsid = (int)sdr["goodsid"];
                            }
                            if (name == "goodsname")
                            {
                                goods.Goodsname = (string)sdr["goodsname"];
                            }
                            if (name == "introduce")
                            {
                                goods.Introduce = (string)sdr["introduce"];
                            }
                            if (name == "goodstime")
                            {
                                goods.Goodstime = (DateTime)sdr["goodstime"];
                            }
                            if (name == "author")
                            {
                                goods.Author = (string)sdr["author"];
                            }
                            if (name == "goodsImage")
                            {
                                goods.GoodsImage = (string)sdr["goodsImage"];
                            }
                        }
                        list.Add(goods);
                    }
                    // The reader is closed before returning. The connection closes when the using
                    // block ends, after the list has been fully built.
                    sdr.Close();
                    return list;

            }
         }
        

        //以id查询商品
        public static IList<Goods> GetGoodsById(int id)
        {
            // The int id is written into the SQL text as its digits; for example, 5 gives where
            // goodsid=5.
            string sql="select * from Goods where goodsid="+id;
            using (SqlConnection con = new SqlConnection(strcon))
            {
               con.Open();


                //生成执行sql语句的对象
                SqlCommand com = new SqlCommand(sql, con);
                //执行sql语句，得到rdr数据集
                SqlDataReader sdr = com.ExecuteReader();
                // An id with no matching row yields an empty list rather than null.
                List<Goods> list = new List<Goods>();
                while (sdr.Read())
                {
                                       
                    Goods goods = new Goods();
                    for (int i = 0; i < sdr.FieldCount; i++)
                    {
                        string name = sdr.GetName(i);
                        if (name == "goodsid")
                        {
                            goods.Goodsid = (int)sdr["goodsid"];
                        }
                        if (name == "goodsname")
                        {
                            goods.Goodsname = (string)sdr["goodsname"];
                        }
                        if (name == "introduce")
                        {
                            goods.Introduce = (string)sdr["introduce"];
                        }
                        if (name == "goodstime")
                        {
                            goods.Goodstime = (DateTime)sdr["goodstime"];
                        }
                        if (name == "author")
                        {
                            goods.Author = (string)sdr["author"];
                        }
                        if (name == "goodsImage")
                        {
                            goods.GoodsImage = (string)sdr["goodsImage"];
                        }
                    }
                    list.Add(goods);
                }
                sdr.Close();
                return list;

            }
         }


        //查询产品的数目
        public static int GetGoodsNum()
        {
            string sql = "select count(*) from Goods ";
            using (SqlConnection con = new SqlConnection(strcon))
            {
                con.Open();


                //生成执行sql语句的对象
                SqlCommand com = new SqlCommand(sql, con);
                // ExecuteScalar returns the single count(*) value, and Convert.ToInt32 turns it
                // into an int. An empty table gives 0.
                int num = Convert.ToInt32(com.ExecuteScalar()); //返回产品的数目
                return num;

            }

        }


        //返回n个字符串，并且字符串不能超出n个字符，超出的后面用...
        public static string GetPartString(string introduce,int n)
        {
            // Example: a 10-character introduce with n = 8 becomes its first 5 characters plus
            // "...", which is 8 characters in all. Text of length n or less is returned unchanged.
            if (introduce.Length > n)
            {
                return introduce.Substring(0, n - 3) + "...";
            }
            else
            {
                return introduce;
            }

        }
    }
}
