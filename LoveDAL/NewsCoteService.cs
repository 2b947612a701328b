/*
 * Reads and writes the newscote table of news categories (news_coteid, news_cotename) the same way
 * the article category code does: one short-lived connection and one parameterized command per
 * method, with results copied into NewsCote objects. Of the write methods, only AddNewsCote
 * reports whether it succeeded.
 */
using System.Collections.Generic;
using System.Configuration;
using System.Data.SqlClient;
using Models;

namespace LoveDAL
{
    //LoveDAL项目下的静态类NewsCoteService中，用SqlConnection对象访问了数据库（新闻分类）
    public static class NewsCoteService
    {
        /// <summary>
        /// Read once on first use of the class. A missing "strCon" entry makes this initializer
        /// throw, and every method then fails with a TypeInitializationException.
        /// </summary>
        static string strcon = ConfigurationManager.ConnectionStrings["strCon"].ConnectionString;

        //以分类id查询新闻分类
        public static NewsCote GetNewsCategoryById(int id)
        {
            string sql = "select * from newscote where news_coteid=@id";
            using (SqlConnection con = new SqlConnection(strcon))
            {
                con.Open();
                SqlCommand com = new SqlCommand(sql, con);
                com.Parameters.AddWithValue("@id", id);
                SqlDataReader sdr = com.ExecuteReader();
                NewsCote newscote = null;
                // Only the first row is used. An unknown id returns null, and a NULL column would
                // make the casts below throw.
                if (sdr.Read())
                {
                    newscote = new NewsCote();
                    newscote.News_coteid = (int)sdr["news_coteid"];
                    newscote.News_cotename = (string)sdr["news_cotename"];
                }
                sdr.Close();
                return newscote;
            }
        }

        //添加新闻分类
        public static bool AddNewsCote(NewsCote newscote)
        {
            // Only the name is written. News_coteid on the passed object is ignored and not filled
            // in afterwards.
            string sql = "insert into newscote(news_cotename) values(@news_cotename)";
            using (SqlConnection con = new SqlConnection(strcon))
            {
                con.Open();
                SqlCommand com = new SqlCommand(sql, con);
                com.Parameters.AddWithValue("@news_cotename", newscote.News_cotename);
                // True only when exactly one row was inserted. A database error throws
                // SqlException instead of returning false.
                return com.ExecuteNonQuery() == 1;
            }
        }

        //删除新闻分类
        public static void DeleteNewsCategory(NewsCote newscote)
        {
            // Deleting an id that does not exist affects no row and raises no error.
            string sql = "delete from newscote where news_coteid=@news_coteid";
            using (SqlConnection con = new SqlConnection(strcon))
            {
                con.Open();
                SqlCommand com = new SqlCommand(sql, con);
                com.Parameters.AddWithValue("@news_coteid", newscote.News_coteid);
                com.ExecuteNonQuery();
            }
        }

        //修改新闻分类名
        public static void UpNewsCategory(NewsCote newscote)
        {
            string sql = "update newscote set news_cotename=@news_cotename where news_coteid=@news_coteid";
            using (SqlConnection con = new SqlConnection(strcon))
            {
                con.Open();
                SqlCommand com = new SqlCommand(sql, con);
                com.Parameters.AddWithValue("@news_cotename", newscote.News_cotename);
                com.Parameters.AddWithValue("@news_coteid", newscote.News_coteid);
                com.ExecuteNonQuery();
            }
        }

        //查询全部新闻分类
        public static IList<NewsCote> GetNewsCoteAll()
        {
            string sql = "select * from newscote";
            using (SqlConnection con = new SqlConnection(strcon))
            {
                con.Open();
                SqlCommand com = new SqlCommand(sql, con);
                SqlDataReader sdr = com.ExecuteReader();
                List<NewsCote> list = new List<NewsCote>();
                while (sdr.Read())
                {
                    NewsCote newscote = new NewsCote();
                    // Each property is set only when a column of that name is in the result. An
                    // empty table yields an empty list rather than null.
                    for (int i = 0; i < sdr.FieldCount; i++)
                    {
                        string name = sdr.GetName(i);
                        if (name == "news_coteid")
                        {
                            newscote.News_coteid = (int)sdr["news_coteid"];
                        }
                        if (name == "news_cotename")
                        {
                            newscote.News_cotename = (string)sdr["news_cotename"];
                        }
                    }
                    list.Add(newscote);
                }
                sdr.Close();
                return list;
            }
        }
    }
}
