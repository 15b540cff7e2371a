using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Web;
using DomainModel.Entities;
using MIROVIA.AF.Cache;
using MIROVIA.AF.Persistence;
using MIROVIA.Enums;
using MIROVIA.Services;
using NUnit.Framework;

namespace Tests
{
    [TestFixture]
    public class DatabaseServicesTests
    {
        [OneTimeSetUp]
        public void HostConfiguration()
        {
            // Once an HttpContext exists, Mono's System.Web reads configuration as a hosted site's web.config only.
            string dir = Path.Combine(Path.GetTempPath(), "tutoring-tests-site");
            Directory.CreateDirectory(dir);
            File.Copy(AppDomain.CurrentDomain.SetupInformation.ConfigurationFile, Path.Combine(dir, "web.config"), true);
            AppDomain.CurrentDomain.SetData(".appPath", dir + Path.DirectorySeparatorChar);
            AppDomain.CurrentDomain.SetData(".appVPath", "/");
            AppDomain.CurrentDomain.SetData(".:!MonoAspNetHostedApp!:.", "yes");
        }

        [SetUp]
        public void SetUp()
        {
            HttpContext.Current = new HttpContext(new HttpRequest("", "http://127.0.0.1/", ""), new HttpResponse(new StringWriter()));
        }

        [TearDown]
        public void TearDown()
        {
            HttpContext.Current = null;
        }

        static string Unique(string prefix)
        {
            return prefix + Guid.NewGuid().ToString("N").Substring(0, 12);
        }

        static void DeleteWhere(string hql, object value)
        {
            IList list = PersistenceService.Instance().Find(hql, value);
            if (list != null && list.Count > 0)
                PersistenceService.Instance().DeleteAll(list);
        }

        [Test]
        public void TeacherRegistersThenLogsIn()
        {
            string name = Unique("t");
            string result;
            Teacher t = TeacherService.Instance().Add(name, Utility.Utility.MD5("pw123"), TeacherStanding.名校大学生, 310000, 310100, out result);
            long logins = t.LoginCount;
            try
            {
                Assert.AreEqual(t.ID, result);
                TeacherService.Instance().Add(name, Utility.Utility.MD5("other"), TeacherStanding.专业教师, 310000, 310100, out result);
                Assert.AreEqual("-1", result, "a taken user name is refused");

                Assert.AreEqual("-3", TeacherService.Instance().CheckTeacherLogin(name, "wrong"));
                Assert.AreEqual("-3", TeacherService.Instance().CheckTeacherLogin(name + "x", "pw123"));
                Assert.AreEqual(t.ID, TeacherService.Instance().CheckTeacherLogin(name, "pw123"));
                Assert.AreEqual(t.ID, HttpContext.Current.Response.Cookies["UserID"].Value);
                Assert.AreEqual(logins + 1, TeacherService.Instance().GetModelByID(t.ID).LoginCount);
            }
            finally
            {
                DeleteWhere("from Teacher where UserName=?", name);
                DeleteWhere("from LoginDetail where UserName like ?", name + "%");
            }
        }

        [Test]
        public void StudentRegistersThenLogsIn()
        {
            string name = Unique("s");
            StudentService ss = StudentService.Instance();
            Assert.IsNull(ss.GetStudentByUserName(name));
            Student study = new Student();
            study.CityID = 310100;
            study.ProvinceID = 310000;
            study.Email = name + "@example.com";
            study.Password = Utility.Utility.MD5("pw456");
            study.RealName = "张";
            study.RegisterIP = Utility.Utility.GetUserIP;
            study.StudentType = (StudentType)Enum.Parse(typeof(StudentType), Enum.GetNames(typeof(StudentType))[0]);
            study.UserName = name;
            ss.Save(study);
            try
            {
                Assert.Greater(study.ID, 0);
                Assert.AreEqual(study.ID, ss.GetStudentByUserName(name).ID);
                Assert.IsTrue(UserService.Instance().IsExistsEmail(study.Email));

                Assert.AreEqual("-3", ss.CheckStudentLogin(name, "wrong"));
                Assert.AreEqual("-2", ss.CheckStudentLogin(name, ""));
                Assert.AreEqual(study.ID.ToString(), ss.CheckStudentLogin(name, "pw456"));

                HttpContext.Current.Request.Cookies.Add(new HttpCookie("UserID", study.ID.ToString()));
                LoginDetail last = LoginDetailService.Instance().GetCurrentUserLoginDetail();
                Assert.AreEqual(name, last.UserName);
                Assert.IsTrue(last.IsOk);
                Assert.AreEqual(MemberType.S, last.Type);
            }
            finally
            {
                DeleteWhere("from Student where UserName=?", name);
                DeleteWhere("from LoginDetail where UserName=?", name);
            }
        }

