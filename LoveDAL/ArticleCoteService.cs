/*
 * Reads and writes rows of the articlecote table, which holds article categories with the columns
 * arti_coteid and arti_cotename. Every method opens its own SqlConnection from the shared strcon
 * string, runs one parameterized command and lets the using block close the connection. No
 * connection or reader outlives a call, so the methods can be called in any order. Read methods
 * copy columns into new ArticleCote objects; write methods use only the fields of the passed
 * ArticleCote that their statement needs.
 */
using System.Collections.Generic;
using System.Configuration;
using System.Data.SqlClient;
using Models;

namespace LoveDAL
{
    //LoveDAL项目下的静态类ArticleCoteService中，用SqlConnection对象访问了数据库（文章分类）
    public static class ArticleCoteService
    {
        /// <summary>
        /// Read once, when the class is first used. If the config has no "strCon" entry, the
        /// indexer gives null and this line throws, so every method of the class then fails with a
        /// TypeInitializationException.
        /// </summary>
        static string strcon = ConfigurationManager.ConnectionStrings["strCon"].ConnectionString;

        //以分类id查询文章分类
        public static ArticleCote GetAriCoteById(int id)
        {
            string sql = "select * from articlecote where arti_coteid=@id";
            using (SqlConnection con = new SqlConnection(strcon))
            {
                con.Open();
                SqlCommand com = new SqlCommand(sql, con);
                com.Parameters.AddWithValue("@id", id);
                SqlDataReader sdr = com.ExecuteReader();
                ArticleCote articlecote = null;
                // Only the first matching row is read. When the id matches nothing the method
                // returns null, so callers must check for null.
                if (sdr.Read())
                {
                    articlecote = new ArticleCote();
                    // These casts throw InvalidCastException if a column holds NULL, because the
                    // reader then returns DBNull.Value.
                    articlecote.Arti_coteid = (int)sdr["arti_coteid"];
                    articlecote.Arti_cotename = (string)sdr["arti_cotename"];
                }
                sdr.Close();
                return articlecote;
            }
        }

        //添加文章分类
        public static void AddArtiCote(ArticleCote articlecote)
        {
            // Only the name is inserted. Arti_coteid on the passed object is ignored and is not
            // updated with the id of the new row.
            string sql = "insert into articlecote(arti_cotename) values(@arti_cotename)";
            using (SqlConnection con = new SqlConnection(strcon))
            {
                con.Open();
                SqlCommand com = new SqlCommand(sql, con);
                com.Parameters.AddWithValue("@arti_cotename", articlecote.Arti_cotename);
                com.ExecuteNonQuery();
            }
        }

        //删除文章分类
        public static void DeleteAriCategory(ArticleCote articlecote)
        {
            // An id that matches no row deletes nothing and raises no error. The affected-row
            // count is discarded.
            string sql = "delete from articlecote where arti_coteid=@arti_coteid";
            using (SqlConnection con = new SqlConnection(strcon))
            {
                con.Open();
                SqlCommand com = new SqlCommand(sql, con);
                com.Parameters.AddWithValue("@arti_coteid", articlecote.Arti_coteid);
                com.ExecuteNonQuery();
            }
        }

        //修改文章分类名
        public static void UpArtiCote(ArticleCote articlecote)
        {
            string sql = "update articlecote set arti_cotename=@arti_cotename where arti_coteid=@arti_coteid";
            using (SqlConnection con = new SqlConnection(strcon))
            {
                con.Open();
                SqlCommand com = new SqlCommand(sql, con);
                com.Parameters.AddWithValue("@arti_cotename", articlecote.Arti_cotename);
                com.Parameters.AddWithValue("@arti_coteid", articlecote.Arti_coteid);
                com.ExecuteNonQuery();
            }
        }

        //查询全部文章分类
        public static IList<ArticleCote> GetAriCoteAll()
        {
            string sql = "select * from articlecote";
            using (SqlConnection con = new SqlConnection(strcon))
            {
                con.Open();
                SqlCommand com = new SqlCommand(sql, con);
                SqlDataReader sdr = com.ExecuteReader();
                List<ArticleCote> list = new List<ArticleCote>();
                while (sdr.Read())
                {
                    ArticleCote articlecote = new ArticleCote();
                    // A property is set only if the result has a column of that name, so a column
                    // missing from the select leaves its default instead of throwing. An empty
                    // table gives an empty list, never null.
                    for (int i = 0; i < sdr.FieldCount; i++)
                    {
                        string name = sdr.GetName(i);
                        if (name == "arti_coteid")
                        {
                            articlecote.Arti_coteid = (int)sdr["arti_coteid"];
                        }
                        if (name == "arti_cotename")
                        {
                            articlecote.Arti_cotename = (string)sdr["arti_cotename"];
                        }
                    }
                    list.Add(articlecote);
                }
                sdr.Close();
                return list;
            }
        }
    }
}
