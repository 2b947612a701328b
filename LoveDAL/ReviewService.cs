/*
 * Stores and lists comments on posts in the review table, opening a fresh SqlConnection from
 * strcon in every method. The read methods build Reviews objects column by column. For some
 * columns they call InvitationService and UserService to fill display fields such as post title,
 * click count, user name and avatar, so each of those lookups runs its own query while this reader
 * is still open. Adding a review stamps submit_date with the server clock. Every listing except
 * the per-post one sorts by that date, newest first.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data.SqlClient;
using System.Configuration;
using Models;

namespace LoveDAL
{
    //LoveDAL项目下的静态类ReviewService中，用SqlConnection对象访问了数据库
    public static class ReviewService
    {
        /// <summary>
        /// Resolved once, the first time the class is used, and shared by every method here.
        /// </summary>
        static string strcon = ConfigurationManager.ConnectionStrings["strCon"].ConnectionString;



        //当用户发帖后的评论，增加该评论
        //参数： review是评论对象；invitationid是帖子Id。
        public static int AddReview(Reviews review, int invitationid)
        {
            // revi_id is not supplied, so the database assigns it. submit_date always takes the
            // current time rather than any value on review.
            string sql = "insert review(invitationid,userid,revi_contents,submit_date) values(@invitationid,@userid,@revi_contents,@submit_date)";
            using (SqlConnection con = new SqlConnection(strcon))
            {
                con.Open();

                SqlCommand com = new SqlCommand(sql, con);

                // The post id comes from the separate invitationid argument; any Invitationid
                // already set on review is not used.
                com.Parameters.AddWithValue("@invitationid", invitationid);
                com.Parameters.AddWithValue("@userid", review.Userid);
                com.Parameters.AddWithValue("@revi_contents", review.Revi_contents);
                com.Parameters.AddWithValue("@submit_date", DateTime.Now);
                // Returns the number of inserted rows, which is 1 when the insert succeeds. A
                // database error surfaces as a SqlException rather than a return of 0.
                return com.ExecuteNonQuery();
            }



        }


        //主要功能是以帖子的id，查询该帖子的所有评论。
        //参数： Invitationid是帖子的Id。
        public static IList<Reviews> GetReviewByInviId(int Invitationid)
        {
            string sql = "select * from review where invitationid=@Invitationid";
            using (SqlConnection con = new SqlConnection(strcon))
            {
                con.Open();

                //生成执行sql语句的对象
                SqlCommand com = new SqlCommand(sql, con);
                com.Parameters.AddWithValue("@Invitationid", Invitationid);
                //执行sql语句，得到rdr数据集
                SqlDataReader sdr = com.ExecuteReader();
                List<Reviews> list = new List<Reviews>();
                while (sdr.Read())
                {
                    Reviews review = new Reviews();
                    // Columns are matched by name, so any column order works and unknown columns
                    // are skipped.
                    for (int i = 0; i < sdr.FieldCount; i++)
                    {
                        string name = sdr.GetName(i);
                        if (name == "revi_id")
                        {
                            review.Revi_id = (int)sdr["revi_id"];
                        }
                        if (name == "invitationid")
                        {
                            review.Invitationid = (int)sdr["invitationid"];
                            // GetInvitationById is called twice per row, once for the title and
                            // once for the click count. Together with the two user lookups below,
                            // each review costs four extra queries.
                            review.Invi_title = InvitationService.GetInvitationById((int)sdr["invitationid"]).Invi_title; //查询评论的标题
                            review.Invi_click = InvitationService.GetInvitationById((int)sdr["invitationid"]).Invi_click;//查询评论的点击次数
                        }
                        if (name == "userid")
                        {
                            review.Userid = (int)sdr["userid"];
                            // GetUserByUserId returns null when no user row matches, and reading
                            // Username from that result then throws NullReferenceException.
                            review.Username = UserService.GetUserByUserId((int)sdr["userid"]).Username;//查询评论的用户
                            review.Userimage = UserService.GetUserByUserId((int)sdr["userid"]).Userimage; //查询评论的用户的头像

                        }
                        if (name == "revi_contents")
                        {
                            review.Revi_contents = (string)sdr["revi_contents"];
                        }
                        if (name == "submit_date")
                        {
                            review.Submit_date = (DateTime)sdr["submit_date"];//评论的时间
                        }
                    }
                    list.Add(review);
                }
                sdr.Close();
                return list;
            }
        }



        //主要功能以帖子的Id，查询帖子的回复数。
        public static int GetReviewNumber(int invitationid)
        {
            // count(*) always returns exactly one row, so a post with no reviews gives 0.
            string sql = "select count(*) from review where invitationid=@invitationid";
            using (SqlConnection con = new SqlConnection(strcon))
            {
                con.Open();
                SqlCommand com = new SqlCommand(sql, con);
                com.Parameters.AddWithValue("@invitationid", invitationid);

                int number = Convert.ToInt32(com.ExecuteScalar());
                return number;
            }

        }




        //功能主要是查询最新的前四个帖子的评论，在首页的右边用到
        public static IList<Reviews> GetReviewNew()
        {
            // top 4 combined with order by submit_date desc keeps the four most recent reviews. A
            // table with fewer rows gives a shorter list.
            string sql = "select top 4 * from review order by submit_date desc";
            using (SqlConnection con = new SqlConnection(strcon))
            {
                con.Open();

                //生成执行sql语句的对象
                SqlCommand com = new SqlCommand(sql, con);

                SqlDataReader sdr = com.ExecuteReader();
                List<Reviews> list = new List<Reviews>();
                while (sdr.Read())
                {
                    Reviews review = new Reviews();
                    // Unlike GetReviewByInviId, only the user name is looked up here.
                    // Invitationid, post title, click count and user image stay at their defaults.
                    for (int i = 0; i < sdr.FieldCount; i++)
                    {
                        string name = sdr.GetName(i);
                        if (name == "revi_id")
                        {
                            review.Revi_id = (int)sdr["revi_id"];
                        }

                        if (name == "userid")
                        {
                            review.Userid = (int)sdr["userid"];
                            review.Username = UserService.GetUserByUserId((int)sdr["userid"]).Username;
                        }
                        if (name == "revi_contents")
                        {
                            review.Revi_contents = (string)sdr["revi_contents"];
                        }
                        if (name == "submit_date")
                        {
                            review.Submit_date = (DateTime)sdr["submit_date"];
                        }
                    }
                    list.Add(review);
                }
                sdr.Close();
                return list;
            }
        }




        //查询全部的评论
        public static IList<Reviews> GetReviewAll()
        {
            // Uses the same mapping as GetReviewNew but covers every review, so the post fields
            // and user image are again not filled in.
            string sql = "select * from review order by submit_date desc";
            using (SqlConnection con = new SqlConnection(strcon))
            {
                con.Open();

                //生成执行sql语句的对象
                SqlCommand com = new SqlCommand(sql, con);
                //执行sql语句，得到rdr数据集
                SqlDataReader sdr = com.ExecuteReader();
                List<Reviews> list = new List<Reviews>();
                while (sdr.Read())
                {
                    Reviews review = new Reviews();
                    for (int i = 0; i < sdr.FieldCount; i++)
                    {
                        string name = sdr.GetName(i);
                        if (name == "revi_id")
                        {
                            review.Revi_id = (int)sdr["revi_id"];
                        }

                        if (name == "userid")
                        {
                            review.Userid = (int)sdr["userid"];
                            review.Username = UserService.GetUserByUserId((int)sdr["userid"]).Username;
                        }
                        if (name == "revi_contents")
                        {
                            review.Revi_contents = (string)sdr["revi_contents"];
                        }
                        if (name == "submit_date")
                        {
                            review.Submit_date = (DateTime)sdr["submit_date"];
                        }
                    }
                    list.Add(review);
                }
                sdr.Close();
                return list;
            }
        }



        //功能为删除评论
        public static void DelRevi(Reviews revi)
        {
            string sql;
            using (SqlConnection con = new SqlConnection(strcon))
            {
                con.Open();
                // The parameter is named @invi_id but is bound to revi.Revi_id, so deletion is
                // keyed on the review's own id.
                sql = "delete from review where revi_id=@invi_id";
                SqlCommand com = new SqlCommand(sql, con);
                com.Parameters.AddWithValue("@invi_id", revi.Revi_id);
                // The affected row count is ignored, so deleting an id that matches no row does
                // nothing and reports nothing.
                com.ExecuteNonQuery();
            }


        }
    }
   
}
