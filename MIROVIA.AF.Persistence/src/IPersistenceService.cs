/*
 * Declares the data-access operations the pages call through PersistenceService: HQL queries with
 * optional paging, lookups by id, raw SQL into a DataTable, and saves, updates and deletes.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;

namespace MIROVIA.AF.Persistence
{
    /// <summary>
    /// 数据访问接口
    /// </summary>
    public interface IPersistenceService
    {
        IList Find(string hql);
        IList Find(string hql, object value);
        IList Find(int size, string hql);
        /// <summary>
        /// currentPage counts from 1, and count receives the total number of matching rows so the
        /// caller can build page links.
        /// </summary>
        IList Find(int currentPage, int pageSize, ref int count, string hql, object[] values, string orderBy);
        IList Find(int currentPage, int pageSize, ref int count, string hql, object[] values, NHibernate.Type.IType[] types, string orderBy);
        IList Find(int currentPage, int pageSize, ref int count, string entityName);
        IList Find(int currentPage, int pageSize, string hql, string orderBy);
        IList FindByNamedParam(string hql, string name, string value);
        object Get(Type type, object id);
        T GetObject<T>(int id);
        IList<object> GetAll(Type type);
        IList<object> GetDataByHQL(string hql);
        ArrayList Enumerable(string hql);
        DataTable Execute(string sql);
        void Save(object entity);
        void SaveOrUpdate(object entity);
        void SaveOrUpdateAll(ICollection entities);
        void Update(object entity);
        void Delete(object entity);
        void DeleteAll(ICollection entities);
        /// <summary>
        /// entity only supplies the type T; id picks the row.
        /// </summary>
        void Del<T>(T entity, int id);
    }
}
