/*
 * Drives the public site end to end over HTTP through a Site helper, checking pages, cookies and
 * database rows with NUnit. Each test makes its own names or rows with NewName so runs don't
 * collide, and deletes them again. Site.Scalar takes SQL with @p0, @p1 placeholders followed by
 * their values. Pages with server forms are fetched with Get before each PostBack, and the posted
 * reply is read from the return value or from site.Html. CookieValue reads what the site stored,
 * and AjaxLogin drives the plain-text Ajax login handler.
 */
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using NUnit.Framework;

namespace Tests
{
    /// <summary>Public site entry jobs: choose region (J1), home page (J2), log in / out (J3), teacher (J5) and student (J6) registration.</summary>
    [TestFixture]
    public class WebStartTests
    {
        /// <summary>
        /// Makes a name unlikely to repeat across runs. It is the prefix plus the first 8 hex
        /// digits of a fresh GUID, so "j3s" becomes something like "j3s4f0c9a1e", 11 characters.
        /// </summary>
        static string NewName(string prefix)
        {
            return prefix + Guid.NewGuid().ToString("N").Substring(0, 8);
        }

        /// <summary>
        /// Looks the cookie up in the site's cookie container under the Site.Web address. It
        /// returns null when the site never set it, so an assertion fails on the value instead of
        /// throwing.
        /// </summary>
        static string CookieValue(Site site, string name)
        {
            var cookie = site.Cookies.GetCookies(new Uri(Site.Web))[name];
            return cookie == null ? null : cookie.Value;
        }

        /// <summary>
        /// Posts the Ajax login form and returns the trimmed text reply. MemberType is sent only
        /// when type is given: without it the handler tries the teacher check and then the student
        /// check, and "S" goes straight to the student check.
        /// </summary>
        static string AjaxLogin(Site site, string name, string password, string type = null)
        {
            var form = new Dictionary<string, string> { { "UserName", name }, { "LoginPassword", password } };
            if (type != null) form["MemberType"] = type;
            return site.Post("/Ajax/Login.aspx", form).Trim();
        }

        [Test]
        public void J1_ChoosingACityLinkThenShanghaiSetsTheAreaAndShowsTheHomePage()
        {
            var site = new Site(Site.Web);
            StringAssert.Contains("SelectArea('广州市')", site.Get("/index.aspx"));
            // Flag=1 with a city name must answer OK and store that city's ID in the CityID
            // cookie, here 440100 for 广州市.
            StringAssert.Contains("OK", site.Get("/Ajax/SelectArea.aspx?Flag=1&Area=" + Uri.EscapeDataString("广州市")));
            Assert.AreEqual("440100", CookieValue(site, "CityID"));
            StringAssert.Contains("当前城市：广州市", site.Get("/Default.aspx"));

            site.Get("/index.aspx");
            // A separate Site asks for the city list of province 310000, which keeps this request
            // off the cookies of site. The reply must carry the pair 310100|上海市.
            StringAssert.Contains("310100|上海市", new Site(Site.Web).Get("/Ajax/Ajax.aspx?provinceid=310000"));
            // Posting both dropdowns with __EVENTTARGET Button1 is the full-page way to choose an
            // area, and both the ProvinceID and CityID cookies must follow.
            site.PostBack("/index.aspx", new Dictionary<string, string> { { "ddlProvince", "310000" }, { "ddlCity", "310100" }, { "__EVENTTARGET", "Button1" } });
            Assert.AreEqual("310000", CookieValue(site, "ProvinceID"));
            Assert.AreEqual("310100", CookieValue(site, "CityID"));
            StringAssert.Contains("当前城市：上海市", site.Html);
            // An empty Area must answer No rather than OK.
            StringAssert.Contains("No", site.Get("/Ajax/SelectArea.aspx?Flag=1&Area="));
        }