        [Test]
        public void LoginDetailCountsAndTimesOnlySuccessfulLogins()
        {
            string name = Unique("l");
            try
            {
                LoginDetailService.Instance().Add(name, MemberType.T, true);
                LoginDetailService.Instance().Add(name, MemberType.T, true);
                LoginDetailService.Instance().Add(name, MemberType.T, false);
                Assert.AreEqual("2", LoginDetailService.Instance().GetLoginCount(name));
                DateTime last = DateTime.Parse(LoginDetailService.Instance().GetLastLoginTime(name));
                Assert.That(last, Is.EqualTo(DateTime.Now).Within(TimeSpan.FromMinutes(1)));
                Assert.AreEqual("", LoginDetailService.Instance().GetLastLoginTime(Unique("none")));
            }
            finally
            {
                DeleteWhere("from LoginDetail where UserName=?", name);
            }
        }

        [Test]
        public void FindPagesAndCountsTheTotal()
        {
            string prefix = Unique("pg");
            for (int i = 0; i < 5; i++)
            {
                NewsKeyword k = new NewsKeyword();
                k.Keyword = prefix + i;
                k.LinkUrl = "/";
                k.CreateDate = DateTime.Now;
                PersistenceService.Instance().Save(k);
            }
            try
            {
                int count = 0;
                IList page2 = PersistenceService.Instance().Find(2, 2, ref count, "from NewsKeyword k where k.Keyword like ?", new object[] { prefix + "%" }, "order by k.Keyword");
                Assert.AreEqual(5, count);
                CollectionAssert.AreEqual(new[] { prefix + 2, prefix + 3 }, page2.Cast<NewsKeyword>().Select(k => k.Keyword));
                count = 0;
                IList page3 = PersistenceService.Instance().Find(3, 2, ref count, "select k from NewsKeyword k where k.Keyword like '" + prefix + "%'", null, "order by k.Keyword desc");
                Assert.AreEqual(5, count);
                CollectionAssert.AreEqual(new[] { prefix + 0 }, page3.Cast<NewsKeyword>().Select(k => k.Keyword));
                DaoTemplate dao = new DaoTemplate();
                Assert.AreEqual(5, dao.GetRecordCount<NewsKeyword>("Keyword like '" + prefix + "%'"));
                Assert.AreEqual(5, dao.GetRecordCount<NewsKeyword>("Keyword like '" + prefix + "%'"), "a second count on the same instance");
            }
            finally
            {
                DeleteWhere("from NewsKeyword where Keyword like ?", prefix + "%");
            }
        }

        [Test]
        public void AreaLookupsReadTheSeededRegions()
        {
            DataCache.Instance().Remove("AreaService_");
            AreaService a = AreaService.Instance();
            Assert.AreEqual("上海市", a.GetProvinceNameByID(310000));
            Assert.AreEqual("未知省", a.GetProvinceNameByID(999999));
            Assert.AreEqual("上海市", a.GetCityNameByCityID(310100));
            Assert.AreEqual("310000", ProvinceService.Instance().GetProvinceID("上海市"));

            IList<string[]> provinces = a.GetAllProvinceID();
            Assert.IsTrue(provinces.Any(p => p[0] == "310000" && p[1] == "上海市"));
            Assert.IsFalse(provinces.Any(p => p[0] == "320000"), "closed provinces are not offered");
            CollectionAssert.AreEqual(new[] { "310100", "上海市" }, a.GetAllCityByProvince("310000").Single());

            string pid, cid;
            a.GetPidAid("上海", out pid, out cid);
            Assert.AreEqual(new[] { "310000", "310100" }, new[] { pid, cid });
            a.GetPidAid("江苏", out pid, out cid);
            Assert.AreEqual(new[] { "320000", "0" }, new[] { pid, cid });
            a.GetPidAid("火星", out pid, out cid);
            Assert.AreEqual(new[] { "0", "0" }, new[] { pid, cid });
        }

