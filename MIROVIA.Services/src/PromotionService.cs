/*
 * Stores promotion links and counts their page views through the shared PersistenceService.
 * GetDetail loads a Promotion by ID, and Save inserts or updates one. AddPV combines the two: it
 * loads the promotion, adds one to PV and saves it back while holding a static lock. This stops
 * two requests in the same process from reading the same count and writing the same incremented
 * value.
 */
using System;
using DomainModel.Entities;
using MIROVIA.AF.Persistence;
using MIROVIA.AF.Cache;
using MIROVIA.Enums;

namespace MIROVIA.Services
{
    public class PromotionService
    {
        /// <summary>
        /// Instance created on first use; the private constructor leaves Instance() as the only way
        /// to get one.
        /// </summary>
        private static PromotionService _instance;
        public static PromotionService Instance()
        {
            if (_instance == null)
            {
                _instance = new PromotionService();
            }
            return _instance;
        }
        private PromotionService() { }

        /// <summary>
        /// 保存推广链接
        /// </summary>
        /// <param name="model"></param>
        public void Save(Promotion model)
        {
            // A null model throws before persistence is touched. SaveOrUpdate then writes the
            // model, and any exception is passed on to the caller.
            if (model == null)
            {
                throw new Exception("推广链接对象不能为空！");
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

        /// <summary>
        /// 获取明细
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public Promotion GetDetail(int id)
        {
            // IDs below 1 throw; any other ID is loaded by primary key.
            if (id < 1)
            {
                throw new Exception("id 异常！");
            }
            return (Promotion)PersistenceService.Instance().Get(typeof(Promotion), id);
        }
        /// <summary>
        /// 增加浏览量
        /// </summary>
        /// <param name="id"></param>
        public void AddPV(int id)
        {
            if (id < 1)
            {
                throw new Exception("id 异常！");
            }
            // Read, increment and save all run under one lock, so concurrent calls in this process
            // take turns. For example, two views of a promotion at PV 10 end at 12, not 11. A
            // missing promotion returns without any change.
            lock (LockPromotion)
            {
                Promotion model = GetDetail(id);
                if (model == null)
                {
                    return;
                }
                model.PV += 1;
                Save(model);
                model = null;
            }
        }

        /// <summary>
        /// 多线程锁对象
        /// </summary>
        private static object LockPromotion = new object();
    }
}
