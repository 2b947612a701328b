/*
 * Reads and changes rows of the [user] table as User objects. The two ExecuteQuery helpers add a
 * caller-supplied WHERE clause after select * from [user] and return an open SqlDataReader whose
 * connection closes when the reader is closed. Because of that, QueryUser, QueryUserName,
 * GetUserByUserId and GetIdByUsername close the reader on every path before returning. The other
 * methods open a connection inside a using block. The update methods that return bool report
 * success only when exactly one row changed. ReviewService calls GetUserByUserId to fill reviewer
 * names and avatars.
 */
using System.Data;
using System.Data.SqlClient;
using System.Configuration;
using Models;
using System.Collections.Generic;

namespace LoveDAL
{
    //LoveDAL项目下的静态类UserService中，用SqlConnection对象访问了数据库
    public static class UserService
    {
        /// <summary>
        /// Resolved once, the first time the class is used, and shared by every method here.
        /// </summary>
        static string strcon = ConfigurationManager.ConnectionStrings["strCon"].ConnectionString;
      

        //调用数据库的数据集
        public static SqlDataReader ExecuteQuery(string sql)
        {
            // sql is appended directly after the table name, so it must be empty or start with a
            // WHERE clause. For example, " where userid=5" gives select * from [user]  where
            // userid=5.
            string sqls = "select * from [user] " + sql; //定义sql语句
            SqlConnection con = new SqlConnection(strcon); //建立数据库连接
            con.Open();  //打开数据库
            SqlCommand com = new SqlCommand(sqls, con); //定义执行sql语句的对象
            SqlDataReader sdr;
            // CommandBehavior.CloseConnection ties the connection's lifetime to the reader, which
            // is why con is not in a using block. The catch closes the connection only when no
            // reader was produced, and then rethrows.
            try { sdr = com.ExecuteReader(CommandBehavior.CloseConnection); } //执行sql语句，并得到一个datareader数据集
            catch { con.Close(); throw; } //执行失败时关闭连接
            return sdr;//返回数据集
        }

        //带参数调用数据库的数据集
        private static SqlDataReader ExecuteQuery(string sql, params SqlParameter[] parameters)
        {
            string sqls = "select * from [user] " + sql;
            SqlConnection con = new SqlConnection(strcon);
            con.Open();
            SqlCommand com = new SqlCommand(sqls, con);
            // Each parameter name must match a placeholder in sql. A SqlParameter can belong to
            // only one command at a time, so callers create new ones on every call.
            com.Parameters.AddRange(parameters);
            SqlDataReader sdr;
            try { sdr = com.ExecuteReader(CommandBehavior.CloseConnection); }
            catch { con.Close(); throw; }
            return sdr;
        }


        //用户登陆判断，
        public static User QueryUser(User user)
        {
            // Login check: a row comes back only when both username and pwd match stored values,
            // as compared by the database.
            string sql = "where username=@username and pwd =@pwd";

            // A null name or password is replaced with an empty string so that the parameter still
            // carries a value. The query then matches only rows that store empty strings.
            SqlDataReader sdr = ExecuteQuery(sql, new SqlParameter("@username", user.Username ?? string.Empty), new SqlParameter("@pwd", user.Pwd ?? string.Empty));
            if (sdr.Read())
            {
                User user1 = new User();
                // Only userid, username, pwd and lim are copied, so Userimage stays unset on the
                // returned user.
                user1.Userid = (int)sdr["userid"];
                user1.Username = (string)sdr["username"];
                user1.Pwd = (string)sdr["pwd"];
                user1.Lim = (int)sdr["lim"];
                sdr.Close();
                return user1;
            }
            else
            {
                sdr.Close();
                // null signals that no row matched, so callers must check for it before using the
                // result.
                return null;
            }
        }


        //以用户名方式查询是否已存在
        public static bool QueryUserName(User user)
        {
            string sql = " where username =@username";
            // Returns true as soon as any row with this exact username exists, and false
            // otherwise.
            SqlDataReader sdr = ExecuteQuery(sql, new SqlParameter("@username", user.Username ?? string.Empty));

            if (sdr.Read())
            { sdr.Close(); return true;}
            else
            {
                sdr.Close(); return false;
            }
        }


        //以用户id查询数据库，得到用户
        public static User GetUserByUserId(int userid)
        {
            // The int userid is written into the clause as digits, so 12 gives " where userid=12".
            // The one-argument ExecuteQuery is used.
            string sql = " where userid=" + userid;
            SqlDataReader sdr = ExecuteQuery(sql);
            if (sdr.Read())
            {
                User user = new User();
                user.Userid = (int)sdr["userid"];
                user.Username = (string)sdr["username"];
                // A NULL userimage column makes this cast throw InvalidCastException.
                user.Userimage = (string)sdr["userimage"];
                sdr.Close();
                return user;
            }
            else
            {
                sdr.Close();
                // No matching row returns null. ReviewService reads properties from this result
                // without checking for null.
                return null;
            }
        }

