/*
 * Implements IPersistenceService as one shared instance over NHibernate and opens a fresh session
 * for each call. Reads go through List, which binds positional parameters and optional paging.
 * Paged finds first run a count query built by CountHql, then fetch the page at the offset given
 * by FirstResult. Writes go through Write, which wraps each action in a transaction. Query
 * failures in List, FindByNamedParam and Get are logged and turned into null.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using NHibernate;

namespace MIROVIA.AF.Persistence
{
    /// <summary>
    /// 数据访问服务：每次调用打开一个Session，出错时写日志
    /// </summary>
    public sealed class PersistenceService : IPersistenceService
    {
        /// <summary>
        /// The instance is created on the first Instance() call and reused after that; the private
        /// constructor keeps other code from making more.
        /// </summary>
        static PersistenceService _instance = null;

        static readonly log4net.ILog log = log4net.LogManager.GetLogger(typeof(PersistenceService));

        public static PersistenceService Instance()
        {
            if (_instance == null)
            {
                _instance = new PersistenceService();
            }
            return _instance;
        }

        private PersistenceService()
        {
        }

        /// <summary>
        /// values bind to positional parameters in order from index 0. A firstResult or maxResults
        /// of 0 or less leaves the query unbounded, so Find(hql) passes 0, 0 to get every row.
        /// </summary>
        IList List(string hql, object[] values, int firstResult, int maxResults)
        {
            try
            {
                using (ISession session = NHibernateHelper.GetCurrentSession())
                {
                    IQuery query = session.CreateQuery(hql);
                    if (values != null)
                    {
                        for (int i = 0; i < values.Length; i++)
                        {
                            query.SetParameter(i, values[i]);
                        }
                    }
                    if (firstResult > 0)
                    {
                        query.SetFirstResult(firstResult);
                    }
                    if (maxResults > 0)
                    {
                        query.SetMaxResults(maxResults);
                    }
                    return query.List();
                }
            }
            catch (Exception e)
            {
                // Any failure returns null instead of throwing, so callers must treat null as a
                // failed query, which differs from an empty list.
                log.Error(e.Message + " HQL: " + hql, e);
                return null;
            }
        }

        /// <summary>
        /// 由查询语句得到统计总数的语句：去掉select部分和order by部分
        /// </summary>
        public static string CountHql(string hql)
        {
            // hql must contain "from ". The search runs on a lowercase copy so FROM and Order By
            // still match, but the slice is cut from the original text. For example, "select n
            // from News n where n.IsDel=0 order by n.ID desc" gives "select count(*) from News n
            // where n.IsDel=0 ".
            string lower = hql.ToLower();
            int from = lower.IndexOf("from ");
            int order = lower.LastIndexOf("order by");
            // With no order by, LastIndexOf gives -1, which is not past from, so everything from
            // the from clause onward is kept.
            string body = order > from ? hql.Substring(from, order - from) : hql.Substring(from);
            return "select count(*) " + body;
        }

        /// <summary>
        /// 页码从1开始计算的第一条记录位置
        /// </summary>
        public static int FirstResult(int currentPage, int pageSize)
        {
            // Page 3 of size 20 starts at row 40; a page of 0 or below is treated as page 1 and
            // starts at 0.
            return (currentPage < 1 ? 0 : currentPage - 1) * pageSize;
        }

        public IList Find(string hql)
        {
            return List(hql, null, 0, 0);
        }

        public IList Find(string hql, object value)
        {
            return List(hql, new object[] { value }, 0, 0);
        }

        public IList Find(int size, string hql)
        {
            return List(hql, null, 0, size);
        }

        /// <summary>
        /// 分页查询，currentPage从1开始，count返回总记录数
        /// </summary>
        public IList Find(int currentPage, int pageSize, ref int count, string hql, object[] values, string orderBy)
        {
            // The count runs with the same parameter values as the page query. If it fails, null
            // is returned and count keeps its old value.
            IList total = List(CountHql(hql), values, 0, 0);
            if (total == null)
            {
                return null;
            }
            // count(*) comes back as a single row and is converted to int; an empty result counts
            // as 0.
            count = total.Count > 0 ? Convert.ToInt32(total[0]) : 0;
            // orderBy is appended after the where clause; a null orderBy adds only a trailing
            // space.
            return List(hql + " " + orderBy, values, FirstResult(currentPage, pageSize), pageSize);
        }

        public IList Find(int currentPage, int pageSize, ref int count, string hql, object[] values, NHibernate.Type.IType[] types, string orderBy)
        {
            return Find(currentPage, pageSize, ref count, hql, values, orderBy);
        }

        public IList Find(int currentPage, int pageSize, ref int count, string entityName)
        {
            return Find(currentPage, pageSize, ref count, "from " + entityName, null, null);
        }

        public IList Find(int currentPage, int pageSize, string hql, string orderBy)
        {
            return List(hql + " " + orderBy, null, FirstResult(currentPage, pageSize), pageSize);
        }

        public IList FindByNamedParam(string hql, string name, string value)
        {
            try
            {
                using (ISession session = NHibernateHelper.GetCurrentSession())
                {
                    // value is bound to the named parameter as a string.
                    return session.CreateQuery(hql).SetParameter(name, value).List();
                }
            }
            catch (Exception e)
            {
                log.Error(e.Message + " HQL: " + hql, e);
                return null;
            }
        }

        public object Get(Type type, object id)
        {
            try
            {
                using (ISession session = NHibernateHelper.GetCurrentSession())
                {
                    return session.Get(type, id);
                }
            }
            catch (Exception e)
            {
                log.Error(e.Message, e);
                return null;
            }
        }

        public T GetObject<T>(int id)
        {
            return (T)Get(typeof(T), id);
        }

        public IList<object> GetAll(Type type)
        {
            using (ISession session = NHibernateHelper.GetCurrentSession())
            {
                // Unlike the find methods, GetAll, GetDataByHQL, Enumerable and Execute have no
                // catch, so their errors reach the caller.
                return session.CreateCriteria(type).List<object>();
            }
        }

        public IList<object> GetDataByHQL(string hql)
        {
            using (ISession session = NHibernateHelper.GetCurrentSession())
            {
                return session.CreateQuery(hql).List<object>();
            }
        }

        public ArrayList Enumerable(string hql)
        {
            using (ISession session = NHibernateHelper.GetCurrentSession())
            {
                ArrayList list = new ArrayList();
                // Enumerable() fetches lazily through the open session, so the results are copied
                // into the ArrayList before the session is disposed.
                foreach (object o in session.CreateQuery(hql).Enumerable())
                {
                    list.Add(o);
                }
                return list;
            }
        }

        /// <summary>
        /// 在Session的连接上执行SQL语句，结果放入DataTable
        /// </summary>
        public DataTable Execute(string sql)
        {
            using (ISession session = NHibernateHelper.GetCurrentSession())
            {
                DbCommand command = session.Connection.CreateCommand();
                command.CommandText = sql;
                DataTable dt = new DataTable();
                // The reader is fully loaded into the DataTable before the session and its
                // connection are released.
                using (DbDataReader reader = command.ExecuteReader())
                {
                    dt.Load(reader);
                }
                return dt;
            }
        }

        void Write(Action<ISession> action)
        {
            using (ISession session = NHibernateHelper.GetCurrentSession())
            using (ITransaction tx = session.BeginTransaction())
            {
                try
                {
                    // Flush sends the pending SQL inside the transaction, so Commit covers it.
                    action(session);
                    session.Flush();
                    tx.Commit();
                }
                catch (Exception e)
                {
                    log.Error(e.Message, e);
                    tx.Rollback();
                    throw;
                }
            }
        }

        public void Save(object entity)
        {
            Write(s => s.Save(entity));
        }

        public void SaveOrUpdate(object entity)
        {
            Write(s => s.SaveOrUpdate(entity));
        }

        public void SaveOrUpdateAll(ICollection entities)
        {
            Write(s => { foreach (object o in entities) s.SaveOrUpdate(o); });
        }

        public void Update(object entity)
        {
            Write(s => s.Update(entity));
        }

        public void Delete(object entity)
        {
            Write(s => s.Delete(entity));
        }

        public void DeleteAll(ICollection entities)
        {
            Write(s => { foreach (object o in entities) s.Delete(o); });
        }

        /// <summary>
        /// 删除类型T中编号为id的记录，entity只用来给出类型
        /// </summary>
        public void Del<T>(T entity, int id)
        {
            // An id with no row is ignored, and the Get and the Delete share one transaction.
            Write(s => { object o = s.Get(typeof(T), id); if (o != null) s.Delete(o); });
        }
    }
}
