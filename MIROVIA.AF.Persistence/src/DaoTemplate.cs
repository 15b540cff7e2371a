/*
 * Gives generic data access for NHibernate-mapped entities. Load, save, update and delete calls go
 * to a NewHibernateTemplate, while queries are built as HQL, criteria or native SQL strings and
 * run against a session held in a field. Most methods catch every exception, log it under a logger
 * named for the entity type and return a neutral value (default, false, null or 0) instead of
 * throwing. Query text is built from the entity's full type name plus a caller-supplied condition,
 * which gets "WHERE " in front when it lacks it. The count and paging methods close the held
 * session when they finish and open a fresh one, while the stored-procedure methods close only its
 * connection.
 */
using NHibernate;
using System.Collections;
using System.Reflection;
using System.Collections.Generic;
using System;
using NHibernate.Criterion;
using System.Text;
using System.Data;

namespace MIROVIA.AF.Persistence
{
    public class DaoTemplate
    {
        /// <summary>
        /// Receives the Load, Save, Update, Delete and Find calls; any exception it throws is
        /// caught and logged by the calling method.
        /// </summary>
        NewHibernateTemplate HibernateTemplate = new NewHibernateTemplate();
        /// <summary>
        /// Opened when the instance is constructed, because GetCurrentSession opens a new session
        /// on every call; it backs the criteria, count, native SQL and paging queries and supplies
        /// the connection for stored procedures.
        /// </summary>
        ISession Session = NHibernateHelper.GetCurrentSession();

        /// <summary>
        /// 根据Id取实体对像
        /// </summary>
        /// <typeparam name="T">实体类</typeparam>
        /// <param name="id">实体ID</param>
        /// <returns></returns>
        public T LoadFromId<T>(object id)
        {
            try
            {
                // The cast means the loaded object must be assignable to T; an
                // InvalidCastException is caught below like any other load failure.
                return (T)this.HibernateTemplate.Load(typeof(T), id);
            }
            catch (Exception e)
            {
                log4net.ILog log = log4net.LogManager.GetLogger(typeof(T));
                log.Error(e.Message, e);
                // default(T) is null for reference types; the exception is only logged, never
                // rethrown.
                return default(T);
            }
        }

        /// <summary>
        /// 对于指定的实体持久化保存到数据库
        /// </summary>
        /// <typeparam name="T">实体型</typeparam>
        /// <param name="entity">待持久化保存的实体对像</param>
        /// <returns>保存成功返回true，否则返回false</returns>
        public bool Save<T>(T entity)
        {
            try
            {
                this.HibernateTemplate.Save(entity);
                // true only means the call returned without throwing.
                return true;
            }
            catch (Exception e)
            {
                log4net.ILog log = log4net.LogManager.GetLogger(typeof(T));
                log.Error(e.Message, e);
                return false;
            }
        }

        /// <summary>
        /// 更新对应实体的记录数据
        /// </summary>
        /// <typeparam name="T">实体类</typeparam>
        /// <param name="entity">实体对象</param>
        /// <returns>更新成功返回true，否则返回false</returns>
        public bool Update<T>(T entity)
        {
            try
            {
                this.HibernateTemplate.Update(entity);
                return true;
            }
            catch (Exception e)
            {
                log4net.ILog log = log4net.LogManager.GetLogger(typeof(T));
                log.Error(e.Message, e);
                return false;
            }
        }

        /// <summary>
        /// 从数据库中删除指定的实体
        /// </summary>
        /// <typeparam name="T">实体类型</typeparam>
        /// <param name="entity">待删除的实体对象</param>
        /// <returns>删除成功返回true,否则返回false</returns>
        public bool Delete<T>(T entity)
        {
            try
            {
                this.HibernateTemplate.Delete(entity);
                return true;
            }
            catch (Exception e)
            {
                log4net.ILog log = log4net.LogManager.GetLogger(typeof(T));
                log.Error(e.Message, e);
                return false;
            }
           
        }

