/*
 * Holds one NHibernate session factory for the application domain, built on first use of the
 * class, and hands out sessions from it.
 */
using System;
using NHibernate.Cfg;
using NHibernate;


namespace MIROVIA.AF.Persistence
{
    public sealed class NHibernateHelper
    {
        private static readonly ISessionFactory sessionFactory;

        /// <summary>
        /// Configures log4net first, then builds the factory, both from files under
        /// bin\NHibernateConfig; if either step throws, every later use of the class fails with
        /// TypeInitializationException.
        /// </summary>
        static NHibernateHelper()
        {
            string basepath = AppDomain.CurrentDomain.BaseDirectory;
            System.IO.FileInfo fileInfo = new System.IO.FileInfo(basepath + @"bin\NHibernateConfig\log4net.cfg.xml");
            log4net.Config.XmlConfigurator.Configure(fileInfo);        //读取日志配置文件
            //装载hibernate配置文件
            sessionFactory = new Configuration().Configure(basepath + @"bin\NHibernateConfig\hibernate.cfg.xml").BuildSessionFactory();
        } 

        public static ISession GetCurrentSession()
        {
            // A new session on every call, owned and closed by the caller.
            return sessionFactory.OpenSession();
        }

        public static void CloseSessionFactory()
        {
            if (sessionFactory != null)
            {
                sessionFactory.Close();
            }
        }

        public static ISessionFactory GetSessionFactory
        {
            get { return sessionFactory; }
        }
    }
}