        [Test]
        public void J2_HomePageShowsNewestTeacherOrderAndNewsFromTheDatabase()
        {
            // A unique title and order ID let the test find its own rows on a shared database and
            // delete just those.
            var title = NewName("新闻");
            var orderId = NewName("J2");
            Site.Scalar("insert into News (Title, Type, NewsContent, IsDel) values (@p0, 2, 'x', 0)", title);
            Site.Scalar("insert into StudentOrder (ID, OrderID, UserName, Science, Grade) values (@p0, @p0, 'j2student', '初二数学', 0)", orderId);
            // Takes the teacher with the latest RegisterDate and keeps its current CanTeachScience
            // so that value can be put back.
            var teacherId = (string)Site.Scalar("select ID from Teacher order by RegisterDate desc limit 1");
            var subjects = Site.Scalar("select CanTeachScience from Teacher where ID=@p0", teacherId);
            // Sets that teacher's subject to the 钢琴 entry and touches LastModified; the regex
            // check below expects the teacher inside the 艺术教员 block.
            Site.Scalar("update Teacher set CanTeachScience=(select ID from CanTeachScience where CanTeachScienceName='钢琴'), LastModified=now() where ID=@p0", teacherId);
            var site = new Site(Site.Web);
            // The cache is cleared before Default.aspx is loaded, so the page reflects the rows
            // written just above.
            StringAssert.Contains("清空缓存", site.Get("/ClearCache.aspx?Pwd=CLEAR_CACHE_PASSWORD"));
            var html = site.Get("/Default.aspx");
            // Restoring the subject here, and deleting the test rows below, both happen before any
            // assertion, so a failed assertion does not leave the database changed.
            Site.Scalar("update Teacher set CanTeachScience=@p1 where ID=@p0", teacherId, subjects);
            // The lazy, single-line regex takes the markup from the 艺术教员 heading up to the next
            // <h3>. The teacher link must therefore sit inside that block, not just anywhere on
            // the page.
            StringAssert.Contains("Teacher_" + teacherId + ".htm", Regex.Match(html, "<h3>艺术教员</h3>(.*?)<h3>", RegexOptions.Singleline).Groups[1].Value);
            Site.Scalar("delete from News where Title=@p0", title);
            Site.Scalar("delete from StudentOrder where ID=@p0", orderId);
            StringAssert.Contains("当前城市：上海市", html);
            StringAssert.Contains(title, html);
            StringAssert.Contains("StudentOrderDetail.aspx?OrderID=" + orderId, html);
            StringAssert.Contains("初二数学", html);
            StringAssert.Contains("Teacher_" + teacherId + ".htm", html);
        }

        [Test]
        public void J3_StudentLogsInAndOutOnLoginPageAndThroughTheAjaxBox()
        {
            var name = NewName("j3s");
            // NewStudent registers the student and returns a Site holding that session; J6 checks
            // the registration itself.
            var site = Site.NewStudent(name, "pw1234");
            var id = Site.Scalar("select ID from Student where UserName=@p0", name).ToString();
            // Logging out first starts the test signed out. CheckLogin=1 must then return an empty
            // body, because no user ID cookie is left.
            StringAssert.Contains("安全退出！", site.Get("/LoginOut.aspx"));
            Assert.IsEmpty(site.Get("/Ajax/Login.aspx?CheckLogin=1").Trim());

            var form = new Dictionary<string, string> { { "UserType", "Student" }, { "UserName", "" }, { "UserPassword", "pw1234" }, { "Button1", "登录" } };
            site.Get("/Login.aspx");
            // A postback with __EVENTTARGET Button2 must bring up the form with a Password2 field.
            StringAssert.Contains("name=\"Password2\"", site.PostBack("/Login.aspx", new Dictionary<string, string> { { "__EVENTTARGET", "Button2" } }));
            site.Get("/Login.aspx");
            // An empty UserName must be refused even with the right password.
            StringAssert.Contains("请填写用户名", site.PostBack("/Login.aspx", form));
            form["UserName"] = name;
            form["UserPassword"] = "wrong";
            StringAssert.Contains("用户名或密码出错", site.PostBack("/Login.aspx", form));
            form["UserPassword"] = "pw1234";
            site.PostBack("/Login.aspx", form);
            // A good login on the page stores the student's numeric ID in the UserID cookie.
            Assert.AreEqual(id, CookieValue(site, "UserID"));
            StringAssert.StartsWith(name + "|登录成功|Student|", site.Get("/Ajax/Login.aspx?CheckLogin=1").Trim());
            site.Get("/LoginOut.aspx");

            // The handler answers an empty name with exactly this text. The wrong-password text
            // runs on past the compared words, hence AreEqual here and StartsWith on the next
            // line.
            Assert.AreEqual("用户不能为空", AjaxLogin(site, "", "pw1234"));
            StringAssert.StartsWith("用户名或密码出错", AjaxLogin(site, name, "wrong"));
            StringAssert.StartsWith(name + "|登录成功|Student|", AjaxLogin(site, name, "pw1234"));
            // The Ajax login must open the same session the student member pages use.
            StringAssert.Contains(name, site.Get("/SMember/index.aspx"));
            site.Get("/LoginOut.aspx");
            // MemberType S takes the student-only path and must give the same reply line.
            StringAssert.StartsWith(name + "|登录成功|Student|", AjaxLogin(site, name, "pw1234", "S"));
            StringAssert.StartsWith(name + "|登录成功|Student|", site.Get("/Ajax/Login.aspx?CheckLogin=1").Trim());
            Site.Scalar("delete from Student where UserName=@p0", name);
        }

