/*
 * Wraps single NHibernate operations. Each one opens a session from
 * NHibernateHelper.GetCurrentSession and disposes it when the call returns. Write operations flush
 * at once so the change is sent before the session closes, and none of them starts a transaction.
 */
using System;
using System.Collections;
using NHibernate;

namespace MIROVIA.AF.Persistence
{
    /// <summary>
    /// DaoTemplate所用的Hibernate操作模板，每次操作一个Session
    /// </summary>
    public class NewHibernateTemplate
    {
        public object Load(Type type, object id)
        {
            // session.Get returns null for an unknown id rather than throwing.
            using (ISession session = NHibernateHelper.GetCurrentSession())
            {
                return session.Get(type, id);
            }
        }

        public object Save(object entity)
        {
            using (ISession session = NHibernateHelper.GetCurrentSession())
            {
                object id = session.Save(entity);
                session.Flush();
                return id;
            }
        }

        public void Update(object entity)
        {
            using (ISession session = NHibernateHelper.GetCurrentSession())
            {
                session.Update(entity);
                session.Flush();
            }
        }

        public void Delete(object entity)
        {
            using (ISession session = NHibernateHelper.GetCurrentSession())
            {
                session.Delete(entity);
                session.Flush();
            }
        }

        public int Delete(string hql)
        {
            using (ISession session = NHibernateHelper.GetCurrentSession())
            {
                // Deletes every object the HQL query matches and returns how many were deleted.
                int count = session.Delete(hql);
                session.Flush();
                return count;
            }
        }

        public IList Find(string hql)
        {
            using (ISession session = NHibernateHelper.GetCurrentSession())
            {
                // List() reads all rows before the using block disposes the session.
                return session.CreateQuery(hql).List();
            }
        }
    }

    /// <summary>
    /// 存储过程参数
    /// </summary>
    public class ParamInfo
    {
        public string Name { get; set; }
        public object Value { get; set; }
    }
}
