/*
 * Manages poll questions in the ques table and their answer rows in the answer table. Each
 * question has three integer columns, answer_1 to answer_3. InsertQuestion writes one of those
 * three columns, chosen from an id by a modulo rule, and reports whether exactly one row changed.
 * The read methods open their own SqlConnection from strcon and map rows into Qest or Answer
 * objects, either by fixed column names or by walking the returned columns.
 */
using System.Collections.Generic;
using System.Linq;
using System.Data.SqlClient;
using System.Configuration;
using Models;

namespace LoveDAL
{
    //LoveDAL项目下的静态类VoteService中，用SqlConnection对象访问了数据库
    public static class VoteService
    {
        /// <summary>
        /// Resolved once, the first time the class is used, and used by every method to connect.
        /// </summary>
        static string strcon = ConfigurationManager.ConnectionStrings["strCon"].ConnectionString;
        //调字的方法,修改数据库的问题和答案
        public static bool InsertQuestion(Qest qest_tb, int id, int quesid)
        {

            bool bcheck = false;
            // id picks the answer column in a repeating 1, 2, 3 cycle. For example, id 4 gives 4 %
            // 3 = 1, id 5 gives 2, and id 6 gives 0, which is mapped to 3. Only non-negative ids
            // are guaranteed to land in the range 1 to 3.
            int answerNo = id % 3;
            if (answerNo == 0)
            {
                answerNo = 3;
            }
            // Only the column name and the parameter name change with answerNo; for example, 2
            // gives set answer_2=@answer_2. quesid is written into the text as digits.
            string sql = "update ques set answer_" + answerNo + "=@answer_" + answerNo + "  where quesid= " + quesid;
            using (SqlConnection con = new SqlConnection(strcon))
            {
                con.Open();
                SqlCommand com = new SqlCommand(sql, con);
                // The branch adds the parameter whose name matches the one just built into sql.
                // Its value comes from the property of qest_tb with the same number.
                if (answerNo == 1)
                {
                    com.Parameters.AddWithValue("@answer_1", qest_tb.Answer_1);
                }
                else if (answerNo == 2)
                {
                    com.Parameters.AddWithValue("@answer_2", qest_tb.Answer_2);
                }
                else
                {
                    com.Parameters.AddWithValue("@answer_3", qest_tb.Answer_3);
                }
                int res = com.ExecuteNonQuery();
                // true only when exactly one ques row matched quesid. A quesid with no matching
                // row leaves it false.
                if (res == 1)
                {
                    bcheck = true;
                }
            }
            return bcheck;
        }


        //查询全部的问题和答案
        public static IList<Qest> GetQestAndAnswerAll()
        {
            using (SqlConnection con = new SqlConnection(strcon))
            {
                con.Open();
                //生成执行sql语句的对象
                SqlCommand com = new SqlCommand();
                com.Connection = con;
                //定义sql语句
                string sql = "select * from ques";
                com.CommandText = sql;
                //执行sql语句，得到rdr数据集
                SqlDataReader sdr = com.ExecuteReader();
                List<Qest> list = new List<Qest>();
                while (sdr.Read())
                {

                    Qest qest = new Qest();
                    // Fixed column names are read directly, so the ques table must have all five
                    // columns. A NULL in any of them makes its cast throw.
                    qest.Quesid = (int)sdr["quesid"];
                    qest.Question = (string)sdr["question"];
                    qest.Answer_1 = (int)sdr["answer_1"];
                    qest.Answer_2 = (int)sdr["answer_2"];
                    qest.Answer_3 = (int)sdr["answer_3"];

                    list.Add(qest);
                }
                sdr.Close();
                return list;
            }
        }


        //以问题Id查询问题
        public static Qest GetQestById(int quesid)
        {
            string sql = "select * from ques where quesid=@quesid";
            using (SqlConnection con = new SqlConnection(strcon))
            {
                con.Open();
                //生成执行sql语句的对象
                SqlCommand com = new SqlCommand();
                com.Connection = con;
                com.CommandText = sql;
                com.Parameters.AddWithValue("@quesid", quesid);

                //执行sql语句，得到rdr数据集
                SqlDataReader sdr = com.ExecuteReader();
                // A Qest is always returned. When no row matches, it keeps its default property
                // values rather than being null.
                Qest qest = new Qest();
                if (sdr.Read())
                {

                    qest.Quesid = (int)sdr["quesid"];
                    qest.Question = (string)sdr["question"];
                    qest.Answer_1 = (int)sdr["answer_1"];
                    qest.Answer_2 = (int)sdr["answer_2"];
                    qest.Answer_3 = (int)sdr["answer_3"];

                    sdr.Close();
                }

                return qest;
            }
        }


        //查询全部问题
        public static IList<Qest> GetQestAll()
        {
            string sql = "select * from ques ";
            using (SqlConnection con = new SqlConnection(strcon))
            {
                con.Open();
                SqlCommand com = new SqlCommand();
                com.Connection = con;
                com.CommandText = sql;
                SqlDataReader sdr = com.ExecuteReader();
                List<Qest> list = new List<Qest>();
                while (sdr.Read())
                {
                    Qest qest = new Qest();
                    // Only quesid and question are mapped, so the answer counts stay at their
                    // defaults in this list.
                    for (int i = 0; i < sdr.FieldCount; i++)
                    {
                        string name = sdr.GetName(i);
                        if (name == "quesid")
                        {
                            qest.Quesid = (int)sdr["quesid"];
                        }
                        if (name == "question")
                        {
                            qest.Question = (string)sdr["question"];
                        }

                    }
                    list.Add(qest);
                }
                sdr.Close();
                return list;


            }
        }

        //以问题查询所有的答案
        public static IList<Answer> GetAnswerByQestId(int quesid)
        {
            string sql = "select * from answer where quesid=@quesid";
            using (SqlConnection con = new SqlConnection(strcon))
            {
                con.Open();
                //生成执行sql语句的对象
                SqlCommand com = new SqlCommand();
                com.Connection = con;
                com.CommandText = sql;
                com.Parameters.AddWithValue("@quesid", quesid);

                //执行sql语句，得到rdr数据集
                SqlDataReader sdr = com.ExecuteReader();

                // A quesid with no matching rows yields an empty list.
                List<Answer> list = new List<Answer>();
                while (sdr.Read())
                {

                    Answer answer = new Answer();
                    // Each Answer gets only answerid and answername. quesid is used to filter the
                    // rows but is not copied onto the objects.
                    for (int i = 0; i < sdr.FieldCount; i++)
                    {
                        string name = sdr.GetName(i);
                        if (name == "answerid")
                        {
                            answer.Answerid = (int)sdr["answerid"];
                        }
                        if (name == "answername")
                        {
                            answer.Answername = (string)sdr["answername"];
                        }
                    }
                    list.Add(answer);
                }
                sdr.Close();
                return list;
            }

        }
         
    }
}