        [Test]
        public void J5_TeacherRegistersWithPhotoLogsOutAndInAndSeesTheDashboard()
        {
            var name = NewName("j5t");
            var site = Site.InShanghai();
            StringAssert.Contains("/Register2.aspx", site.Get("/Register1.aspx"));
            // Fields ending in .x and .y are the click coordinates a browser sends for an image
            // button, so posting submitbtnR2.x and .y presses that button. The two passwords
            // differ on purpose for the first post.
            var step1 = new Dictionary<string, string> { { "UserName", name }, { "LoginPassword", "pw1234" }, { "LoginPassword2", "other" },
                { "rbnUserStanding", "1" }, { "submitbtnR2.x", "5" }, { "submitbtnR2.y", "5" } };
            site.Get("/Register2.aspx");
            StringAssert.Contains("两次输入的密码不一致", site.PostBack("/Register2.aspx", step1));
            step1["LoginPassword2"] = "pw1234";
            site.Get("/Register2.aspx");
            // With matching passwords, the reply must show the new user name.
            StringAssert.Contains(name, site.PostBack("/Register2.aspx", step1));

            // CanTeachScience and CanTeachAddress are comma-terminated lists, so "1,2," holds two
            // subject IDs and "徐汇区," holds one area.
            var profile = new Dictionary<string, string> {
                { "RealName", "王老师" }, { "RbnGender", "1" }, { "Birthday", "1995" }, { "Profession", "数学" }, { "ddlEducationDegree", "本科" },
                { "ddlProvince", "310000" }, { "ddlStanding", "大三学生" }, { "LiveAddress", "徐汇区" }, { "PhoneNumber", "13800000005" },
                { "Email", name + "@example.com" }, { "WorkAddress", "复旦大学" }, { "CanTeachScience", "1,2," }, { "Certification", "英语六级" },
                { "OnselfDescription", "认真负责" }, { "CanTeachAddress", "徐汇区," }, { "cblCanTeachType$0", "本人上门" },
                { "rblResumeStatus", "网站公开简历" }, { "ImageButton5.x", "5" }, { "ImageButton5.y", "5" } };
            // Each list is emptied in turn to hit its count check (1-15 subjects, then 1-18 areas)
            // and restored before the next case.
            profile["CanTeachScience"] = "";
            StringAssert.Contains("可教授科目 请保持在1-15个之间", site.PostBack("/RegisterEdit.aspx", profile));
            profile["CanTeachScience"] = "1,2,";
            profile["CanTeachAddress"] = "";
            StringAssert.Contains("可授课区域 请保持在1-18个之间", site.PostBack("/RegisterEdit.aspx", profile));
            profile["CanTeachAddress"] = "徐汇区,";
            // The successful post's page is read from site.Html and must link to the teacher
            // member home.
            site.PostBack("/RegisterEdit.aspx", profile);
            StringAssert.Contains("注册成功！", site.Html);
            StringAssert.Contains("/Member/T_index.aspx", site.Html);
            Assert.AreEqual("王老师", Site.Scalar("select RealName from Teacher where UserName=@p0", name));

            site.Get("/RegisterEdit.aspx");
            // The photo goes up as a multipart post with the JPEG in the photofile field and
            // Submit1 as the pressed button.
            site.PostBack("/RegisterEdit.aspx", new Dictionary<string, string> { { "Submit1", "上传照片" } }, "photofile", Jpeg());
            StringAssert.Contains("形象照片上传成功！", site.Html);
            var photo = (string)Site.Scalar("select Photo from Teacher where UserName=@p0", name);
            StringAssert.StartsWith("/UpdateFile/SmallPic/", photo);
            // The stored path is fetched with a plain HttpClient and must return more than 100
            // bytes, showing that an image file was written.
            Assert.Greater(new System.Net.Http.HttpClient().GetByteArrayAsync(Site.Web + photo).Result.Length, 100);

            StringAssert.Contains("安全退出！", site.Get("/LoginOut.aspx"));
            site.Get("/Login.aspx");
            // Logs back in as a Teacher through the login page form, after signing out above.
            site.PostBack("/Login.aspx", new Dictionary<string, string> { { "UserType", "Teacher" }, { "UserName", name }, { "UserPassword", "pw1234" }, { "Button1", "登录" } });
            var dashboard = site.Get("/Member/T_index.aspx");
            StringAssert.Contains("欢迎您，" + name, dashboard);
            StringAssert.Contains(photo, dashboard);
            site.Get("/Register4.aspx");
            var step4 = new Dictionary<string, string> { { "CanTeachScience", "1," }, { "CanTeachAddress", "徐汇区," }, { "Certification", "英语六级" },
                { "OnselfDescription", "认真负责" }, { "R4Submit.x", "5" }, { "R4Submit.y", "5" } };
            // A Register4 post without rblResumeStatus must raise the 简历状态 alert. The list count
            // checks then repeat as on RegisterEdit before the final post succeeds.
            StringAssert.Contains("alert('简历状态')", site.PostBack("/Register4.aspx", step4));
            step4["rblResumeStatus"] = "网站公开简历";
            step4["CanTeachScience"] = "";
            StringAssert.Contains("可教授科目 请保持在1-15个之间", site.PostBack("/Register4.aspx", step4));
            step4["CanTeachScience"] = "1,";
            step4["CanTeachAddress"] = "";
            StringAssert.Contains("可授课区域 请保持在1-18个之间", site.PostBack("/Register4.aspx", step4));
            step4["CanTeachAddress"] = "徐汇区,";
            StringAssert.Contains("注册成功！", site.PostBack("/Register4.aspx", step4));
            Site.Scalar("delete from Teacher where UserName=@p0", name);
        }

