/*
 * Reads and updates poll data in the ques and answer tables with ADO.NET, opening a fresh
 * SqlConnection for each call. InsertQuestion sets one answer column of a question row. The Get
 * methods map rows to Qest or Answer objects: GetQestAndAnswerAll fills every field, GetQestAll
 * fills only the id and text, and GetAnswerByQestId returns the answers linked to one question.
 */
using System.Collections.Generic;
using System.Linq;
using System.Data.SqlClient;
using System.Configuration;
using Models;

namespace LoveDAL
{
    public static  class VoteService
    {
        /// <summary>
        /// This is read once, when the class is first used. If the strCon entry is absent from
        /// configuration, the type initializer fails and every method throws.
        /// </summary>
        static string strcon = ConfigurationManager.ConnectionStrings["strCon"].ConnectionString;

        /// <summary>
        /// Sets one of the three answer columns of row quesid, picked by id, and returns true only
        /// when exactly one row changed.
        /// </summary>
        public static  bool InsertQuestion(Qest qest_tb, int id, int quesid)
        {
            bool result = false;
            // This maps id onto 1..3 so that it names a column: id 4 gives 4 % 3 = 1, which is
            // answer_1, and id 6 gives 0, which becomes 3, which is answer_3.
            int mod = id % 3;
            if (mod == 0)
            {
                mod = 3;
            }
            // A column name cannot be a parameter, so it is built from mod. Only the value goes in
            // as @answer_n, which must match the name added below.
            string sql = "update ques set answer_" + mod + "=@answer_" + mod + "  where quesid= "+quesid;
            
            using (SqlConnection cn = new SqlConnection(strcon))
            {
                cn.Open();
                SqlCommand cmd = new SqlCommand(sql, cn);
                
                // Here mod can only be 1, 2 or 3, so the else branch handles 3. Each branch pairs
                // the parameter name with the matching Qest property.
                if (mod==1)
                {
                    cmd.Parameters.AddWithValue("@answer_1", qest_tb.Answer_1);
                }
                else if(mod==2)
                {
                    cmd.Parameters.AddWithValue("@answer_2", qest_tb.Answer_2);
                }
                else
                {
                    cmd.Parameters.AddWithValue("@answer_3", qest_tb.Answer_3);
                }


                // An unknown quesid changes zero rows and leaves result false.
                int count = cmd.ExecuteNonQuery();
                if (count==1)
                {
                    result = true;
                }
               
            }

            return result;
        }

         /// <summary>
         /// Loads every row of ques with its three answer counts. A NULL in any of these columns
         /// makes its cast throw.
         /// </summary>
         public static  IList<Qest> GetQestAndAnswerAll()
        {
            using (SqlConnection cn=new SqlConnection (strcon))
            {
                cn.Open();
                SqlCommand cmd = new SqlCommand();
                cmd.Connection = cn;
                string sql = "select * from ques";
                cmd.CommandText = sql;
                SqlDataReader dr = cmd.ExecuteReader();
                List<Qest> qestList=new List<Qest>();
               
                while (dr.Read())
                {
                    Qest qest=new Qest();
                    qest.Quesid = (int)dr["quesid"];
                    qest.Question = (string)dr["question"];
                    qest.Answer_1 = (int)dr["answer_1"];
                    qest.Answer_2 = (int)dr["answer_2"];
                    qest.Answer_3 = (int)dr["answer_3"];
                    qestList.Add(qest);
                }
                dr.Close();
                return qestList;
            }
        }



         /// <summary>
         /// Always returns a Qest and never null. When no row matches, the fields stay as the Qest
         /// constructor left them.
         /// </summary>
         public static Qest GetQestById(int quesid)
         {
             string sql = "select * from ques where quesid=@quesid";
             using (SqlConnection cn = new SqlConnection(strcon))
             {
                 cn.Open();
                 SqlCommand cmd = new SqlCommand();
                 cmd.Connection = cn;
                 cmd.CommandText = sql;
                 cmd.Parameters.AddWithValue("@quesid", quesid);
                 SqlDataReader dr = cmd.ExecuteReader();
                 Qest qest=new Qest();
                 if (dr.Read())
                 {
                     qest.Quesid = (int)dr["quesid"];
                     qest.Question = (string)dr["question"];
                     qest.Answer_1 = (int)dr["answer_1"];
                     qest.Answer_2 = (int)dr["answer_2"];
                     qest.Answer_3 = (int)dr["answer_3"];
                     dr.Close();
                 }
                 
                 return qest;
             }
         }

         /// <summary>
         /// Loads only the id and question text of each row, and leaves the answer fields unset.
         /// </summary>
         public static IList<Qest> GetQestAll()
         {
             string sql = "select * from ques ";
             using (SqlConnection cn = new SqlConnection(strcon))
             {
                 cn.Open();
                 SqlCommand cmd = new SqlCommand();
                 cmd.Connection = cn;
                 cmd.CommandText = sql;
                 SqlDataReader dr = cmd.ExecuteReader();
                 List<Qest> qestList = new List<Qest>();
                 while ( dr.Read())
                 {
                     Qest qest = new Qest();
                     // Because the loop matches on column names, a row lacking quesid or question
                     // is still added with that field unset instead of throwing.
                     for (int i = 0; i < dr.FieldCount;i++ )
                     {
                         string name = dr.GetName(i);
                         if (name=="quesid")
                         {
                             qest.Quesid = (int)dr["quesid"];
                         }
                         if (name=="question")
                         {
                             qest.Question = (string)dr["question"];
                         }
                       
                     }
                     qestList.Add(qest);
                 }
                 dr.Close();
                 return qestList;
             }
         }

         /// <summary>
         /// Lists the answer options stored for one question, mapping answerid and answername and
         /// ignoring other columns. When no rows match, it returns an empty list.
         /// </summary>
         public static IList<Answer> GetAnswerByQestId(int quesid)
         {
             string sql = "select * from answer where quesid=@quesid";
             using (SqlConnection cn = new SqlConnection(strcon))
             {
                 cn.Open();
                 SqlCommand cmd = new SqlCommand();
                 cmd.Connection = cn;
                 cmd.CommandText = sql;
                 cmd.Parameters.AddWithValue("@quesid", quesid);
                 SqlDataReader dr = cmd.ExecuteReader();
                 List<Answer> answerList = new List<Answer>();
                 while (dr.Read())
                 {
                     Answer answer=new Answer();
                     for (int i = 0; i < dr.FieldCount;i++ )
                     {
                         string name = dr.GetName(i);
                         if (name=="answerid")
                         {
                             answer.Answerid = (int)dr["answerid"];
                         }
                         if (name == "answername")
                         {
                             answer.Answername = (string)dr["answername"];
                         }
                       
                     }
                     answerList.Add(answer);
                 }
                 dr.Close();
                 return answerList;
             }       
         }
    }
}