        /// <summary>
        /// 从数据库中根据条件删除指定的实体
        /// </summary>
        /// <typeparam name="T">实体类型</typeparam>
        /// <param name="where">删除条件</param>
        /// <returns>删除成功返回true,否则返回false</returns>
        public bool Delete<T>(string where)
        {
            try
            {
                // The prefix check ignores case, so "where Id = 5" is kept as is, while "Id = 5"
                // for an entity type Ns.User becomes "from Ns.User WHERE Id = 5".
                string hql = string.Format("from {0} {1}", typeof(T).ToString(), where.ToUpper().StartsWith("WHERE") ? where : "WHERE " + where);
                HibernateTemplate.Delete(hql);
                return true;
            }
            catch (Exception e)
            {
                log4net.ILog log = log4net.LogManager.GetLogger(typeof(T));
                log.Error(e.Message, e);
                return false;
            }
        }

        /// <summary>
        /// 执行带参数的存储过程
        /// </summary>
        /// <param name="spName"></param>
        /// <param name="paramInfos"></param>
        /// <returns></returns>
        public IList ExecuteStoredProc(string spName, ICollection paramInfos)
        {
            // Each element added is an object[] holding one row's values in column order; a
            // procedure returning no rows yields an empty list, not null.
            IList rows = new ArrayList();

            // Get the IDbCommand
            IDbCommand command = this.Session.Connection.CreateCommand();
            command.CommandText = spName;

            // Set the Command Type and CommandText
            command.CommandType = CommandType.StoredProcedure;

            // A null collection runs the procedure with no parameters; every element must be a
            // ParamInfo, or the foreach cast throws.
            if (paramInfos != null)
            {
                foreach (ParamInfo paramInfo in paramInfos)
                {
                    IDataParameter parameter = command.CreateParameter();
                    parameter.ParameterName = paramInfo.Name;
                    parameter.Value = paramInfo.Value;
                    command.Parameters.Add(parameter);
                }
            }



            IDbConnection connection = this.Session.Connection;
            // An already open connection is reused as it is; only a closed one is opened here.
            if (connection.State == ConnectionState.Closed)
            {
                connection.Open();
            }

            // There is no catch, so execution errors reach the caller after the finally block has
            // closed the connection.
            try
            {
                command.Connection = connection;
                IDataReader dataReader = command.ExecuteReader();
                // Only the first result set is read.
                while (dataReader.Read())
                {
                    int count = dataReader.FieldCount;
                    object[] values = new object[count];
                    for (int i = 0; i < count; i++)
                    {
                        // SQL NULL arrives as DBNull.Value and is stored unchanged.
                        values[i] = dataReader.GetValue(i);
                    }
                    rows.Add(values);
                }
            }
            finally
            {
                // Runs on both paths, so the connection is always left closed after this call,
                // even if it was open before.
                this.Session.Connection.Close();
            }

            return rows;
        }

        /// <summary>
        /// 执行带参数存储过程的二个重载方法
        /// </summary>
        /// <param name="spName">存储过程的名称</param>
        /// <param name="paramInfos">存储过程的参数</param>
        /// <returns></returns>
        public bool ExecuteStoredProc2(string spName, ICollection paramInfos)
        {
            bool succeeded = true;

            // Get the IDbCommand
            IDbCommand command = this.Session.Connection.CreateCommand();
            command.CommandText = spName;

            // Set the Command Type and CommandText
            command.CommandType = CommandType.StoredProcedure;
            // associate the parameters passed in with the command object
            if (paramInfos != null)
            {
                foreach (ParamInfo paramInfo in paramInfos)
                {
                    IDataParameter parameter = command.CreateParameter();
                    parameter.ParameterName = paramInfo.Name;
                    parameter.Value = paramInfo.Value;
                    command.Parameters.Add(parameter);
                }
            }
            // Creating the command and opening the connection happen before the try, so a failure
            // there throws instead of returning false.
            IDbConnection connection = this.Session.Connection;
            if (connection.State == ConnectionState.Closed)
            {
                connection.Open();
            }

            try
            {
                command.Connection = connection;
                // The reader is used only to run the procedure; any rows it returns are ignored.
                command.ExecuteReader();
                succeeded = true;
            }
            catch (Exception e)
            {
                // Logged under DaoTemplate because this method has no entity type parameter.
                log4net.ILog log = log4net.LogManager.GetLogger(typeof(DaoTemplate));
                log.Error(e.Message, e);

                succeeded = false;
            }
            finally
            {
                this.Session.Connection.Close();
            }

            return succeeded;
        }

