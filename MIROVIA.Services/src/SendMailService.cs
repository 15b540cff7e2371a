/*
 * Stores and manages SendMail messages addressed to teachers. Sending only saves the message,
 * reading stamps IsRead and ReadDate, and deleting sets IsDel. Each of these loads the record by
 * ID and saves it back. Message lists come from paged queries in the persistence layer.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using MIROVIA.AF.Persistence;
using DomainModel.Entities;

namespace MIROVIA.Services
{
    public sealed class SendMailService
    {
        private static SendMailService _instance;

        public static SendMailService Instance()
        {
            if (_instance == null)
            {
                _instance = new SendMailService();
            }
            return _instance;
        }

        private SendMailService() { }

        #region 消息提醒

        //1.发送信息
        public void Send(SendMail entiti)
        {
            // Send does no delivery of its own; it only persists the message through Save.
            Save(entiti);
        }

        //2.保存信息
        public void Save(SendMail entiti)
        {
            if (entiti == null) throw new Exception("预约信息保存失败，原因是预约信息为null");
            PersistenceService.Instance().SaveOrUpdate(entiti);
        }

        //3.获取信息
        public SendMail GetSendMail(string ID)
        {
            if (string.IsNullOrEmpty(ID)) throw new Exception("ID 不能不于0");
            // The ID is passed to Get as a string key.
            return (SendMail)PersistenceService.Instance().Get(typeof(SendMail), ID);
        }

        //4.获取当前教员信息
        public IList GetSendMailByReciveTeacherSarialNumber(string TeacherSarialNumber, int currentPage, int pageSize, ref int PageCount)
        {
            if (string.IsNullOrEmpty(TeacherSarialNumber)) throw new Exception("接收人的序列号不能为空");
            // The positional "?" is bound to the teacher serial number below.
            string queryString = "from SendMail s Where s.ReciveTeacherSarialNumber=?";
            // Sorts by IsRead descending, then by ID from highest to lowest.
            string orderstr = " Order By IsRead Desc,ID Desc";
            // Persistence fills in PageCount through the ref parameter.
            return PersistenceService.Instance().Find(currentPage, pageSize, ref  PageCount, queryString, new object[] { TeacherSarialNumber }, orderstr);
        }

        //5.分页
        public IList Find(string HQL, string the_orderBy, int currentPage, int pageSize, ref int PageCount)
        {
            if (string.IsNullOrEmpty(HQL)) throw new Exception(" 获取所有预约 HQL不能为空");
            // The caller supplies the full HQL and the ordering; no parameter values are bound.
            return PersistenceService.Instance().Find(currentPage, pageSize, ref PageCount, HQL, null, the_orderBy);
        }

        //6.阅读
        public void Read(string ID)
        {
            if (string.IsNullOrEmpty(ID)) throw new Exception("ID 不能不于0");
            SendMail entiti = GetSendMail(ID);
            if (entiti == null) throw new Exception("编号为" + ID + "的预约信息异常");
            entiti.IsRead = true;
            // ReadDate is overwritten on every call, including for a message that is already read.
            entiti.ReadDate = DateTime.Now;
            Save(entiti);
        }

        //7.删除
        public void Del(string ID)
        {
            if (string.IsNullOrEmpty(ID)) throw new Exception("ID 不能不于0");
            SendMail entiti = GetSendMail(ID);
            if (entiti == null) throw new Exception("编号为" + ID + "的预约信息异常");
            // Soft delete: the row stays in storage and only its IsDel flag changes.
            entiti.IsDel = true;
            Save(entiti);
        }
        #endregion
    }
}
