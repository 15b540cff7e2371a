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
        [System.Xml.Serialization.XmlInclude(typeof(BaiXing)), WebMethod]
        public IList BaiXing_Find(string HQLQuery)
        {
            PersistenceService service = PersistenceService.Instance();
            return service.Find(HQLQuery);
        }
        [WebMethod]
        public object Get(object the_object, object id)
        {
            try
            {
                Type objType = the_object.GetType();
                PersistenceService.Instance().Get(objType, id);
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }
        [WebMethod, System.Xml.Serialization.XmlInclude(typeof(object))]
        public IList Find(string HQLQuery)
        {
            PersistenceService service = PersistenceService.Instance();
            return service.Find(HQLQuery);

        }
        [WebMethod]
        public IList Find_2(int size, string HQLQuery)
        {
            PersistenceService service = PersistenceService.Instance();
            return service.Find(size, HQLQuery);
        }

        [WebMethod]
        public IList Find_4(int currentPage, int pageSize, string queryString, string OrderByStr)
        {
            PersistenceService service = PersistenceService.Instance();
            return service.Find(currentPage, pageSize, queryString, OrderByStr);
        }

        [WebMethod]
        public bool Save(object model)
        {
            try
            {
                PersistenceService.Instance().Save(model);
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }
        [WebMethod]
        public bool SaveOrUpdate(object model)
        {
            try
            {
                PersistenceService.Instance().SaveOrUpdate(model);
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }
    }
}