        /// <summary>
        /// 获取数据库中指定条件和类型的结果集列表
        /// </summary>
        /// <typeparam name="T">实体型</typeparam>
        /// <param name="where">查询条件</param>
        /// <returns>IList对象</returns>
        public IList<T> Search<T>(string where)
        {
            try
            {
                // Reflection needs T to have a public parameterless constructor; if CreateInstance
                // yields null, the dereference on the next line throws and the method returns
                // null.
                object obj = System.Reflection.Assembly.GetAssembly(typeof(T)).CreateInstance(typeof(T).ToString());
                string hql = string.Format("from {0} {1}", obj.GetType().ToString(), where.ToUpper().StartsWith("WHERE") ? where : "WHERE " + where);

                IList rs = this.HibernateTemplate.Find(hql);
                IList<T> result = new List<T>();
                // Returns null, not an empty list, when nothing matches, so callers must check for
                // null.
                if (rs != null && rs.Count > 0)
                {
                    // Each row is cast to T; a row of another type throws InvalidCastException,
                    // which is caught below.
                    foreach (T entity in rs)
                    {
                        result.Add(entity);
                    }

                    return result;
                }
                return null;
            }
            catch (Exception e)
            {
                log4net.ILog log = log4net.LogManager.GetLogger(typeof(T));
                log.Error(e.Message, e);
                return null;
            }
        }

        /// <summary>
        /// 获取数据库中指定条件和类型的结果集
        /// </summary>
        /// <typeparam name="T">实体型</typeparam>
        /// <param name="where">查询条件</param>
        /// <param name="propertyName">实体类对应的数据库表字段</param>
        /// <param name="ascending">是否升序 true false</param>
        /// <returns>IList对象</returns>
        public IList<T> SearchWithOrder<T>(string where, string propertyName,bool ascending)
        {
            try
            {
                // Sorts on the mapped property named by propertyName, ascending when the flag is
                // true.
                Order order = new Order(propertyName,ascending);
                ICriteria criteria = Session.CreateCriteria(typeof(T));
                criteria.AddOrder(order);
                /**Session.CreateCriteria(typeof(T))中的实体类型一定要和传进来的泛型一致，
                 * 否则返回的Ilist集合对象就会丢失实体数据
                 */
                ICriterion criterion  = NHibernate.Criterion.Expression.Sql(where);
                criteria.Add(criterion);
                // An empty result comes back as an empty list rather than null, and this method
                // neither closes nor replaces the session.
                return criteria.List<T>();
            }
            catch (Exception e)
            {
                log4net.ILog log = log4net.LogManager.GetLogger(typeof(T));
                log.Error(e.Message, e);
                return null;
            }
        }

        /// <summary>
        /// 根据提供的查询条件where和查询的字段 返回Ilist集合
        /// </summary>
        /// <typeparam name="T">泛型里面提供实体类型</typeparam>
        /// <param name="where">提供查询条件</param>
        /// <param name="field">提供查询的字段</param>
        /// <param name="alias">提供实体类对应的数据库表名字的缩写</param>
        /// <returns></returns>
        public IList<T> SearchDistinct<T>(string where, string field, string alias)
        {
            try
            {
                object obj = Assembly.GetAssembly(typeof(T)).CreateInstance(typeof(T).ToString());
                PropertyInfo[] properties = obj.GetType().GetProperties();

                // Names are later compared exactly with property names and are not trimmed, so
                // they must be given without spaces around the commas.
                string[] fields = field.Split(',');
                string selectFields = string.Empty;
                foreach (string name in fields)
                {
                    // With field "Name,Age" and alias "u" the loop builds "u.Name,u.Age," and the
                    // trailing comma is then trimmed.
                    selectFields += string.Format("{0}.{1},",alias,name);
                }
                selectFields = selectFields.TrimEnd(',');
                // The arguments are placed out of order, giving "select distinct u.Name,u.Age from
                // Ns.User u WHERE ...", with the alias after the type name so the select list can
                // refer to it.
                string hql = string.Format("select distinct {2} from {0} {3} {1}", obj.GetType().ToString(), where.ToUpper().StartsWith("WHERE") ? where : "WHERE " + where ,selectFields,alias);

                IList rs = this.HibernateTemplate.Find(hql);
                IList<T> result = new List<T>();
                if (rs != null && rs.Count > 0)
                {
                    // HQL returns each row as an object[] when several values are selected but as
                    // the bare value when only one is, so in the single-field case the row itself
                    // is assigned.
                    bool multipleFields = fields.Length != 1;
                    foreach (object row in rs)
                    {
                        // A fresh T for each row; properties not named in field keep the values
                        // its constructor gives them.
                        T item = (T)Assembly.GetAssembly(typeof(T)).CreateInstance(typeof(T).ToString());
                        for (int i = 0; i < fields.Length; i++)
	                    {
                             foreach (PropertyInfo propInfo in properties)
                                {
                                      // The match is ordinal and case-sensitive; a field with no
                                      // matching property is skipped without error.
                                      if (propInfo.Name.Equals(fields[i]))
                                         {
                                             propInfo.SetValue(item, multipleFields ? ((object[])row)[i] : row, null);
                                          }
                                }
                       }

                       result.Add(item);
                    }
                    return result;
                }
                // null when no rows match.
                return null;
            }
            catch (Exception e)
            {
                log4net.ILog log = log4net.LogManager.GetLogger(typeof(T));
                log.Error(e.Message, e);
                return null;
            }
        }

