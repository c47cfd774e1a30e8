/*
 * Looks up users through a DbORM the caller supplies and keeps; it never disposes that instance,
 * so the caller's using block controls the connection.
 */
using PRIVOVIO.Data.Model;

namespace PRIVOVIO.Data
{
    /// <summary>
    /// 用户信息
    /// </summary>
    public class UserInfoData
    {
        private readonly DbORM _orm;

        public UserInfoData(DbORM orm)
        {
            _orm = orm;
        }

        /// <summary>
        /// 验证用户名与加密后的密码，失败时返回ID为0的用户
        /// </summary>
        public UserInfo CheckUserInfo(string username, string password)
        {
            // GetModel returns a new UserInfo when no row matches, so a failed check shows as ID 0
            // rather than null.
            return _orm.GetModel<UserInfo>("[Username] = @0 AND [Password] = @1", username, password);
        }
    }
}
