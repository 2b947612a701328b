/*
 * Reads and writes rows of the article table as Models.Article objects, and each method opens its
 * own SqlConnection from the strCon connection string inside a using block. The insert, update and
 * delete bind their values as SqlCommand parameters. Each read runs a select * and builds a new
 * Article per row by matching column names, so any column without a matching branch is skipped
 * without an error. While the reader is still open, each row's userid is turned into a Username
 * through UserService, and in two reads the category id is turned into a name through
 * ArticleCoteService. GetPartString trims text and does not touch the database.
 */
using Models;
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Linq;
using System.Data.SqlClient;

namespace LoveDAL
{
    public static class ArticleService
    {
        /// <summary>
        /// Read once, when the class is first used. If the configuration has no strCon entry, the
        /// indexer returns null and reading ConnectionString throws. The type initializer then
        /// fails, and every later call into this class throws TypeInitializationException.
        /// </summary>
        static string strcon = ConfigurationManager.ConnectionStrings["strCon"].ConnectionString;//SQLConnectionString

        //添加文章
        public static bool AddArticle(Article article)
        {
            // Stays false unless the insert reports exactly one affected row. Database errors come
            // back as exceptions, not as a false result.
            bool flag = false;
            // arti_id is not in the column list, so the Arti_id on the argument is never sent;
            // only these five values are written.
            string sql = "insert into article(arti_title,arti_contents,arti_time,arti_coteid,userid) values(@arti_title,@arti_contents,@arti_time,@arti_coteid,@userid)";
            using (SqlConnection con = new SqlConnection(strcon))
            {
                con.Open();//打开
                SqlCommand cmd = new SqlCommand(sql, con);
                cmd.Parameters.AddWithValue("@arti_title", article.Arti_title);
                cmd.Parameters.AddWithValue("@arti_contents", article.Arti_contents);
                cmd.Parameters.AddWithValue("@arti_time", article.Arti_time);
                cmd.Parameters.AddWithValue("@arti_coteid", article.Arti_coteid);
                cmd.Parameters.AddWithValue("@userid", article.Userid);
                // ExecuteNonQuery returns the number of rows the statement affected, and a
                // single-row insert gives 1.
                int num = cmd.ExecuteNonQuery();
                if (num == 1)
                {
                    flag = true;

                }
            }
            return flag;
        }
        //更新文章
        public static void UpdateArticle(Article article)
        {
            // Only the title, contents and time are rewritten; arti_coteid and userid keep their
            // stored values. The affected count is discarded, so an Arti_id that matches no row
            // changes nothing and raises no error.
            string sql = "update article set arti_title=@arti_title,arti_contents=@arti_contents,arti_time=@arti_time where arti_id=@arti_id";
            using (SqlConnection con = new SqlConnection(strcon))
            {
                con.Open();//打开
                SqlCommand cmd = new SqlCommand();
                cmd.Connection = con;
                cmd.CommandText = sql;
                // Parameters are bound by name, so the order in which they are added does not have
                // to follow their order in the SQL text.
                cmd.Parameters.AddWithValue("@arti_id", article.Arti_id);
                cmd.Parameters.AddWithValue("@arti_title", article.Arti_title);
                cmd.Parameters.AddWithValue("@arti_contents", article.Arti_contents);
                cmd.Parameters.AddWithValue("@arti_time", article.Arti_time);
                cmd.ExecuteNonQuery();//执行增删改
            }
        }
        //显示所有文章
        public static IList<Article> GetArticleAll()
        {
            // This mapping does not read arti_coteid, so Arti_coteid and Arti_cotename stay at
            // their defaults in this list.
            string sql = "select * from article order by arti_time desc";
            using (SqlConnection con = new SqlConnection(strcon))
            {
                con.Open();
                SqlCommand cmd = new SqlCommand();
                cmd.Connection = con;
                cmd.CommandText = sql;
                // The reader stays open through the whole loop, including the per-row lookups into
                // UserService further down.
                SqlDataReader reader = cmd.ExecuteReader();
                List<Article> listarticle = new List<Article>();
                while (reader.Read())
                {
                    Article article = new Article();
                    // Columns are matched by name, not by position, so select * still maps
                    // correctly if the table's column order changes. Each name matches at most one
                    // branch, and unmatched columns are ignored.
                    for (int i = 0; i < reader.FieldCount; i++)
                    {
                        string key = reader.GetName(i);
                        if (key == "arti_id")
                        {
                            article.Arti_id = (int)reader["arti_id"];
                        }
                        if (key == "arti_title")
                        {
                            // A direct cast throws InvalidCastException when the column holds
                            // DBNull. Every mapped column therefore needs a value in each row read
                            // here.
                            article.Arti_title = (string)reader["arti_title"];
                        }
                        if (key == "arti_contents")
                        {
                            article.Arti_contents = (string)reader["arti_contents"];
                        }
                        if (key == "arti_time")
                        {
                            article.Arti_time = (DateTime)reader["arti_time"];
                        }
                        if (key == "userid")
                        {
                            // Each row makes one UserService.GetUserByUserId call while this
                            // reader is open, and the Username of the returned user is read
                            // directly.
                            article.Userid = (int)reader["userid"];
                            article.Username = UserService.GetUserByUserId((int)reader["userid"]).Username;
                        }
                    }
                    listarticle.Add(article);
                }
                // The reader is closed before the list is returned; the using block then disposes
                // the connection.
                reader.Close();
                return listarticle;
            }
        }
        //按条获取文章
        public static IList<Article> GetArticlePart()
        {
            // top 7 is applied after sorting by arti_time descending, which gives the seven newest
            // rows, or fewer if the table holds fewer. The mapping below is the same as
            // GetArticleAll's, so Arti_coteid and Arti_cotename are not filled.
            string sql = "select top 7 * from article order by arti_time desc";
            using (SqlConnection con = new SqlConnection(strcon))
            {
                con.Open();
                SqlCommand cmd = new SqlCommand();
                cmd.Connection = con;
                cmd.CommandText = sql;
                SqlDataReader reader = cmd.ExecuteReader();
                List<Article> listarticle = new List<Article>();
                while (reader.Read())
                {
                    Article article = new Article();
                    for (int i = 0; i < reader.FieldCount; i++)
                    {
                        string key = reader.GetName(i);
                        if (key == "arti_id")
                        {
                            article.Arti_id = (int)reader["arti_id"];
                        }
                        if (key == "arti_title")
                        {
                            article.Arti_title = (string)reader["arti_title"];
                        }
                        if (key == "arti_contents")
                        {
                            article.Arti_contents = (string)reader["arti_contents"];
                        }
                        if (key == "arti_time")
                        {
                            article.Arti_time = (DateTime)reader["arti_time"];
                        }
                        if (key == "userid")
                        {
                            article.Userid = (int)reader["userid"];
                            article.Username = UserService.GetUserByUserId((int)reader["userid"]).Username;
                        }
                    }
                    listarticle.Add(article);
                }
                reader.Close();
                return listarticle;
            }
        }
        //按条获取故事
        public static IList<Article> GetStoryPart()
        {
            // Same query and mapping as GetArticlePart, limited to rows whose arti_coteid equals
            // 8, newest seven first.
            string sql = "select top 7 * from article where arti_coteid=8 order by arti_time desc";
            using (SqlConnection con = new SqlConnection(strcon))
            {
                con.Open();
                SqlCommand cmd = new SqlCommand();
                cmd.Connection = con;
                cmd.CommandText = sql;
                SqlDataReader reader = cmd.ExecuteReader();
                List<Article> listarticle = new List<Article>();
                while (reader.Read())
                {
                    Article article = new Article();
                    for (int i = 0; i < reader.FieldCount; i++)
                    {
                        string key = reader.GetName(i);
                        if (key == "arti_id")
                        {
                            article.Arti_id = (int)reader["arti_id"];
                        }
                        if (key == "arti_title")
                        {
                            article.Arti_title = (string)reader["arti_title"];
                        }
                        if (key == "arti_contents")
                        {
                            article.Arti_contents = (string)reader["arti_contents"];
                        }
                        if (key == "arti_time")
                        {
                            article.Arti_time = (DateTime)reader["arti_time"];
                        }
                        if (key == "userid")
                        {
                            article.Userid = (int)reader["userid"];
                            article.Username = UserService.GetUserByUserId((int)reader["userid"]).Username;
                        }
                    }
                    listarticle.Add(article);
                }
                reader.Close();
                return listarticle;
            }
        }
        //根据用户编号获取文章
        public static IList<Article> GetArticleByUserId(int userid)
        {
            // userid is an int, so it is written as plain digits inside quotes; for example, 42
            // gives userid='42'. There is no order by, so the row order is up to the database.
            string sql = "select * from article where userid='" + userid + "'";
            using (SqlConnection con = new SqlConnection(strcon))
            {
                con.Open();
                SqlCommand cmd = new SqlCommand();
                cmd.Connection = con;
                cmd.CommandText = sql;
                SqlDataReader reader = cmd.ExecuteReader();
                List<Article> listarticle = new List<Article>();
                while (reader.Read())
                {
                    Article article = new Article();
                    for (int i = 0; i < reader.FieldCount; i++)
                    {
                        string key = reader.GetName(i);
                        // The branches come in a different order here than in the other reads.
                        // Since each key matches only one branch, the order has no effect on the
                        // result.
                        if (key == "arti_id")
                        {
                            article.Arti_id = (int)reader["arti_id"];
                        }
                        if (key == "userid")
                        {
                            article.Userid = (int)reader["userid"];
                            article.Username = UserService.GetUserByUserId((int)reader["userid"]).Username;
                        }
                        if (key == "arti_title")
                        {
                            article.Arti_title = (string)reader["arti_title"];
                        }
                        if (key == "arti_contents")
                        {
                            article.Arti_contents = (string)reader["arti_contents"];
                        }
                        if (key == "arti_time")
                        {
                            article.Arti_time = (DateTime)reader["arti_time"];
                        }
                        if (key == "arti_coteid")
                        {
                            // Only the category name is filled here. Arti_coteid stays at its
                            // default in this list, unlike GetAriById.
                            article.Arti_cotename = ArticleCoteService.GetAriCoteById((int)reader["arti_coteid"]).Arti_cotename;
                        }

                    }
                    listarticle.Add(article);
                }
                reader.Close();
                return listarticle;
            }
        }
        //根据编号获取文章
        public static IList<Article> GetAriById(int id)
        {
            // Returns a list rather than a single Article. The list is empty when no row has this
            // arti_id, so callers must check Count before indexing.
            string sql = "select * from article where arti_id=" + id;
            using (SqlConnection con = new SqlConnection(strcon))
            {
                con.Open();
                SqlCommand cmd = new SqlCommand(sql, con);
                SqlDataReader reader = cmd.ExecuteReader();
                List<Article> listarticle = new List<Article>();
                while (reader.Read())
                {
                    Article article = new Article();
                    for (int i = 0; i < reader.FieldCount; i++)
                    {
                        string key = reader.GetName(i);
                        if (key == "arti_id")
                        {
                            article.Arti_id = (int)reader["arti_id"];
                        }
                        if (key == "arti_title")
                        {
                            article.Arti_title = (string)reader["arti_title"];
                        }
                        if (key == "arti_contents")
                        {
                            article.Arti_contents = (string)reader["arti_contents"];
                        }
                        if (key == "arti_time")
                        {
                            article.Arti_time = (DateTime)reader["arti_time"];
                        }
                        if (key == "userid")
                        {
                            article.Userid = (int)reader["userid"];
                            article.Username = UserService.GetUserByUserId((int)reader["userid"]).Username;
                        }
                        // Of the reads here, only this one sets both Arti_coteid and
                        // Arti_cotename. The name comes from one ArticleCoteService.GetAriCoteById
                        // call per row.
                        if (key == "arti_coteid")
                        {
                            article.Arti_coteid = (int)reader["arti_coteid"];
                            article.Arti_cotename = ArticleCoteService.GetAriCoteById((int)reader["arti_coteid"]).Arti_cotename;
                        }
                    }
                    listarticle.Add(article);
                }
                reader.Close();
                return listarticle;
            }
        }
        //删除文章
        public static void DeleteArticle(Article article)
        {
            // Only Arti_id is used from the argument. A missing row leads to zero affected rows
            // and no error.
            string sql = "delete from article where arti_id=@arti_id";
            using (SqlConnection con = new SqlConnection(strcon))
            {
                con.Open();//打开
                SqlCommand cmd = new SqlCommand();
                cmd.Connection = con;
                cmd.CommandText = sql;//执行执行的语句
                cmd.Parameters.AddWithValue("@arti_id", article.Arti_id);
                cmd.ExecuteNonQuery();//执行增删改
            }
        }
        //获取文章故事的数量
        public static int GetArticleNumber()
        {
            // count(*) counts every row of article, whatever its category, so it matches the size
            // of GetArticleAll's list at the same moment.
            string sql = "select count(*) from article";
            using (SqlConnection con = new SqlConnection(strcon))
            {
                con.Open();
                SqlCommand cmd = new SqlCommand(sql, con);
                // ExecuteScalar returns the count as an object, and Convert.ToInt32 turns it into
                // an int.
                int num = Convert.ToInt32(cmd.ExecuteScalar());//强制转换返回
                return num;
            }
        }
        //截取
        public static string GetPartString(string article_contents, int n)
        {
            // A trimmed result is exactly n characters long: for example, a 10-character text with
            // n = 8 gives its first 5 characters plus "...", 8 in all. A text of length n or less
            // is returned unchanged. With n below 3 and a longer text, Substring gets a negative
            // length and throws ArgumentOutOfRangeException. A null text throws on Length.
            if (article_contents.Length > n)
            {
                return article_contents.Substring(0, n - 3) + "...";
            }
            else
            {
                return article_contents;
            }
        }

    }
}