        [Test]
        public void NoticeListsLiveNewsButNotDeleted()
        {
            News live = new News { Title = Unique("n"), Type = NewsType.Notice };
            News gone = new News { Title = Unique("d"), Type = NewsType.Notice, IsDel = true };
            PersistenceService.Instance().Save(live);
            PersistenceService.Instance().Save(gone);
            try
            {
                DataCache.Instance().Remove("NewsNotice");
                string html = NewsService.Instance().GetNotice();
                StringAssert.Contains("<a href=\"/News_" + live.ID + ".htm\">·" + live.Title + "</a>", html);
                StringAssert.DoesNotContain("/News_" + gone.ID + ".htm", html);
            }
            finally
            {
                PersistenceService.Instance().Delete(live);
                PersistenceService.Instance().Delete(gone);
                DataCache.Instance().Remove("NewsNotice");
            }
        }

        [Test]
        public void DeletedAdminCannotLogIn()
        {
            SystemAdmin admin = new SystemAdmin { UserName = Unique("a"), UserPwd = Utility.Utility.MD5("pw"), IsDel = true };
            SystemAdminService.Instance().Add(admin);
            try
            {
                Assert.IsFalse(SystemAdminService.Instance().Login(admin.UserName, admin.UserPwd));
                admin.IsDel = false;
                SystemAdminService.Instance().Update(admin);
                Assert.IsTrue(SystemAdminService.Instance().Login(admin.UserName, admin.UserPwd));
            }
            finally
            {
                DeleteWhere("from SystemAdmin where UserName=?", admin.UserName);
            }
        }

        [Test]
        public void SubjectNamesMapBackToTheirIds()
        {
            string math = Site.Scalar("select ID from CanTeachScience where CanTeachScienceName='小学数学'").ToString();
            string both = math + "," + Site.Scalar("select ID from CanTeachScience where CanTeachScienceName='钢琴'");
            CanTeachScienceService service = CanTeachScienceService.Instance();
            Assert.AreEqual(math, service.GetCanTeachScienceID("小学—小学数学"));
            Assert.AreEqual(both, service.GetCanTeachScienceID(service.GetGetCanTeachScienceAllName(both)));
        }

        [Test]
        public void FavouritesListShowsTheMemberNameAsText()
        {
            Collection c = new Collection { ID = "1", CollectionUserID = "1", CollectionUserName = "<b>Bold</b>", CollectionUserType = MemberType.S };
            string html = CollectionService.Instance().BindList(new ArrayList { c });
            StringAssert.Contains(">&lt;b&gt;Bold&lt;/b&gt;</a>", html);
            StringAssert.DoesNotContain("<b>", html);
        }

        [Test]
        public void MusicTeacherListTakesTheAskedSize()
        {
            string subject = Unique("m"), result;
            for (int i = 0; i < 6; i++)
            {
                Teacher t = TeacherService.Instance().Add(subject + i, Utility.Utility.MD5("pw"), TeacherStanding.名校大学生, 310000, 310100, out result);
                t.CanTeachScience = subject;
                PersistenceService.Instance().SaveOrUpdate(t);
            }
            try
            {
                Assert.AreEqual(6, TeacherService.Instance().GetTeacherMusicList(6, subject).Count);
            }
            finally
            {
                DeleteWhere("from Teacher where CanTeachScience=?", subject);
            }
        }