        [Test]
        public void J6_StudentRegistersAndSeesTheStudentDashboard()
        {
            var name = NewName("j6s");
            var site = Site.NewStudent(name, "pw1234");
            StringAssert.Contains("注册成功！", site.Html);
            StringAssert.Contains("/SMember/Default.aspx", site.Html);
            // The stored CityID must be 310100, the 上海市 ID seen in J1.
            Assert.AreEqual("310100", Site.Scalar("select CityID from Student where UserName=@p0", name).ToString());
            // SarialNumber is the column name as it stands; the dashboard must show its value.
            var serial = (string)Site.Scalar("select SarialNumber from Student where UserName=@p0", name);
            var dashboard = site.Get("/SMember/Default.aspx");
            StringAssert.Contains("欢迎您，" + name, dashboard);
            StringAssert.Contains(serial, dashboard);
            // Registering the same name a second time must be refused with the duplicate-name
            // message.
            StringAssert.Contains("用户名已经存在！", Site.NewStudent(name, "pw1234").Html);
            Site.Scalar("delete from Student where UserName=@p0", name);
            // A name wrapped in <b> tags checks that the home page HTML-encodes it, showing
            // &lt;b&gt;…&lt;/b&gt; as text instead of bold markup.
            var bold = "<b>" + NewName("j6b") + "</b>";
            StringAssert.Contains(System.Net.WebUtility.HtmlEncode(bold), Site.NewStudent(bold, "pw1234").Get("/Default.aspx"));
            Site.Scalar("delete from Student where UserName=@p0", bold);
        }

        /// <summary>
        /// Builds a 60 by 80 JPEG filled with SteelBlue for the photo upload. The Graphics is
        /// disposed before Save so the fill is done before encoding, and ToArray copies the bytes
        /// out before the stream is disposed.
        /// </summary>
        static byte[] Jpeg()
        {
            using (var bitmap = new System.Drawing.Bitmap(60, 80))
            using (var stream = new System.IO.MemoryStream())
            {
                using (var g = System.Drawing.Graphics.FromImage(bitmap)) g.Clear(System.Drawing.Color.SteelBlue);
                bitmap.Save(stream, System.Drawing.Imaging.ImageFormat.Jpeg);
                return stream.ToArray();
            }
        }
    }
}
