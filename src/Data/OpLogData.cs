/*
 * Writes one operation-log row by opening its own DbORM, inserting an OpLog with the given text,
 * user ID and current time, and disposing the connection when the using block ends.
 */
using System;
using PRIVOVIO.Data.Model;

namespace PRIVOVIO.Data
{
    /// <summary>
    /// 操作日志
    /// </summary>
    public static class OpLogData
    {
        public static void Insert(string content, int userId)
        {
            using (DbORM orm = new DbORM())
            {
                OpLog log = new OpLog();
                log.Content = content;
                log.UserInfoID = userId;
                log.AddTime = DateTime.Now;
                orm.Insert(log);
            }
        }
    }
}
