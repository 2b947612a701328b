using System.Collections.Generic;
using Models;
using LoveDAL;

namespace LoveBLL
{
    public static class UserManager
    {
        #region//用户登录
        /// <summary>
        /// On failure userExist is set to null and false is returned; on success it receives the
        /// found record, so callers should read it only when the result is true.
        /// </summary>
        public static bool UserLogin(User user, out User userExist)
        {
            User uExist = UserService.QueryUser(user);
            if (uExist == null)
            {
                userExist = null;
                return false;
            }
            else
            {
                userExist = uExist;
                return true;
            }
        }
        #endregion
        #region//检查用户是否登录
        /// <summary>
        /// Runs the same query as UserLogin but discards the found record, returning only whether
        /// one exists.
        /// </summary>
        public static bool CheckLogin(User user)
        {
            User uExist = UserService.QueryUser(user);
            if (uExist == null)
            {
                return false;
            }
            return true;
        }
        #endregion
        #region//用户注册
        public static bool UserRegister(User inUser)
        {
            // A true result here rejects registration with false, and AddUser is never called.
            if (UserService.QueryUserName(inUser))
            {
                return false;
            }
            else
            {
                UserService.AddUser(inUser);
                return true;
            }
        }
        #endregion
        #region//通过id获得用户
        public static User GetUserById(int userid) 
        {
            return UserService.GetUserByUserId(userid);
        }
        #endregion
        #region//获得用户全部
        public static IList<User> GetUserAll() 
        {
            return UserService.GetUserAll();
        }
        #endregion
        #region//通过用户名搜索用户
         public static User GetIdByUsername(string username) 
        {
            return UserService.GetIdByUsername(username);
        }
        #endregion
        #region//删除用户
        public static void DelUser(User user) 
        {
            UserService.Del(user);
        }
        #endregion
        #region//修改用户
        public static void UpUser(User user) 
        {
            UserService.UpUser(user);
        }
        #endregion
        #region//修改密码
        public static bool UpPwd(User user) 
        {
            return UserService.UpPwd(user);
        }
        #endregion
        #region//修改头像
         public static bool UpUserImage(User user) 
        {
            return UserService.UpUserImage(user);
        }
        #endregion
    }
}
