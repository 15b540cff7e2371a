/*
 * Handles site messages between members: sending, reading, soft-deleting, paging sent and received
 * lists, counting unread messages and rendering list rows as HTML. When Iscopy is set, sending
 * saves two rows. The original keeps Iscopy true, which the sent list selects, and the copy has
 * Iscopy false, which the received list selects. Single messages, list pages and the unread count
 * are cached in DataCache. Every write removes per-message and list entries through
 * UpdateSendMessagesAndReceiveMessages and clears the unread count of the user named in the
 * request cookie.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Text;
using System.Web;
using MIROVIA.AF.Persistence;
using DomainModel.Entities;
using MIROVIA.AF.Cache;
using MIROVIA.Enums;
using Utility;

namespace MIROVIA.Services
{
    /// <summary>
    /// 站内信服务类
    /// </summary>
    public sealed class MessageService
    {
        /// <summary>
        /// Created lazily on the first Instance call and reused afterwards; the private constructor
        /// keeps this the only entry point.
        /// </summary>
        private static MessageService _instance = null;
        public static MessageService Instance()
        {
            if (_instance == null)
            {
                _instance = new MessageService();
            }
            return _instance;
        }

        /// <summary>
        /// These are the prefixes for the paged list caches. A page key appends the member ID, page
        /// number and page size to one of them.
        /// </summary>
        string sendMessagesKey = Message.GetCacheKey() + "GetSendMessages";
        string receiveMessagesKey = Message.GetCacheKey() + "GetReceivMessages";
        /// <summary>
        /// 构造函数
        /// </summary>
        private MessageService()
        { }


        /// <summary>
        /// 发送站内信
        /// </summary>
        public bool Sender(Message message)
        {
            // Validation runs first, so a null message or a missing sender, receiver, subject or
            // body throws before the receiver's name is looked up.
            CheckMessages(message);

            if (!UserService.Instance().IsExistsUserName(message.Receiver))
            {
                throw new Exception(message.Receiver + "不存在！");
            }
            try
            {
                if (message.Iscopy)
                {
                    // The copy gets Iscopy false, so it lands in the receiver's list. The original
                    // stays marked as a copy and appears only in the sender's sent list. Both rows
                    // are written in one SaveOrUpdateAll call.
                    Message msgCopy = message.Getcopy() as Message;
                    msgCopy.Iscopy = false;
                    ArrayList list = new ArrayList();
                    list.Add(message);
                    list.Add(msgCopy);
                    foreach (Message msgs in list)
                    {
                        // Body and Subject on both rows pass through Utility.MessageSqlIn before
                        // saving, so the stored text is the transformed form.
                        msgs.Body = Utility.Utility.MessageSqlIn(msgs.Body);
                        msgs.Subject = Utility.Utility.MessageSqlIn(msgs.Subject);

                    }
                    PersistenceService.Instance().SaveOrUpdateAll(list);
                }
                else
                {
                    message.Body = Utility.Utility.MessageSqlIn(message.Body);
                    message.Subject = Utility.Utility.MessageSqlIn(message.Subject);
                    PersistenceService.Instance().Save(message);
                }

            }
            catch (Exception e)
            {
                throw e;
            }
            //添加缓存
            {
                // Only the original message object is cached, keyed by its ID, for one day.
                string key = DomainModel.Entities.Message.GetCacheKey() + message.ID.ToString();
                DataCache.Instance().Set(key, message,
                    DateTime.Now.AddDays(1));

                //清除用户发送列表，接收列表的缓存
                UpdateSendMessagesAndReceiveMessages(message);
                // The method either returns true or throws; it has no false path.
                return true;
            }
        }
                
        /// <summary>
        /// 读站内信
        /// </summary>
        public void ReadMessage(string messageID)
        {
            Message msg = Get(messageID);
            if (msg == null)
            {
                throw new Exception("不存在此站内信！");
            }
            // A message already marked read is left untouched, so repeat reads cause no write and
            // no cache clearing.
            if (msg.State != MessageState.ReadOld)
            {
                msg.State = MessageState.ReadOld;
                msg.LastModified = DateTime.Now;
                PersistenceService.Instance().SaveOrUpdate(msg);
                
                //清除用户发送列表，接收列表的缓存
                string key = DomainModel.Entities.Message.GetCacheKey() + messageID;
                DataCache.Instance().Remove(key);
                UpdateSendMessagesAndReceiveMessages(msg);

                //清除用户未读信息
                string userid = UserService.Instance().GetUserIDCookies();
                string newmessageKey = CacheKey.GetNewsMessagesCountKey(userid);
                DataCache.Instance().Remove(newmessageKey);
            }
        }


        /// <summary>
        /// 删除站内信
        /// </summary>
        public void Del(string messageID)
        {
            Message msg = Get(messageID);
            if (msg == null)
            {
                throw new Exception("不存在此站内信！");
            }
            // Deleting only sets IsDel, which the list queries filter out. The row stays in
            // storage, and a second delete does nothing.
            if (!msg.IsDel)
            {
                msg.IsDel = true;
                msg.LastModified = DateTime.Now;
                PersistenceService.Instance().SaveOrUpdate(msg);
                //清除用户发送列表，接收列表的缓存
                string key = DomainModel.Entities.Message.GetCacheKey() + messageID;
                DataCache.Instance().Remove(key);
                UpdateSendMessagesAndReceiveMessages(msg);
            }
        }

        /// <summary>
        /// 获取站内信
        /// </summary>
        public Message Get(string messageID)
        {
            if(String.IsNullOrEmpty(messageID))
            {
                throw new Exception("站内信ID不能为空！");
            }

            Message result;
            //取得站内信在缓存中存放的键
            string key = DomainModel.Entities.Message.GetCacheKey() + messageID;
            // On a cache miss the row is loaded and cached for a day. If no row exists, the cached
            // value is null, the method returns null, and the next call loads again.
            if (DataCache.Instance().Get(key) == null)
            {
                result = PersistenceService.Instance().Get(typeof(Message),messageID) as Message;
                DataCache.Instance().Set(key, result,
                    DateTime.Now.AddDays(1));
            }
            return DataCache.Instance().Get(key) as Message;
        }

        /// <summary>
        /// 获取发送站内信
        /// </summary>
        public IList GetSendMessages(string senderID,int currentPage, int pageSize, ref int pageCount)
        {
            // For sender 12, page 3 and size 10, the key is sendMessagesKey + "12310". pageCount
            // is cached beside it under the same key plus "pageCount".
            string key = sendMessagesKey + senderID + currentPage + pageSize;
            string pkey = sendMessagesKey + senderID + currentPage + pageSize + "pageCount";
            //判断缓存是否存在
            if (DataCache.Instance().Get(key) == null)
            {
                IList list;
                string sql = " From Message m Where m.SenderID='" + SqlEscape(senderID) + "' and m.Iscopy=1 and m.IsDel=0 ";
                
                string order = " Order By m.CreateDate Desc";
                // Find fills pageCount through ref. A null or empty page returns null without
                // caching anything, and pageCount keeps the value Find set.
                list=PersistenceService.Instance().Find(currentPage, pageSize, ref pageCount, sql, null, order);
                if (list != null)
                {
                    if (list.Count > 0)
                    {
                        DataCache.Instance().Set(key, list,
                            DateTime.Now.AddDays(1));
                        DataCache.Instance().Set(pkey, pageCount,
                            DateTime.Now.AddDays(1));
                    }
                    else
                    {
                        return null;
                    }

                }
                else
                {
                    return null;
                }
            }
            // On a cache hit, pageCount is restored from its own cached entry. Both keys are
            // written together with the same one-day expiry.
            pageCount = (int)DataCache.Instance().Get(pkey);
            return DataCache.Instance().Get(key) as IList;
        }

        /// <summary>
        /// 获取接收回复的站内信
        /// </summary>
        public IList GetReceivMessages(string receiverID, int currentPage, int pageSize, ref int pageCount)
        {
            string key = receiveMessagesKey + receiverID + currentPage + pageSize;
            string pkey = receiveMessagesKey + receiverID + currentPage + pageSize + "pageCount";
            
            //判断缓存是否存在
            if (DataCache.Instance().Get(key) == null)
            {
                IList list;
                // The receiver's list takes only Iscopy=0 rows, which are the copies made in
                // Sender, skips soft-deleted rows, and puts the newest first.
                string sql = " From Message m Where m.ReceiverID='" + SqlEscape(receiverID) + "' and m.Iscopy=0 and m.IsDel=0 ";
                string order = " Order By m.CreateDate Desc";
                list = PersistenceService.Instance().Find(currentPage, pageSize, ref pageCount, sql, null, order);
                
                if (list != null)
                {
                    if (list.Count > 0)
                    {
                        DataCache.Instance().Set(key, list,
                            DateTime.Now.AddDays(1));
                        DataCache.Instance().Set(pkey, pageCount,
                            DateTime.Now.AddDays(1));
                    }
                    else
                    {
                        return null;
                    }

                }
                else
                {
                    return null;
                }
            }
            pageCount = (int)DataCache.Instance().Get(pkey);
            return DataCache.Instance().Get(key) as IList;
        }


        /// <summary>
        /// 获取用户新站内信数量
        /// </summary>
        public int GetNewsMessagesCount()
        {
            string userid = UserService.Instance().GetUserIDCookies();
            if (String.IsNullOrEmpty(userid))
                return 0;
            string key = CacheKey.GetNewsMessagesCountKey(userid);
            // The count comes from loading every unread, undeleted received row and taking the
            // list size. A zero result is returned without caching, so a user with no new messages
            // is queried on every call.
            if (DataCache.Instance().Get(key) == null)
            {
                string sql = " From Message m Where m.ReceiverID='" + SqlEscape(userid) + "' and m.Iscopy=0 and m.IsDel=0 and m.State !=" + (int)MessageState.ReadOld + " ";
                IList list = PersistenceService.Instance().Find(sql);
                if (list == null)
                {
                    return 0;
                }
                else if (list.Count < 1)
                {
                    return 0;
                }
                else
                {
                    // The count is cached for two minutes. ReadMessage and
                    // UpdateSendMessagesAndReceiveMessages remove it earlier.
                    DataCache.Instance().Set(key, list.Count,
                       DateTime.Now.AddMinutes(2));
                }
            }
            return (int)DataCache.Instance().Get(key);
        }
        /// <summary>
        /// 清除用户新站内信数量
        /// </summary>
        private void ClearNewsMessagesCount()
        {
            string userid = UserService.Instance().GetUserIDCookies();
            if (String.IsNullOrEmpty(userid))
                return;
            string key = CacheKey.GetNewsMessagesCountKey(userid);

            DataCache.Instance().Remove(key);

        }
        /// <summary>
        /// 检查站内信数据是否正确
        /// </summary>
        private void CheckMessages(Message message)
        {
            if (message == null)
            {
                throw new Exception("站内信不能为空");
            }
            if (
                String.IsNullOrEmpty(message.SenderID)
                || String.IsNullOrEmpty(message.Sender)
                || String.IsNullOrEmpty(message.ReceiverID)
                || String.IsNullOrEmpty(message.Receiver)
                || String.IsNullOrEmpty(message.Subject)
                || String.IsNullOrEmpty(message.Body)
                )
            {
                throw new Exception("站内信的发送、接收者、内容都不能为空");
            }
        }



        /// <summary>
        /// 清除用户发送列表，接收列表的缓存
        /// </summary>
        private void UpdateSendMessagesAndReceiveMessages(Message message)
        {
            // Removes the entries stored directly under each prefix plus the sender or receiver
            // ID, then drops the cookie user's unread count.
            string sendKey = sendMessagesKey + message.SenderID;
            string receiveKey = receiveMessagesKey + message.ReceiverID;
            DataCache.Instance().Remove(sendKey);
            DataCache.Instance().Remove(receiveKey);
            ClearNewsMessagesCount();
        }

        /// <summary>
        /// 转义查询语句中的单引号
        /// </summary>
        private static string SqlEscape(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }

        public string GetReplayToUrl(string replayToMessageID)
        {

            if (String.IsNullOrEmpty(replayToMessageID))
            {
                throw new Exception("回复的信件不能为空");
            }
            // The reply form is under /Member for MemberType.T and under /SMember for
            // MemberType.S. Any other member type gets an empty string.
            MemberType mt = UserService.Instance().GetCurrentUserMemberType();
            if (mt == MemberType.T)
            {
                return "/Member/MessageWrite.aspx?MessageWriteState=" + (int)MessageWriteState.ReplyTo + "&ReplayToMessageID=" + replayToMessageID;
            }
            else if (mt == MemberType.S)
            {
                return "/SMember/MessageWrite.aspx?MessageWriteState=" + (int)MessageWriteState.ReplyTo + "&ReplayToMessageID=" + replayToMessageID;
            }
            else
            {
                return String.Empty;
            }

        }

        public string GetApplicationTeacherUrl(string teacherID)
        {

            return "/SMember/MessageWrite.aspx?MessageWriteState=" +  (int)MessageWriteState.OnlineApplication  + "&TeacherID=" + teacherID;
            
        }
        public string GetNewMessageUrl(string receiver)
        {
            if (String.IsNullOrEmpty(receiver))
            {
                throw new Exception("接收都不能为空！");
            }
            MemberType mt = UserService.Instance().GetCurrentUserMemberType();
            if (mt == MemberType.T)
            {
                // The receiver name is URL-encoded because it goes into the query string. The
                // form's mode is passed as the integer value of MessageWriteState.
                return "/Member/MessageWrite.aspx?MessageWriteState=" + (int)MessageWriteState.New + "&Receiver=" + HttpUtility.UrlEncode(receiver);
            }
            else if (mt == MemberType.S)
            {
                return "/SMember/MessageWrite.aspx?MessageWriteState=" + (int)MessageWriteState.New + "&Receiver=" + HttpUtility.UrlEncode(receiver);
            }
            else
            {
                return String.Empty;
            }



        }

        /// <summary>
        /// This is the row markup for BindList; GetMessageString fills each {name} placeholder by
        /// plain string replacement. {messageID} appears three times: in the row id, the detail
        /// link and the delete handler.
        /// </summary>
        string template = @"<tr id=""Message_ID_{messageID}"" bgcolor=""{bgcolor}"">
<td align=""center"">{IsNew}</td>
<td> <a href=""MessageDetail.aspx?ID={messageID}"">{subject}</a></td>
<td>{Sender}</td>
<td>{CreateDate}</td>
<td><img src=""/images/email3.jpg"" width=""13"" height=""15"" onclick=""Message.Del('{messageID}')"" style=""cursor:pointer;""/></td>
</tr>
";
        public string BindList(IList lists)
        {
            
            if (lists != null)
            {
                

                if (lists.Count > 0)
                {
                    StringBuilder result = new StringBuilder();
                    // The foreach casts each item to Message, so a list holding any other type
                    // throws InvalidCastException.
                    foreach (Message message in lists)
                    {
                        result.Append(GetMessageString(message));
                    }
                    return result.ToString();
                }
                else
                {
                    return String.Empty;
                }
            }
            else
            {
                return String.Empty;
            }
        }
        private string GetMessageString(Message message)
        {
            if (message == null)
                return String.Empty;
            string result = template;
            // Unread rows get a grey background and two icons, and read rows get white with one
            // icon. Any other state gets white with no icon.
            if (message.State == MessageState.Unread)
            {


                result = result.Replace("{bgcolor}", "#f5f5f5");
                result = result.Replace("{IsNew}", "<img src=\"/images/email1.jpg\" width=\"16\" height=\"16\" />" +
                    "<img src=\"/images/zhanneixin.gif\"/>");
            }
            else if (message.State == MessageState.ReadOld)
            {
                result = result.Replace("{bgcolor}", "#FFFFFF");
                result = result.Replace("{IsNew}", "<img src=\"/images/email2.jpg\" width=\"16\" height=\"16\" />");

            }
            else
            {
                result = result.Replace("{bgcolor}", "#FFFFFF");
                result = result.Replace("{IsNew}", "");
            }
            // Sender is HTML-encoded before insertion, while CreateDate and ID are inserted as
            // their ToString text.
            result = result.Replace("{Sender}", HttpUtility.HtmlEncode(message.Sender));
            // Subjects are stored with < and > already escaped.
            result = result.Replace("{subject}", HttpUtility.HtmlEncode(HttpUtility.HtmlDecode(message.Subject)));
            result = result.Replace("{CreateDate}", message.CreateDate.ToString());
            result = result.Replace("{messageID}", message.ID.ToString());
            return result;
        }

        /// <summary>
        /// 还原添加超链接
        /// </summary>
        public string ChangeAhref(string ahrefstring)
        {
            // Turns the {$ and #$} markers back into angle brackets, so {$a href=x#$} becomes <a
            // href=x>. A null argument throws NullReferenceException.
            return ahrefstring.Replace("{$", "<").Replace("#$}", ">");
        }
    }
}
