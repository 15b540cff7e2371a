/*
 * Reads the SQLDBConfig connection string from the application configuration on every access.
 */
using System.Configuration;

namespace MIROVIA.Services
{
    /// <summary>
    /// 提供数据库连接字符串（配置文件connectionStrings中的SQLDBConfig）
    /// </summary>
    public class SQLDBConfig
    {
        public string ConnectionString
        {
            get { return ConfigurationManager.ConnectionStrings["SQLDBConfig"].ConnectionString; }
        }
    }
}