        [Test]
        public void NewsKeywordsLinkEachOccurrenceOnce()
        {
            string word = Unique("kw");
            NewsKeyword longer = new NewsKeyword { Keyword = word + "长", LinkUrl = "/" + word, CreateDate = DateTime.Now };
            NewsKeyword shorter = new NewsKeyword { Keyword = word, LinkUrl = "/b", CreateDate = DateTime.Now.AddDays(-1) };
            PersistenceService.Instance().Save(longer);
            PersistenceService.Instance().Save(shorter);
            try
            {
                DataCache.Instance().Remove("NewsKeyword#GetAllNewsKeyword");
                string html = NewsKeywordService.Instance().ChangeNewsKeyword("学" + word + "长和" + word);
                Assert.AreEqual(2, html.Split(new[] { "<a " }, StringSplitOptions.None).Length - 1, html);
                StringAssert.Contains("<a href=\"/" + word + "\"", html);
            }
            finally
            {
                DeleteWhere("from NewsKeyword where Keyword like ?", word + "%");
                DataCache.Instance().Remove("NewsKeyword#GetAllNewsKeyword");
            }
        }

        [Test]
        public void ApplicationListsShowANewApplication()
        {
            string order = Unique("o"), teacher = Unique("ts");
            StudentOrderApplicationService service = StudentOrderApplicationService.Instance();
            try
            {
                service.Save(new StudentOrderApplication { OrderID = order, TeacherSerialNo = teacher });
                Assert.AreEqual(1, service.GetApplicationsByOrderID(order).Count);
                Assert.AreEqual(1, service.GetApplicationsByTeacherSerialNo(teacher).Count);
                service.Save(new StudentOrderApplication { OrderID = order, TeacherSerialNo = teacher });
                Assert.AreEqual(2, service.GetApplicationsByOrderID(order).Count);
                Assert.AreEqual(2, service.GetApplicationsByTeacherSerialNo(teacher).Count);
            }
            finally
            {
                DeleteWhere("from StudentOrderApplication where OrderID=?", order);
            }
        }

        static bool ProvinceOpen(string pid)
        {
            return ProvinceService.Instance().GetOpenProvinceList().Cast<Province>().Any(p => p.ProvinceID.ToString() == pid);
        }

        static IEnumerable<int> OpenCities(string pid)
        {
            return CityService.Instance().GetOpenCityList(pid).Cast<City>().Select(c => c.CityID).OrderBy(c => c);
        }

        [Test]
        public void ProvincesAndCitiesOpenAndClose()
        {
            Province before = ProvinceService.Instance().GetProvinceByPID("320000");
            IList citiesBefore = CityService.Instance().GetCitysByFather("320000");
            try
            {
                ProvinceService.Instance().CloseProvince("320000");
                Assert.IsFalse(ProvinceOpen("320000"));
                CollectionAssert.IsEmpty(OpenCities("320000"));

                Assert.IsTrue(CityService.Instance().OpenCity("320100"));
                Assert.IsTrue(ProvinceOpen("320000"), "opening a city opens its province");
                CollectionAssert.AreEqual(new[] { 320100 }, OpenCities("320000"));

                Assert.IsTrue(CityService.Instance().CloseCity("320100"));
                CollectionAssert.IsEmpty(OpenCities("320000"));
                Assert.IsTrue(ProvinceOpen("320000"));

                CityService.Instance().OpenCity("320500");
                Assert.IsTrue(ProvinceService.Instance().CloseProvince("320000"));
                Assert.IsFalse(ProvinceOpen("320000"));
                CollectionAssert.IsEmpty(OpenCities("320000"), "closing a province closes its cities");

                Assert.IsTrue(ProvinceService.Instance().OpenProvince("320000"));
                Assert.IsTrue(ProvinceOpen("320000"));
                Assert.IsFalse(ProvinceService.Instance().OpenProvince("999999"));
                Assert.IsFalse(CityService.Instance().CloseCity("999999"));
            }
            finally
            {
                ProvinceService.Instance().Save(before);
                foreach (City c in citiesBefore)
                    CityService.Instance().Save(c);
            }
        }
    }
}
