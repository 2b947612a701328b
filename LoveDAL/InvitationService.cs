/*
 * Reads and changes forum posts in the invitation table and counts their replies in the review
 * table. The public methods only build SQL text and SqlParameter objects and hand them to one of
 * three private helpers, each of which opens its own connection. ExecuteQuery turns rows into
 * Invitation objects, ExecuteNonQuery returns the affected row count, and ExecuteCount returns a
 * single number. While ExecuteQuery maps a row it also calls GetReviewByInviNum and
 * UserService.GetUserByUserId. A list of N posts therefore costs one query plus 2N further
 * lookups, all made while the first reader is still open.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Data.SqlClient;
using Models;

namespace LoveDAL
{
    //LoveDAL项目下的静态类InvitationService中，用SqlConnection对象访问了数据库（论坛帖子）
    public static class InvitationService
    {
        static string strcon = ConfigurationManager.ConnectionStrings["strCon"].ConnectionString;

        //执行查询，得到帖子列表（含发帖人、头像和回复数）
        private static IList<Invitation> ExecuteQuery(string sql, params SqlParameter[] parameters)
        {
            using (SqlConnection con = new SqlConnection(strcon))
            {
                con.Open();
                SqlCommand com = new SqlCommand(sql, con);
                // A SqlParameter can belong to only one command, so every public method creates
                // fresh parameter objects for each call. With no parameters the params array is
                // empty and nothing is added.
                com.Parameters.AddRange(parameters);
                SqlDataReader sdr = com.ExecuteReader();
                List<Invitation> list = new List<Invitation>();
                while (sdr.Read())
                {
                    Invitation invi = new Invitation();
                    // Columns are matched by name, so any select over invitation works and
                    // properties of absent columns keep their defaults. No rows give an empty
                    // list.
                    for (int i = 0; i < sdr.FieldCount; i++)
                    {
                        string name = sdr.GetName(i);
                        if (name == "invitationid")
                        {
                            invi.Invitationid = (int)sdr["invitationid"];
                            // The reply count comes from a second query on a separate connection,
                            // opened while this reader is still reading.
                            invi.ReviNum = GetReviewByInviNum(invi.Invitationid);//帖子的回复数
                        }
                        if (name == "invi_title")
                        {
                            invi.Invi_title = (string)sdr["invi_title"];
                        }
                        if (name == "invi_contents")
                        {
                            invi.Invi_contents = (string)sdr["invi_contents"];
                        }
                        if (name == "invi_time")
                        {
                            invi.Invi_time = (DateTime)sdr["invi_time"];
                        }
                        if (name == "userid")
                        {
                            invi.Userid = (int)sdr["userid"];
                            // Username and Userimage are not columns of invitation. They are
                            // copied from the user record fetched by the post's userid.
                            User user = UserService.GetUserByUserId(invi.Userid);//发帖人和头像
                            invi.Username = user.Username;
                            invi.Userimage = user.Userimage;
                        }
                        if (name == "invi_click")
                        {
                            invi.Invi_click = (int)sdr["invi_click"];
                        }
                    }
                    list.Add(invi);
                }
                sdr.Close();
                return list;
            }
        }

        //执行增删改，返回受影响的行数
        private static int ExecuteNonQuery(string sql, params SqlParameter[] parameters)
        {
            using (SqlConnection con = new SqlConnection(strcon))
            {
                con.Open();
                SqlCommand com = new SqlCommand(sql, con);
                com.Parameters.AddRange(parameters);
                return com.ExecuteNonQuery();
            }
        }

        //执行统计
        private static int ExecuteCount(string sql, params SqlParameter[] parameters)
        {
            using (SqlConnection con = new SqlConnection(strcon))
            {
                con.Open();
                SqlCommand com = new SqlCommand(sql, con);
                com.Parameters.AddRange(parameters);
                return Convert.ToInt32(com.ExecuteScalar());
            }
        }

        //发帖
        public static bool AddInvi(Invitation invi)
        {
            string sql = "insert into invitation(invi_title,invi_contents,invi_time,userid,invi_click) values(@invi_title,@invi_contents,@invi_time,@userid,@invi_click)";
            // Returns true only when exactly one row was inserted.
            return ExecuteNonQuery(sql, new SqlParameter("@invi_title", invi.Invi_title), new SqlParameter("@invi_contents", invi.Invi_contents),
                new SqlParameter("@invi_time", invi.Invi_time), new SqlParameter("@userid", invi.Userid), new SqlParameter("@invi_click", invi.Invi_click)) == 1;
        }

        //删除帖子
        public static void DelInvi(Invitation invi)
        {
            // An id that matches no post deletes nothing and raises no error.
            ExecuteNonQuery("delete from invitation where invitationid=@invitationid", new SqlParameter("@invitationid", invi.Invitationid));
        }

        //修改帖子的标题和内容
        public static void UpdateInvi(Invitation invi)
        {
            string sql = "update invitation set invi_title=@invi_title,invi_contents=@invi_contents where invitationid=@invitationid";
            ExecuteNonQuery(sql, new SqlParameter("@invi_title", invi.Invi_title), new SqlParameter("@invi_contents", invi.Invi_contents),
                new SqlParameter("@invitationid", invi.Invitationid));
        }

        //修改点击量
        public static void UpInvi_click(Invitation invi)
        {
            // Writes Invi_click exactly as given, so the caller must raise the count on the object
            // before calling.
            string sql = "update invitation set invi_click=@invi_click where invitationid=@invitationid";
            ExecuteNonQuery(sql, new SqlParameter("@invi_click", invi.Invi_click), new SqlParameter("@invitationid", invi.Invitationid));
        }

        //查询全部帖子，最新的在前
        public static IList<Invitation> GetInviAll()
        {
            return ExecuteQuery("select * from invitation order by invi_time desc");
        }

        //以帖子id查询帖子
        public static IList<Invitation> GetInviById(int id)
        {
            return ExecuteQuery("select * from invitation where invitationid=@id", new SqlParameter("@id", id));
        }

        //以帖子id查询一个帖子，没有时返回null
        public static Invitation GetInvitationById(int id)
        {
            IList<Invitation> list = GetInviById(id);
            // Returns the first post with that id, or null when there is none.
            return list.Count > 0 ? list[0] : null;
        }

        //以用户id查询帖子
        public static IList<Invitation> GetInviByUserId(int userid)
        {
            return ExecuteQuery("select * from invitation where userid=@userid order by invi_time desc", new SqlParameter("@userid", userid));
        }

        //最新的10个帖子，在首页用到
        public static IList<Invitation> GetInviPart()
        {
            // "top 10" is SQL Server syntax. With fewer than 10 posts, all of them are returned.
            return ExecuteQuery("select top 10 * from invitation order by invi_time desc");
        }

        //点击量最多的10个帖子
        public static IList<Invitation> GetInviClick()
        {
            return ExecuteQuery("select top 10 * from invitation order by invi_click desc");
        }

        //帖子数
        public static int GetInviNum()
        {
            return ExecuteCount("select count(*) from invitation");
        }

        //以帖子id查询帖子的回复数
        public static int GetReviewByInviNum(int invitationid)
        {
            return ExecuteCount("select count(*) from review where invitationid=@invitationid", new SqlParameter("@invitationid", invitationid));
        }

        //标题含有搜索字的帖子数
        public static int GetSouInviNum(string str)
        {
            // The search text is wrapped as "%text%", so "love" matches any title that contains
            // it. A % or _ typed by the user also acts as a wildcard, and an empty search matches
            // every title that is not NULL.
            return ExecuteCount("select count(*) from invitation where invi_title like @str", new SqlParameter("@str", "%" + str + "%"));
        }

        //以标题搜索帖子
        public static IList<Invitation> GetSouInvi(string str)
        {
            return ExecuteQuery("select * from invitation where invi_title like @str order by invi_time desc", new SqlParameter("@str", "%" + str + "%"));
        }

        //截取帖子
        public static string GetPartString(string invi_contents, int n)
        {
            if (invi_contents.Length > n)
            {
                // Keeps n - 3 characters and adds "...", so the result is exactly n characters
                // long: 25 characters with n = 10 give 7 characters plus "...". When the text is
                // longer than n, n must be at least 3, or Substring gets a negative length and
                // throws.
                return invi_contents.Substring(0, n - 3) + "...";
            }
            else
            {
                return invi_contents;
            }
        }
    }
}
