/*
 * Stores and looks up CaiJiTelPhone records through PersistenceService, reached via a single
 * lazily created service instance. Save writes a record, GetDetail and GetDetailByTelPhone read
 * one by ID or by phone number, and SetOld loads a record, sets IsOld and writes it back through
 * Save. Nothing here is cached, so every call goes to the persistence layer.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using DomainModel.Entities;
using MIROVIA.AF.Persistence;
using MIROVIA.AF.Cache;


namespace MIROVIA.Services
{
    public class CaiJiTelPhoneService
    {
        #region 多线程单例
        private static CaiJiTelPhoneService _instance;

        /// <summary>  
        /// 获取静态实例。  
        /// </summary>  
        /// <returns></returns>  
        public static CaiJiTelPhoneService Instance()
        {
            // Created on the first call and reused by every later call.
            if (_instance == null)
            {
                _instance = new CaiJiTelPhoneService();
            }
            return _instance;
        }
        #endregion
        #region Construct
        private CaiJiTelPhoneService()
        {

        }
        #endregion

        #region Save
        /// <summary>
        /// 保存电话号码
        /// </summary>
        /// <param name="model"></param>
        public void Save(CaiJiTelPhone model)
        {
            // A null record throws before the persistence layer is reached, so SaveOrUpdate always
            // receives an object.
            if (model == null)
            {
                throw new Exception("电话对象不能为空！");
            }
            try
            {
                PersistenceService.Instance().SaveOrUpdate(model);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        #endregion
        #region GetDetail
        /// <summary>
        /// 根据ID 获取详细信息
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public CaiJiTelPhone GetDetail(int id)
        {
            // Zero and negative IDs throw instead of reaching the lookup, so they never come back
            // as null.
            if (id < 1)
            {
                throw new Exception("id 异常！");
            }
            return (CaiJiTelPhone)PersistenceService.Instance().Get(typeof(CaiJiTelPhone), id);
        }
        #endregion
        #region GetDetailByTelPhone
        /// <summary>
        /// 根据手机号码 获取信息
        /// </summary>
        /// <param name="telPhone"></param>
        /// <returns></returns>
        public CaiJiTelPhone GetDetailByTelPhone(string telPhone)
        {
            // Doubling each single quote keeps the number inside the quoted HQL literal; a null
            // telPhone throws at Replace.
            string hql = "From CaiJiTelPhone Where TelPhone='" + telPhone.Replace("'", "''") + "'";
            IList list = PersistenceService.Instance().Find(hql);
            if (list != null && list.Count > 0)
            {
                // When several records share the number, only the first is returned; no match
                // gives null.
                return (CaiJiTelPhone)list[0];
            }
            return null;
        }
        #endregion

        public void SetOld(int id)
        {
            if (id < 1)
            {
                throw new Exception(" id 异常");
            }
            CaiJiTelPhone model = (CaiJiTelPhone)PersistenceService.Instance().Get(typeof(CaiJiTelPhone), id);
            // A missing record is ignored silently, while an invalid ID throws.
            if (model == null)
            {
                return;
            }
            model.IsOld = true;
            this.Save(model);
            model = null;
        }
    }
}
