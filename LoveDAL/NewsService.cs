/*
 * Reads and writes rows of the news table as Models.News objects, and each call opens a new
 * SqlConnection from the strCon connection string inside a using block. The insert, update, delete
 * and the title search bind their values as SqlCommand parameters, while the id and category reads
 * build their number into the SQL text. Every read maps columns to properties by name. For each
 * row it also looks up the category name through NewsCoteService while the reader is still open.
 * GetNewNum and GetSouNewNum count the same row sets that GetNewsAll and SouNew return, and
 * GetPartString trims text without any query.
 */
using Models;
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Linq;
using System.Data.SqlClient;

namespace LoveDAL
{
    public static class NewsService
    {
        /// <summary>
        /// Shared by every method in this class and read once, when the class is first used. A
        /// missing strCon entry makes the indexer return null, and the access throws. That failure
        /// surfaces as a TypeInitializationException on every call into NewsService.
        /// </summary>
        static string strcon = ConfigurationManager.ConnectionStrings["strCon"].ConnectionString;//SQLConnectionString

        //删除公告
        public static void DeleteNews(News news)
        {
            using (SqlConnection con = new SqlConnection(strcon))
            {
                con.Open();//打开
                SqlCommand cmd = new SqlCommand();
                cmd.Connection = con;
                // Only Newsid is taken from the argument. An id with no row deletes nothing, and
                // no error is raised because the count is discarded.
                string sql = "delete from news where newsid=@Id";
                //tishi:使用参数化查询
                cmd.CommandText = sql;//执行执行的语句
                cmd.Parameters.AddWithValue("@Id", news.Newsid);
                cmd.ExecuteNonQuery();//执行增删改
            }
        }
        //添加公告
        public static bool AddNews(News news)
        {
            // Becomes true only when the insert reports exactly one affected row. Database
            // failures throw rather than returning false.
            bool flag = false;
            using (SqlConnection con = new SqlConnection(strcon))
            {
                con.Open();//打开
                // newsid is not in the column list, so the Newsid on the argument is never sent.
                string sql = "insert into news(title,news_contents,news_author,newstime,news_coteid) values(@title,@contents,@author,@newstime,@coteid)";
                SqlCommand cmd = new SqlCommand(sql, con);
                cmd.Parameters.AddWithValue("@title", news.Title);
                cmd.Parameters.AddWithValue("@contents", news.News_contents);
                cmd.Parameters.AddWithValue("@author", news.News_author);
                // The stored time is DateTime.Now, read from this process's clock at insert, so
                // any Newstime set on the argument is ignored. Update, by contrast, writes
                // news.Newstime as given.
                cmd.Parameters.AddWithValue("@newstime", DateTime.Now);
                cmd.Parameters.AddWithValue("@coteid", news.News_coteid);
                int num = cmd.ExecuteNonQuery();
                if (num == 1)
                {
                    flag = true;

                }
            }
            return flag;
        }
        //修改公告
        public static void Update(News news)
        {
            using (SqlConnection con = new SqlConnection(strcon))
            {
                con.Open();
                // Only title, contents and time are rewritten; news_author and news_coteid keep
                // their stored values. The affected count is discarded, so a Newsid that matches
                // no row passes silently.
                string sql = "update news set title=@title,news_contents=@contents,newstime=@newstime where newsid=@newsid";
                SqlCommand cmd = new SqlCommand(sql, con);
                cmd.Parameters.AddWithValue("@title", news.Title);
                cmd.Parameters.AddWithValue("@contents", news.News_contents);
                cmd.Parameters.AddWithValue("@newstime", news.Newstime);
                cmd.Parameters.AddWithValue("@newsid", news.Newsid);
                cmd.ExecuteNonQuery();
            }
        }
        //显示所有公告
        public static IList<News> GetNewsAll()
        {
            // Newest first by newstime; every row of the table is returned.
            string sql = "select * from news order by newstime desc";
            using (SqlConnection con = new SqlConnection(strcon))
            {
                con.Open();
                SqlCommand cmd = new SqlCommand();
                cmd.Connection = con;
                cmd.CommandText = sql;
                SqlDataReader reader = cmd.ExecuteReader();
                List<News> listNews = new List<News>();
                while (reader.Read())
                {
                    News news = new News();
                    // Columns are matched by name, not position, so each read still maps correctly
                    // under select * if the column order changes. Any column without a branch is
                    // ignored.
                    for (int i = 0; i < reader.FieldCount; i++)
                    {
                        string key = reader.GetName(i);
                        if (key == "newsid")
                        {
                            news.Newsid = (int)reader["newsid"];
                        }
                        if (key == "title")
                        {
                            // A direct cast throws InvalidCastException if the column is NULL, so
                            // these columns need values in every row that is read.
                            news.Title = (string)reader["title"];
                        }
                        if (key == "news_contents")
                        {
                            news.News_contents = (string)reader["news_contents"];
                        }
                        if (key == "news_author")
                        {
                            news.News_author = (string)reader["news_author"];
                        }
                        if (key == "newstime")
                        {
                            news.Newstime = (DateTime)reader["newstime"];
                        }
                        if (key == "news_coteid")
                        {
                            // Each row makes one NewsCoteService.GetNewsCategoryById call with its
                            // own category id while this reader is open. The News_cotename of the
                            // returned object is read directly.
                            news.News_coteid = (int)reader["news_coteid"];
                            news.News_cotename = NewsCoteService.GetNewsCategoryById((int)reader["news_coteid"]).News_cotename;
                        }
                    }
                    listNews.Add(news);
                }
                // The reader is closed before returning; the using block then disposes the
                // connection.
                reader.Close();
                return listNews;
            }
        }
        //显示公告最新五条
        public static IList<News> GetNewsPartAll()
        {
            // top 5 is taken after the descending sort by newstime, which gives the five most
            // recent rows, or fewer if the table is smaller.
            string sql = "select top 5 * from news order by newstime desc";
            using (SqlConnection con = new SqlConnection(strcon))
            {
                con.Open();
                SqlCommand cmd = new SqlCommand();
                cmd.Connection = con;
                cmd.CommandText = sql;
                SqlDataReader reader = cmd.ExecuteReader();
                List<News> listNews = new List<News>();
                while (reader.Read())
                {
                    News news = new News();
                    for (int i = 0; i < reader.FieldCount; i++)
                    {
                        string key = reader.GetName(i);
                        if (key == "newsid")
                        {
                            news.Newsid = (int)reader["newsid"];
                        }
                        if (key == "title")
                        {
                            news.Title = (string)reader["title"];
                        }
                        if (key == "news_contents")
                        {
                            news.News_contents = (string)reader["news_contents"];
                        }
                        if (key == "news_author")
                        {
                            news.News_author = (string)reader["news_author"];
                        }
                        if (key == "newstime")
                        {
                            news.Newstime = (DateTime)reader["newstime"];
                        }
                        if (key == "news_coteid")
                        {
                            news.News_coteid = (int)reader["news_coteid"];
                            news.News_cotename = NewsCoteService.GetNewsCategoryById((int)reader["news_coteid"]).News_cotename;
                        }
                    }
                    listNews.Add(news);
                }
                reader.Close();
                return listNews;
            }
        }
        //根据编号获取新闻
        public static IList<News> GetNewsById(int id)
        {
            // Returns a list, not a single News. It is empty when no row has this newsid, so
            // callers must check Count before reading the first element.
            string sql = "select * from news where newsid=" + id;
            using (SqlConnection con = new SqlConnection(strcon))
            {
                con.Open();
                SqlCommand cmd = new SqlCommand(sql, con);
                SqlDataReader reader = cmd.ExecuteReader();
                List<News> listNews = new List<News>();
                while (reader.Read())
                {
                    News news = new News();
                    for (int i = 0; i < reader.FieldCount; i++)
                    {
                        string key = reader.GetName(i);
                        if (key == "newsid")
                        {
                            news.Newsid = (int)reader["newsid"];
                        }
                        if (key == "title")
                        {
                            news.Title = (string)reader["title"];
                        }
                        if (key == "news_contents")
                        {
                            news.News_contents = (string)reader["news_contents"];
                        }
                        if (key == "news_author")
                        {
                            news.News_author = (string)reader["news_author"];
                        }
                        if (key == "newstime")
                        {
                            news.Newstime = (DateTime)reader["newstime"];
                        }
                        if (key == "news_coteid")
                        {
                            news.News_coteid = (int)reader["news_coteid"];
                            news.News_cotename = NewsCoteService.GetNewsCategoryById((int)reader["news_coteid"]).News_cotename;
                        }
                    }
                    listNews.Add(news);
                }
                reader.Close();
                return listNews;
            }
        }
        //根据分类编号获取新闻
        public static IList<News> GetNewsByCoteId(int id)
        {
            // id is an int and is written as plain digits; for example, 3 gives where
            // news_coteid=3. Matching rows come newest first.
            string sql = "select * from news where news_coteid="+id+" order by newstime desc";
            using (SqlConnection con = new SqlConnection(strcon))
            {
                con.Open();
                SqlCommand cmd = new SqlCommand(sql, con);
                SqlDataReader reader = cmd.ExecuteReader();
                List<News> listNews = new List<News>();
                while (reader.Read())
                {
                    News news=new News();
                    for (int i = 0; i < reader.FieldCount; i++)
                    {
                        string key = reader.GetName(i);
                        if (key == "newsid")
                        {
                            news.Newsid = (int)reader["newsid"];
                        }
                        if (key == "title")
                        {
                            news.Title = (string)reader["title"];
                        }
                        if (key == "news_contents")
                        {
                            news.News_contents = (string)reader["news_contents"];
                        }
                        if (key == "news_author")
                        {
                            news.News_author = (string)reader["news_author"];
                        }
                        if (key == "newstime")
                        {
                            news.Newstime = (DateTime)reader["newstime"];
                        }
                        if (key == "news_coteid")
                        {
                            news.News_coteid = (int)reader["news_coteid"];
                            news.News_cotename = NewsCoteService.GetNewsCategoryById((int)reader["news_coteid"]).News_cotename;
                        }
                    }
                    listNews.Add(news);
                }
                reader.Close();
                return listNews;
            }
        }
        //获取新闻数
        public static int GetNewNum()
        {
            // Counts every row of news, the same set that GetNewsAll returns.
            string sql = "select count(*) from news ";
            using (SqlConnection con = new SqlConnection(strcon))
            {
                con.Open();
                SqlCommand cmd = new SqlCommand(sql, con);
                int num= Convert.ToInt32(cmd.ExecuteScalar());//强制转换返回
                return num;
            }
        }
        //获取搜索新闻数
        public static int GetSouNewNum(string str)
        {
            // Uses the same title pattern as SouNew. For the same str on an unchanged table, this
            // number equals the Count of SouNew's list.
            string sql = "select count(*) from news where title like @str";
            using (SqlConnection con = new SqlConnection(strcon))
            {
                con.Open();
                SqlCommand cmd = new SqlCommand(sql, con);
                // The text is wrapped in % wildcards, so "spring" becomes "%spring%" and matches
                // titles that contain it anywhere. An empty or null str gives "%%", which matches
                // every title that is not NULL. Any % or _ inside str also acts as a wildcard.
                cmd.Parameters.AddWithValue("@str", "%" + str + "%");
                int num = Convert.ToInt32(cmd.ExecuteScalar());//强制转换返回
                return num;
            }
        }
        //搜索
        public static IList<News> SouNew(string str)
        {
            // Same filter as GetSouNewNum but with no order by, so the row order is left to the
            // database.
            string sql = "select * from news where title like @str";
            using (SqlConnection con = new SqlConnection(strcon))
            {
                con.Open();
                SqlCommand cmd = new SqlCommand(sql, con);
                // The same wrapping as in GetSouNewNum, so both methods see the same pattern for
                // the same input.
                cmd.Parameters.AddWithValue("@str", "%" + str + "%");
                SqlDataReader reader = cmd.ExecuteReader();
                List<News> listNews = new List<News>();
                while (reader.Read())
                {
                    News news = new News();
                    for (int i = 0; i < reader.FieldCount; i++)
                    {
                        string key = reader.GetName(i);
                        if (key == "newsid")
                        {
                            news.Newsid = (int)reader["newsid"];
                        }
                        if (key == "title")
                        {
                            news.Title = (string)reader["title"];
                        }
                        if (key == "news_contents")
                        {
                            news.News_contents = (string)reader["news_contents"];
                        }
                        if (key == "news_author")
                        {
                            news.News_author = (string)reader["news_author"];
                        }
                        if (key == "newstime")
                        {
                            news.Newstime = (DateTime)reader["newstime"];
                        }
                        if (key == "news_coteid")
                        {
                            news.News_coteid = (int)reader["news_coteid"];
                            news.News_cotename = NewsCoteService.GetNewsCategoryById((int)reader["news_coteid"]).News_cotename;
                        }
                    }
                    listNews.Add(news);
                }
                reader.Close();
                return listNews;
            }
        }
        //截取新闻
        public static string GetPartString(string news_contents,int n)
        {
            // A trimmed result is exactly n characters long: for example, a 12-character text with
            // n = 10 gives its first 7 characters plus "...". A text of length n or less comes
            // back unchanged. With n below 3 and a longer text, Substring throws
            // ArgumentOutOfRangeException, and a null text throws on Length.
            if (news_contents.Length > n)
            {
                return news_contents.Substring(0, n - 3) + "...";
            }
            else
            {
                return news_contents;
            }
        }
  }
}
