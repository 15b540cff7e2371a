/*
 * Runs a command on a MySQL connection and returns the results as a DataSet, taking its parameters
 * as SqlClient SqlParameter objects.
 */
using System.Data;
using System.Data.SqlClient;
using MySqlConnector;

namespace MIROVIA.AF.SqlHelper
{
    /// <summary>
    /// 执行SQL语句返回DataSet，参数按名称和值转给MySqlConnector
    /// </summary>
    public static class SqlHelper
    {
        public static DataSet ExecuteDataset(string connectionString, CommandType commandType, string commandText, params SqlParameter[] commandParameters)
        {
            using (MySqlConnection connection = new MySqlConnection(connectionString))
            using (MySqlCommand command = new MySqlCommand(commandText, connection))
            {
                command.CommandType = commandType;
                if (commandParameters != null)
                {
                    foreach (SqlParameter p in commandParameters)
                    {
                        // Only each parameter's name and value are copied, so any type, size or
                        // direction set on the SqlParameter has no effect.
                        command.Parameters.AddWithValue(p.ParameterName, p.Value);
                    }
                }
                DataSet ds = new DataSet();
                // Fill opens the closed connection itself and closes it again when done.
                new MySqlDataAdapter(command).Fill(ds);
                return ds;
            }
        }
    }
}