        /// <summary>
        /// 根据条件和具体的查询列，获取记录数。cols可以有如下形式：
        /// 1） cols为一列或多列
        /// 2） cols含distinct关键字，只获取distinct后的列或列组合的记录数
        /// 
        /// 注意：不支持distinct* 或distinct *（含有空格） 形式
        /// </summary>
        /// <typeparam name="T">实体型</typeparam>
        /// <param name="where">查询条件</param>
        /// <param name="cols">查询的具体列</param>
        /// <returns>记录数</returns>
        public int GetRecordCount<T>(string where, string cols)
        {
            //是否只查询不重复的一列或多列

            try
            {
                bool doDistinct = false;

               
                // The check ignores case and covers "distinct" followed by one or more columns.
                if (cols.ToLower().StartsWith("distinct"))
                {
                    doDistinct = true;

                    // For cols "distinct Name, Age" the pieces are " Name" and " Age"; after
                    // trimming and prefixing, cols becomes "distinct alia.Name,alia.Age".
                    string[] distinctCols = cols.Replace("distinct", "").Split(',');
                    StringBuilder colList = new StringBuilder();
                    colList.Append("distinct ");
                    for (int i = 0; i < distinctCols.Length; i++)
                    {
                        colList.Append("alia." + distinctCols[i].Trim() + ",");
                    }
                    cols = colList.ToString().TrimEnd(',');
                }


                object obj = Assembly.GetAssembly(typeof(T)).CreateInstance(typeof(T).ToString());

                string hql = "";
                
                if (where.Trim() == string.Empty)
                {
                    // The alias alia is added after the type name only in the distinct case, so
                    // that the rewritten columns resolve; "*" or plain columns use no alias.
                    hql = string.Format("select count({1}) from {0} {2}", obj.GetType().ToString(), cols, doDistinct ? "alia" : "");
                }
                else
                {
                    // Example: "select count(distinct alia.Name,alia.Age) from Ns.User alia WHERE
                    // Age > 3".
                    hql = string.Format("select count({2}) from {0} {3} {1}", obj.GetType().ToString(),
                        where.ToUpper().StartsWith("WHERE") ? where : "WHERE " + where, cols, doDistinct ? "alia" : "");
                }
                
                NHibernate.IQuery query = Session.CreateQuery(hql);
               
                object count = query.UniqueResult();
                // The count goes through its string form, so any numeric type returned parses; a
                // value beyond int's range throws OverflowException and the method returns 0.
                return int.Parse(count.ToString());
                

            }
            catch (Exception e)
            {
                log4net.ILog log = log4net.LogManager.GetLogger(typeof(T));
                log.Error(e.Message, e);
                // 0 is returned both for no matching rows and for any failure, including a null
                // where or cols.
                return 0;
            }
            finally
            {
                Session.Close();
                // The field is shared by later calls on this instance: they get a new session.
                Session = NHibernateHelper.GetCurrentSession();
            }
        }

