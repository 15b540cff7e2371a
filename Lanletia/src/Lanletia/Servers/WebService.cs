/*
 * Exposes a SOAP web service over the shared PersistenceService instance, gated on the session.
 * Each data method first calls CheckAdmin, which needs a logged-in admin. It then passes the query
 * text or object straight to PersistenceService.Instance(). In the query methods the exception
 * from CheckAdmin or the query reaches the caller as a SOAP fault. Get, Save and SaveOrUpdate
 * catch every exception and report the failure only through their return value.
 */
namespace Lanletia.Servers
{
    using DomainModel.Entities;
    using MIROVIA.AF.Persistence;
    using System;
    using System.Collections;
    using System.Web.Services;

    [WebServiceBinding(ConformsTo = WsiProfiles.BasicProfile1_1), WebService(Namespace="http://tempuri.org/"), System.ComponentModel.ToolboxItem(false)]
    public class WebService : System.Web.Services.WebService
    {
        [WebMethod]
        public string HelloWorld()
        {
            return "Hello World";
        }
        /// <summary>
        /// XmlInclude tells the XML serializer about the BaiXing type, so BaiXing entities can be
        /// written inside the untyped IList result.
        /// </summary>
        [System.Xml.Serialization.XmlInclude(typeof(BaiXing)), WebMethod(EnableSession = true)]
        public IList BaiXing_Find(string HQLQuery)
        {
            CheckAdmin();
            PersistenceService service = PersistenceService.Instance();
            return service.Find(HQLQuery);
        }
        [WebMethod(EnableSession = true)]
        public object Get(object the_object, object id)
        {
            // Only the runtime type of the_object is used, to pick the entity type that is loaded
            // by id. Any failure, including a failed admin check, returns false instead of an
            // entity, so callers must check the type of the result.
            try
            {
                CheckAdmin();
                Type objType = the_object.GetType();
                return PersistenceService.Instance().Get(objType, id);
            }
            catch (Exception)
            {
                return false;
            }
        }
        [WebMethod(EnableSession = true), System.Xml.Serialization.XmlInclude(typeof(object))]
        public IList Find(string HQLQuery)
        {
            CheckAdmin();
            PersistenceService service = PersistenceService.Instance();
            return service.Find(HQLQuery);

        }
        [WebMethod(EnableSession = true)]
        public IList Find_2(int size, string HQLQuery)
        {
            CheckAdmin();
            PersistenceService service = PersistenceService.Instance();
            // The size value is passed ahead of the query text; PersistenceService decides what it
            // limits.
            return service.Find(size, HQLQuery);
        }

        [WebMethod(EnableSession = true)]
        public IList Find_4(int currentPage, int pageSize, string queryString, string OrderByStr)
        {
            CheckAdmin();
            PersistenceService service = PersistenceService.Instance();
            // Paging and ordering are handled inside PersistenceService; this method only forwards
            // the four values.
            return service.Find(currentPage, pageSize, queryString, OrderByStr);
        }

        [WebMethod(EnableSession = true)]
        public bool Save(object model)
        {
            // Returns true only when both the admin check and the save finish without throwing.
            try
            {
                CheckAdmin();
                PersistenceService.Instance().Save(model);
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }
        [WebMethod(EnableSession = true)]
        public bool SaveOrUpdate(object model)
        {
            // Same contract as Save: any exception, including a failed admin check, becomes false.
            try
            {
                CheckAdmin();
                PersistenceService.Instance().SaveOrUpdate(model);
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// 只应答已登录的后台管理员（同 AdminUtility.CheckAdmin 的 Session["SystemAdmin"]）
        /// </summary>
        private void CheckAdmin()
        {
            // Session is only available here because every calling method sets EnableSession =
            // true. A missing SystemAdmin entry means no admin has logged in during this session.
            if (Session["SystemAdmin"] == null)
            {
                throw new UnauthorizedAccessException("长时间未操作，请重新登录！");
            }
        }
    }
}
