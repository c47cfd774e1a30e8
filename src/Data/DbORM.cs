/*
 * Maps plain classes onto MySQL tables by reflection: the class name is the table, each public
 * instance property a column, and the property named ID in any letter case the auto-increment key.
 * One DbORM owns one open connection for its lifetime, so callers wrap it in a using block. Every
 * method builds SQL with bracket-quoted names, passes values as positional parameters through
 * Command, and for reads copies each row into a new instance property by property.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Data.Common;
using System.Linq;
using System.Reflection;
using MySqlConnector;

namespace PRIVOVIO.Data
{
    /// <summary>
    /// 模型列表，Number为符合条件的全部记录数
    /// </summary>
    public class DbModelList<T> : List<T>
    {
        /// <summary>
        /// Filled by SelectModel from a separate COUNT(*) with the same filter, so it is the total
        /// over all pages while the list holds one page.
        /// </summary>
        public int Number { get; set; }
    }

    /// <summary>
    /// 简单的对象关系映射：类名为表名，属性名为列名，ID（或id）为自增主键
    /// </summary>
    public class DbORM : IDisposable
    {
        private readonly MySqlConnection _conn;

        public DbORM()
        {
            _conn = new MySqlConnection(ConfigurationManager.ConnectionStrings["privovio"].ConnectionString);
            _conn.Open();
            // Runs once on the new connection before any other statement, so every bracket-quoted
            // query this instance builds runs under that session mode.
            Execute("SET sql_mode='MSSQL'");
        }

        public void Dispose()
        {
            _conn.Dispose();
        }

        private static PropertyInfo[] Props<T>()
        {
            return typeof(T).GetProperties(BindingFlags.Public | BindingFlags.Instance);
        }

        private static PropertyInfo Key<T>()
        {
            // First throws when the type has no such property, so every mapped class needs one.
            return Props<T>().First(p => p.Name.Equals("ID", StringComparison.OrdinalIgnoreCase));
        }

        private static string Where(string where)
        {
            return string.IsNullOrEmpty(where) ? string.Empty : " WHERE " + where;
        }

        private MySqlCommand Command(string sql, object[] args)
        {
            MySqlCommand cmd = new MySqlCommand(sql, _conn);
            for (int i = 0; args != null && i < args.Length; i++)
            {
                // Parameters are named by position, args[0] as @0 and args[1] as @1, so a where
                // clause must use the same numbering.
                cmd.Parameters.AddWithValue("@" + i, args[i]);
            }
            return cmd;
        }

        private int Execute(string sql, params object[] args)
        {
            using (MySqlCommand cmd = Command(sql, args))
            {
                return cmd.ExecuteNonQuery();
            }
        }

        public T GetModel<T>(int id)
        {
            return GetModel<T>("[" + Key<T>().Name + "] = @0", id);
        }

        public T GetModel<T>()
        {
            return GetModel<T>(string.Empty);
        }

        public T GetModel<T>(string where, params object[] args)
        {
            DbModelList<T> list = SelectModel<T>(1, 1, where, null, null, args);
            // No match yields a fresh instance whose key is 0 and whose other properties keep
            // their initial values, so a key of 0 means nothing was found.
            return list.Count > 0 ? list[0] : Activator.CreateInstance<T>();
        }

        /// <summary>
        /// 分页查询，where中的@0、@1...取args的值
        /// </summary>
        public DbModelList<T> SelectModel<T>(int page, int pageSize, string where = null, string orderField = null, string orderDir = null, params object[] args)
        {
            string table = "[" + typeof(T).Name + "]";
            DbModelList<T> list = new DbModelList<T>();
            using (MySqlCommand cmd = Command("SELECT COUNT(*) FROM " + table + Where(where), args))
            {
                list.Number = Convert.ToInt32(cmd.ExecuteScalar());
            }
            if (page < 1)
            {
                page = 1;
            }
            // With no orderField the key column orders the rows; only the exact text DESC sorts
            // descending, anything else, desc included, sorts ascending.
            string order = " ORDER BY [" + (string.IsNullOrEmpty(orderField) ? Key<T>().Name : orderField) + "] " + (orderDir == "DESC" ? "DESC" : "ASC");
            // Offset is computed in long: page 3 with pageSize 20 gives LIMIT 40, 20.
            string limit = " LIMIT " + ((long)(page - 1) * pageSize) + ", " + pageSize;
            PropertyInfo[] props = Props<T>();
            using (MySqlCommand cmd = Command("SELECT * FROM " + table + Where(where) + order + limit, args))
            using (DbDataReader reader = cmd.ExecuteReader())
            {
                while (reader.Read())
                {
                    T model = Activator.CreateInstance<T>();
                    foreach (PropertyInfo p in props)
                    {
                        // Each property needs a column of the same name in the result or
                        // GetOrdinal throws; NULL columns are skipped, so the property keeps its
                        // initializer value.
                        int i = reader.GetOrdinal(p.Name);
                        if (!reader.IsDBNull(i))
                        {
                            // Converts the column value to the property type, for example a
                            // numeric 1 to true for a bool property.
                            p.SetValue(model, Convert.ChangeType(reader.GetValue(i), p.PropertyType));
                        }
                    }
                    list.Add(model);
                }
            }
            return list;
        }

        /// <summary>
        /// 新增记录，返回新的主键值
        /// </summary>
        public int Insert<T>(T model)
        {
            PropertyInfo key = Key<T>();
            PropertyInfo[] props = Props<T>().Where(p => p != key).ToArray();
            string sql = "INSERT INTO [" + typeof(T).Name + "] (" + string.Join(", ", props.Select(p => "[" + p.Name + "]"))
                + ") VALUES (" + string.Join(", ", props.Select((p, i) => "@" + i)) + ")";
            using (MySqlCommand cmd = Command(sql, props.Select(p => p.GetValue(model)).ToArray()))
            {
                cmd.ExecuteNonQuery();
                return (int)cmd.LastInsertedId;
            }
        }

        /// <summary>
        /// 按主键修改记录
        /// </summary>
        public void Save<T>(T model)
        {
            PropertyInfo key = Key<T>();
            PropertyInfo[] props = Props<T>().Where(p => p != key).ToArray();
            // Non-key values take @0 to @n-1 and the key takes @n: with three non-key properties
            // the WHERE uses @3. Every non-key property is written, so a model should be loaded
            // before saving or its unset fields overwrite the row.
            string sql = "UPDATE [" + typeof(T).Name + "] SET " + string.Join(", ", props.Select((p, i) => "[" + p.Name + "] = @" + i))
                + " WHERE [" + key.Name + "] = @" + props.Length;
            Execute(sql, props.Select(p => p.GetValue(model)).Concat(new[] { key.GetValue(model) }).ToArray());
        }

        public void DeleteModel<T>(int id)
        {
            DeleteModelOfWhere<T>("[" + Key<T>().Name + "] = @0", id);
        }

        /// <summary>
        /// 删除多条记录，ids形如"1,2,3"
        /// </summary>
        public void DeleteModel<T>(string ids)
        {
            // Each piece is trimmed and parsed as int before any SQL runs, so "1, 2,3" becomes IN
            // (1,2,3), and an empty or non-numeric piece throws FormatException with nothing
            // deleted.
            DeleteModelOfWhere<T>("[" + Key<T>().Name + "] IN (" + string.Join(",", ids.Split(',').Select(s => int.Parse(s.Trim()))) + ")");
        }

        public void DeleteModelOfWhere<T>(string where, params object[] args)
        {
            // A null or empty where adds no WHERE clause, so every row of the table is deleted.
            Execute("DELETE FROM [" + typeof(T).Name + "]" + Where(where), args);
        }

        public int CountRows<T>()
        {
            using (MySqlCommand cmd = Command("SELECT COUNT(*) FROM [" + typeof(T).Name + "]", null))
            {
                return Convert.ToInt32(cmd.ExecuteScalar());
            }
        }

        /// <summary>
        /// 转义引号内的字符串（单引号与反斜杠）
        /// </summary>
        public string DbEncode(string value)
        {
            // For example O'Brien becomes O''Brien; null becomes empty.
            return (value ?? string.Empty).Replace("\\", "\\\\").Replace("'", "''");
        }
    }
}