        /// <summary>
        /// 根据条件，获取记录数
        /// </summary>
        /// <typeparam name="T">实体型</typeparam>
        /// <param name="where">查询条件</param>

        /// <returns>记录数</returns>
        public int GetRecordCount<T>(string where)
        {
            // "*" makes this count(*) over the matching rows, with no alias.
            return GetRecordCount<T>(where, "*");
         }
         /// <summary>
        /// 获取使用全文索引后的记录
        /// </summary>
        /// <typeparam name="T">实体型</typeparam>
        /// <param name="where">查询条件</param>
        /// <returns>记录数</returns>
        public int GetRecordCount4Fulltext<T>(string where,string tbName)
        {
            try
            {
                // tbName is a database table name and the condition is native SQL, not HQL; T only
                // picks the logger. A null where throws here, is logged and gives 0.
                string sql = string.Format("select count(*) as CountNum from {0} {1}", tbName, where.ToUpper().StartsWith("WHERE") ? where : "WHERE " + where);

                // AddScalar reads the CountNum column as Int32.
                NHibernate.IQuery query = Session.CreateSQLQuery(sql)
                    .AddScalar("CountNum", NHibernate.NHibernateUtil.Int32);

                object count = query.UniqueResult();

                return int.Parse(count.ToString());


            }
            catch (Exception e)
            {
                log4net.ILog log = log4net.LogManager.GetLogger(typeof(T));
                log.Error(e.Message, e);
                return 0;
            }
            finally
            {
                Session.Close();
                // The field is shared by later calls on this instance: they get a new session.
                Session = NHibernateHelper.GetCurrentSession();
            }
        }

        /// <summary>
        /// 将一组列名用分股符分开，并将列名装入数组
        /// </summary>
        /// <param name="columns">待分割的列的字符串，用一定分割符分开</param>
        /// <param name="separator">分割符</param>
        /// <returns>返回一个装有列名的数组</returns>
        internal static string[] SplitsColumnNames(string columns, char separator)
        {
            
                // Empty entries are kept and names are not trimmed, so "a,,b" gives three
                // elements.
                return columns.Split(separator);
            
        }
        /// <summary>
        /// 分页显示的实现
        /// </summary>
        /// <typeparam name="T">泛型标记着实体类型</typeparam>
        /// <param name="where">提供相应的查询记录条件</param>
        /// <param name="varQuerysort">提供相应的正序或倒序的条件</param>
        /// <param name="Start">开始的索引</param>
        /// <param name="Max">结束的索引</param>
        /// <returns>返回实体对象实例的集合 动态程序集生成可用的数据类表</returns>
        public IList<T> GetPageEntites<T>(string where,string varQuerysort, int Start, int Max)
        {
            try
            {
             
                object obj = Assembly.GetAssembly(typeof(T)).CreateInstance(typeof(T).ToString());

                string hql = "";
                // A blank where returns every row of the type, subject only to paging.
                if (where.Trim() == string.Empty)
                {
                    hql = string.Format("from {0}", obj.GetType().ToString());

                }
                else
                {
                    hql = string.Format("from {0} {1}", obj.GetType().ToString(),
                    where.ToUpper().StartsWith("WHERE")
                    ? where : "WHERE " + where);
                }
                //如果 varQuerysort不为空，那么就加上写入对应的查询条件
                 if(varQuerysort!=string.Empty)
               {
                 // The value is appended verbatim after a space, so it must be a complete HQL
                 // clause such as "order by Id desc"; a null value passes the check above and adds
                 // only a trailing space.
                 hql=hql+" "+varQuerysort;
                }
               NHibernate.IQuery query = Session.CreateQuery(hql);
               
               
               // Start is the zero-based index of the first row and Max the largest number of
               // rows, not an end index: Start 20 with Max 10 returns rows 21 to 30, the third
               // page at ten per page. The list is fully loaded before finally closes the session.
               return query.SetFirstResult(Start).SetMaxResults(Max).List<T>();
            }
            catch (Exception e)
            {
                log4net.ILog log = log4net.LogManager.GetLogger(typeof(T));
                log.Error(e.Message, e);
                return null;
            }
            finally
            {
                Session.Close();
                // The field is shared by later calls on this instance: they get a new session.
                Session = NHibernateHelper.GetCurrentSession();
            }
        }
    }
}
