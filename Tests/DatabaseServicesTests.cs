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