        //查询全部用户
        public static IList<User> GetUserAll()
        {
            //定义sql语句
            string sql = "select * from [user] ";
            using (SqlConnection con = new SqlConnection(strcon))
            {
                con.Open();
                SqlCommand com = new SqlCommand(sql, con);
                SqlDataReader sdr = com.ExecuteReader();
                List<User> list = new List<User>();
                while (sdr.Read())
                {
                    User user = new User();
                    // Only the four named columns are mapped. userimage is not read, so users in
                    // this list carry no image path.
                    for (int i = 0; i < sdr.FieldCount; i++)
                    {
                        string name = sdr.GetName(i);
                        if (name == "userid")
                        {
                            user.Userid = (int)sdr["userid"];
                        }
                        if (name == "username")
                        {
                            user.Username = (string)sdr["username"];
                        }
                        if (name == "pwd")
                        {
                            user.Pwd = (string)sdr["pwd"];
                        }
                        if (name == "lim")
                        {
                            user.Lim = (int)sdr["lim"];
                        }
                        
                    }
                    list.Add(user);
                }
                sdr.Close();
                return list;


            }
        }


        //以新名称，给数据库添加用户
        public static void AddUser(User inUser)
        {
            // userid is not supplied, so the database assigns it. A null property value is not
            // turned into DBNull and makes execution fail.
            string sql = "insert [user](username,pwd,lim,userimage) values(@username,@pwd,@lim,@userimage)";
            using (SqlConnection con = new SqlConnection(strcon))
            {
                con.Open();
                SqlCommand com = new SqlCommand(sql, con);
                com.Parameters.AddWithValue("@username", inUser.Username);
                com.Parameters.AddWithValue("@pwd", inUser.Pwd);
                com.Parameters.AddWithValue("@lim", inUser.Lim);
                com.Parameters.AddWithValue("@userimage",inUser.Userimage);
                com.ExecuteNonQuery();
            }
        }

        //以用户名查询用户
        public static User GetIdByUsername(string username)
        {
            string sql = " where username=@username";
            // Works like GetUserByUserId but looks up by name through a parameter. A null username
            // is sent as an empty string.
            SqlDataReader sdr = ExecuteQuery(sql, new SqlParameter("@username", username ?? string.Empty));
            if (sdr.Read())
            {
                User user = new User();
                user.Userid = (int)sdr["userid"];
                user.Username = (string)sdr["username"];
                user.Userimage = (string)sdr["userimage"];
                sdr.Close();
                return user;
            }
            else
            {
                sdr.Close();
                return null;
            }
            
        }


        //删除用户
        public static void Del(User user)
        {
            // Deletes by Userid only, and the affected row count is not checked.
            string sql = "delete from [user] where userid=@id";
            using (SqlConnection con = new SqlConnection(strcon))
            {
                con.Open();
                SqlCommand com = new SqlCommand(sql, con);
                com.Parameters.AddWithValue("@id", user.Userid);
                com.ExecuteNonQuery();
            }
        }

        //修改用户
        public static void UpUser(User user)
        {
            // userimage is not in the SET list, so this update keeps the stored image. UpUserImage
            // changes the image separately.
            string sql = "update [user] set username=@username,pwd=@pwd,lim=@lim where userid=@userid";
            using (SqlConnection con = new SqlConnection(strcon))
            {
                con.Open();
                SqlCommand com = new SqlCommand(sql, con);
                com.Parameters.AddWithValue("@username", user.Username);
                com.Parameters.AddWithValue("@pwd", user.Pwd);
                com.Parameters.AddWithValue("@lim", user.Lim);
                com.Parameters.AddWithValue("@userid", user.Userid );
                com.ExecuteNonQuery();
            }
        }

        //修改用户的密码
        public static bool UpPwd(User user)
        {
            string sql = "update [user] set pwd=@pwd where userid=@userid";
            bool bcheck = false;
            using (SqlConnection con = new SqlConnection(strcon))
            {
                con.Open();
                SqlCommand com = new SqlCommand(sql, con);
                com.Parameters.AddWithValue("@pwd", user.Pwd);
                com.Parameters.AddWithValue("@userid", user.Userid);
                //执行sql语句后返回影响行数
                int res = com.ExecuteNonQuery();
                // Success means exactly one row changed. No user with this id gives 0 and false,
                // and any other count also yields false.
                if (res == 1)
                {
                    bcheck = true;
                }
                return bcheck; //返回是否修改成功

            }
        }


        //修改用户头像路径
        public static bool UpUserImage(User user)
        {
            bool bcheck = false;
            string sql = "update [user] set userimage=@userimage where userid=@userid";
            using (SqlConnection con = new SqlConnection(strcon))
            {
                con.Open();
                SqlCommand com = new SqlCommand(sql, con);
                com.Parameters.AddWithValue("@userimage", user.Userimage);
                com.Parameters.AddWithValue("@userid", user.Userid);
               
                int res = com.ExecuteNonQuery(); //执行修改sql语句
                // Same rule as UpPwd: true only when exactly one row with this userid was updated.
                if (res == 1)
                {
                    bcheck = true ;
                }
                return bcheck;//返回修改是否成功
            }

        }


    }
}
