/*
 * NUnit tests that act as a browser against the public site through Site, one test per visitor
 * job. Each test creates its own uniquely named users, orders, news or links, either by posting
 * real forms or by inserting rows with Site.Scalar. It checks the pages and database rows that
 * result, then deletes what it added. Some tests also read files that the web app writes under its
 * source folder, such as pickup-folder mails and sitemaps, located through WebRoot. Many tests
 * also check that markup supplied in data or query strings comes back HTML-encoded.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using NUnit.Framework;

namespace Tests
{
    /// <summary>Public site: browsing and visitor jobs J4, J7-J11, J18-J22.</summary>
    [TestFixture]
    public class WebBrowseTests
    {
        static string Unique(string prefix)
        {
            // The prefix plus the first 8 hex digits of a new GUID, for example "fp" + "3f2a9c1d",
            // which keeps names apart between runs.
            return prefix + Guid.NewGuid().ToString("N").Substring(0, 8);
        }

        static string WebRoot()
        {
            // Climbs up from the test output folder until one of the ancestors contains a Web
            // folder; the web app's files are under Web/src.
            var dir = new DirectoryInfo(TestContext.CurrentContext.TestDirectory);
            while (!Directory.Exists(Path.Combine(dir.FullName, "Web"))) dir = dir.Parent;
            return Path.Combine(dir.FullName, "Web", "src");
        }

        /// <summary>The student posts an order through CommitOrders and gets its order number back.</summary>
        static string PostOrder(Site student, string science, string price)
        {
            // The form is read first so that its hidden fields are posted back.
            student.Get("/SMember/CommitOrders.aspx");
            student.PostBack("/SMember/CommitOrders.aspx", new Dictionary<string, string> {
                { "ctl00$ContentPlaceHolder1$Tel", "13800000000" }, { "ctl00$ContentPlaceHolder1$Grade", "8" },
                { "ctl00$ContentPlaceHolder1$Science", science }, { "ctl00$ContentPlaceHolder1$Price", price },
                { "ctl00$ContentPlaceHolder1$Address", "徐汇区" }, { "ctl00$ContentPlaceHolder1$Others", "周末上课" },
                { "ctl00$ContentPlaceHolder1$rblistIsPublic", "1" }, { "ctl00$ContentPlaceHolder1$Submit1", "提交订单" } });
            // Science is unique per test, so it finds this order; the result is null if the site
            // refused the order.
            return (string)Site.Scalar("select OrderID from StudentOrder where Science=@p0", science);
        }

        [Test]
        public void J4_ForgottenPasswordIsResetThroughTheMailedLink()
        {
            var name = Unique("fp");
            Site.NewStudent(name, "pw123456");
            var site = new Site(Site.Web);
            site.Get("/forgetpassword.aspx");
            // An unknown user name must be rejected before the real one is tried.
            site.PostBack("/forgetpassword.aspx", new Dictionary<string, string> { { "userName", Unique("nobody") }, { "Submit2", "发送邮件" } });
            StringAssert.Contains("不存在此用户名", site.Html);
            // Only mail files written at or after this moment, with two seconds of slack, are
            // searched, so mail left by earlier runs is skipped.
            var sent = DateTime.Now.AddSeconds(-2);
            site.Get("/forgetpassword.aspx");
            site.PostBack("/forgetpassword.aspx", new Dictionary<string, string> { { "userName", name }, { "Submit2", "发送邮件" } });
            StringAssert.Contains("邮件已发送", site.Html);
            var mails = new DirectoryInfo(Path.Combine(WebRoot(), "App_Data", "Mail"));
            string link = null;
            // Polls up to 20 times at 500 ms, about ten seconds, while the mail is written.
            // Matching on the name followed by "&" keeps a longer user name from matching.
            for (int i = 0; i < 20 && link == null; i++, System.Threading.Thread.Sleep(500))
                link = mails.GetFiles("*.eml").Where(f => f.LastWriteTime >= sent).Select(f => MailLink(File.ReadAllText(f.FullName)))
                    .FirstOrDefault(l => l.Contains("username=" + name + "&"));
            Assert.IsNotNull(link, "no mail with the link");
            // A changed key and a changed user name must each be refused with the same message.
            StringAssert.Contains("传入参数与网站提供的链接参数不符", site.Get(link.Replace("&key=", "&key=0")));
            StringAssert.Contains("传入参数与网站提供的链接参数不符", site.Get(link.Replace("username=" + name, "username=" + name + "x")), "the link is for its own user");
            site.Get(link);
            // The link page was just read, so its hidden fields go back with the new password.
            site.PostBack(link, new Dictionary<string, string> { { "pwd1", "newpw789" }, { "pwd2", "newpw789" }, { "Submit1", "修改密码" } });
            StringAssert.Contains("修改成功", site.Html);
            site.Get("/Login.aspx");
            site.PostBack("/Login.aspx", new Dictionary<string, string> {
                { "UserType", "Student" }, { "UserName", name }, { "UserPassword", "newpw789" }, { "Button1", "登录" } });
            // The member page shows the name only if the login with the new password worked.
            StringAssert.Contains(name, site.Get("/SMember/StudentInfo.aspx"));
        }

        /// <summary>The forgetpassword link in a mail written by the pickup folder (a base64 body).</summary>
        static string MailLink(string eml)
        {
            // Headers end at the first blank line; only the block after it is taken as the body.
            var parts = Regex.Split(eml, "\r?\n\r?\n");
            var base64 = parts.Length < 2 ? "" : Regex.Replace(parts[1], "\\s", "");
            // A length that is not a multiple of 4 would make FromBase64String throw, so the mail
            // is skipped and picked up on a later poll.
            if (base64.Length % 4 != 0) return "";  // still being written
            var body = System.Text.Encoding.UTF8.GetString(Convert.FromBase64String(base64));
            return Regex.Match(System.Net.WebUtility.HtmlDecode(body), "/forgetpassword\\.aspx\\?[^\"<\\s]+").Value;
        }

        /// <summary>The value the Ajax/Select pop-up puts into the search box when the person clicks the entry showing text.</summary>
        static string Pick(Site site, string flag, string text)
        {
            var popup = site.Get("/Ajax/Select.aspx?Flag=" + flag);
            // Captures the third argument of the SetReturnValue call whose link text is exactly
            // text; returns an empty string if no entry matches.
            return Regex.Match(popup, "SetReturnValue\\('" + flag + "','\\w+','([^']+)'\\);\">" + text + "<").Groups[1].Value;
        }

        [Test]
        public void J7_SearchBySubjectAndAreaFindsTheNewTeacherAndBothDetailUrlsShowIt()
        {
            var name = Unique("tf");
            var teacher = Site.NewTeacher(name, "pw123456");
            var id = (string)Site.Scalar("select ID from Teacher where UserName=@p0", name);
            // Markup is stored in the profile fields to check that the pages encode it.
            Site.Scalar("update Teacher set Profession='<b>数学</b>', QQNumber='<b>7</b>' where ID=@p0", id);
            var visitor = Site.InShanghai();
            var subject = Pick(visitor, "CanTeachScience", "小学数学");
            var area = Pick(visitor, "select_Area", "徐汇区");
            visitor.Get("/TeacherList.aspx");
            // The search is posted as the header search button's event target, with the values the
            // pop-ups return.
            visitor.PostBack("/TeacherList.aspx", new Dictionary<string, string> {
                { "__EVENTTARGET", "head$imageField1" }, { "CanTeachScience", subject }, { "select_Area", area } });
            StringAssert.Contains("Teacher_" + id + ".htm", visitor.Html);
            StringAssert.Contains("耐心细致" + name, visitor.Html);
            StringAssert.Contains("&lt;b&gt;数学", visitor.Html);
            // Every image the list page refers to is fetched; Get throws if one is missing.
            foreach (Match image in Regex.Matches(visitor.Html, "src=\"(images/[^\"]+)\""))
                visitor.Get("/" + image.Groups[1].Value);
            // The same subject in a different district must not list the teacher.
            visitor.Get("/TeacherList.aspx?CanTeachScience=" + Uri.EscapeDataString(subject) + "&select_Area=" + Uri.EscapeDataString(Pick(visitor, "select_Area", "黄浦区")));
            StringAssert.DoesNotContain("Teacher_" + id + ".htm", visitor.Html);
            foreach (var url in new[] { "/TeacherDetail.aspx?ID=" + id, "/Teacher_" + id + ".htm" })
            {
                var html = visitor.Get(url);
                StringAssert.Contains("用户名：" + name, html);
                StringAssert.Contains("耐心细致" + name, html);
                StringAssert.Contains("小学数学", html);
                StringAssert.Contains("&lt;b&gt;数学&lt;/b&gt;", html);
            }
            // A logged-in member sees the contact number percent-encoded in the link and
            // HTML-encoded in its text.
            StringAssert.Contains("uin=%3cb%3e7%3c%2fb%3e&", teacher.Get("/Teacher_" + id + ".htm"), "contacts show to members");
            StringAssert.Contains(">&lt;b&gt;7&lt;/b&gt;</a>", teacher.Html);
            // The cache is cleared so the home page is rebuilt from the current data.
            visitor.Get("/ClearCache.aspx?Pwd=CLEAR_CACHE_PASSWORD");
            StringAssert.Contains("&lt;b&gt;数", visitor.Get("/Default.aspx"));
            var tag = Unique("pg");
            // The 21 bare teacher rows make sure there are enough records to span more than one
            // page.
            for (int i = 0; i < 21; i++) Site.Scalar("insert into Teacher (ID, UserName, ProvinceID, CityID) values (@p0, @p0, 310000, 310100)", tag + i);
            visitor.Get("/TeacherList.aspx");
            visitor.PostBack("/TeacherList.aspx", new Dictionary<string, string> { { "ImageButton_40.x", "1" }, { "ImageButton_40.y", "1" } });
            visitor.PostBack("/TeacherList.aspx", new Dictionary<string, string> { { "txtJumpTo", "1" }, { "btnGo", "GO" } });
            // The rows are deleted right after the paged list is read; the page already in Html is
            // what is checked below.
            Site.Scalar("delete from Teacher where ID like concat(@p0, '%')", tag);
            var total = int.Parse(Regex.Match(visitor.Html, "lblTotalRecord\">(\\d+)<").Groups[1].Value);
            // The page count must equal the total rounded up over 40: for example 85 records give
            // (85 + 39) / 40 = 3.
            StringAssert.Contains("lblPageInfo\">" + (total + 39) / 40 + "<", visitor.Html);
        }

        [Test]
        public void J8_VisitorsMessageToATeacherIsStored()
        {
            var name = Unique("tm");
            Site.NewTeacher(name, "pw123456");
            // The teacher's serial number, read from the SarialNumber column, is what
            // Send_Mail.aspx takes.
            var serial = (string)Site.Scalar("select SarialNumber from Teacher where UserName=@p0", name);
            var visitor = new Site(Site.Web);
            var fields = new Dictionary<string, string> {
                { "UserName", "家长" + name }, { "Gender", "女" }, { "Email", "p@example.com" }, { "Tel", "" }, { "Phone", "" },
                { "Address", "徐汇区" }, { "Message", "想请您教数学" }, { "Image1.x", "1" }, { "Image1.y", "1" } };
            StringAssert.Contains(serial, visitor.Get("/Send_Mail.aspx?TeacherNo=" + serial));
            // With both phone fields empty, the message must be refused.
            StringAssert.Contains("请填写您的电话", visitor.PostBack("/Send_Mail.aspx?TeacherNo=" + serial, fields));
            fields["Tel"] = "021-12345678";
            // The form is read again so the retry posts fresh hidden fields.
            visitor.Get("/Send_Mail.aspx?TeacherNo=" + serial);
            StringAssert.Contains("发送成功", visitor.PostBack("/Send_Mail.aspx?TeacherNo=" + serial, fields));
            Assert.AreEqual("想请您教数学", Site.Scalar("select Message from SendMail where ReciveTeacherSarialNumber=@p0 and UserName=@p1", serial, "家长" + name));
            Site.Scalar("delete from SendMail where ReciveTeacherSarialNumber=@p0", serial);
            // Markup in the TeacherNo query value must come back encoded.
            StringAssert.Contains("&lt;b&gt;Bold", visitor.Get("/Send_Mail.aspx?TeacherNo=" + Uri.EscapeDataString("<b>Bold</b>")));
        }

        [Test]
        public void J9_NewOrderIsInTheOrderListAndItsDetail()
        {
            var science = Unique("数学");
            var orderId = PostOrder(Site.NewStudent(Unique("so"), "pw123456"), science, "120");
            var visitor = Site.InShanghai();
            visitor.Get("/StudentList.aspx");
            visitor.PostBack("/StudentList.aspx", new Dictionary<string, string> {
                { "StudentOrderScience", science }, { "head$Image2.x", "1" }, { "head$Image2.y", "1" } });
            StringAssert.Contains("StudentOrderDetail.aspx?OrderID=" + orderId, visitor.Html);
            var html = visitor.Get("/StudentOrderDetail.aspx?OrderID=" + orderId);
            StringAssert.Contains(science, html);
            StringAssert.Contains("周末上课", html);
            StringAssert.Contains("ApplicationStudentOrder.aspx?OrderID=" + orderId, html);
            // The first order is deleted before the second part, so the list below shows only the
            // bold order.
            Site.Scalar("delete from StudentOrder where OrderID=@p0", orderId);
            var bold = "<b>" + science + "</b>";
            var boldName = "<b>" + Unique("sb") + "</b>";
            // Both the subject and the student's user name carry markup here.
            PostOrder(Site.NewStudent(boldName, "pw123456"), bold, "120");
            visitor.Get("/ClearCache.aspx?Pwd=CLEAR_CACHE_PASSWORD");
            html = visitor.Get("/StudentList.aspx");
            // Cleanup runs before the asserts, so the row is gone even if one of them fails.
            Site.Scalar("delete from StudentOrder where Science=@p0", bold);
            StringAssert.DoesNotContain(bold, html);
            StringAssert.Contains("&lt;b&gt;" + science, html);
            // The user name must appear URL-encoded inside the collection link.
            StringAssert.Contains("collectionUserName=" + System.Web.HttpUtility.UrlEncode(boldName) + "\"", html);
        }

        [Test]
        public void J10_StudentPostsAndEditsAnOrderAndAPriceMustBeANumber()
        {
            var name = Unique("se");
            var student = Site.NewStudent(name, "pw123456");
            var science = Unique("英语");
            // A non-numeric price stores no order, so the lookup returns null.
            Assert.IsNull(PostOrder(student, science, "很多"));
            StringAssert.Contains("报酬只能填写数字", student.Html);
            var orderId = PostOrder(student, science, "150");
            StringAssert.Contains("订单已经发布成功", student.Html);
            var edit = "/SMember/CommitOrders.aspx?F=Edit&OrderID=" + orderId;
            StringAssert.Contains(science, student.Get(edit));
            student.PostBack(edit, new Dictionary<string, string> {
                { "ctl00$ContentPlaceHolder1$Tel", "13800000000" }, { "ctl00$ContentPlaceHolder1$Grade", "9" },
                { "ctl00$ContentPlaceHolder1$Science", science + "口语" }, { "ctl00$ContentPlaceHolder1$Price", "180" },
                { "ctl00$ContentPlaceHolder1$rblistIsPublic", "1" }, { "ctl00$ContentPlaceHolder1$Submit1", "提交订单" } });
            StringAssert.Contains("修改成功", student.Html);
            // The price column comes back as a decimal, hence 180m; the row must also match the
            // new subject and the owner.
            Assert.AreEqual(180m, Site.Scalar("select Price from StudentOrder where OrderID=@p0 and Science=@p1 and UserName=@p2", orderId, science + "口语", name));
            // A Site without a login gets the login prompt instead of the order form.
            StringAssert.Contains("发布订单前请先登录学员账号", new Site(Site.Web).Get("/SMember/CommitOrders.aspx"));
            Site.Scalar("delete from StudentOrder where OrderID=@p0", orderId);
        }

        [Test]
        public void J11_LoggedInTeacherAppliesForAnOrderOnce()
        {
            var orderId = PostOrder(Site.NewStudent(Unique("sa"), "pw123456"), Unique("物理"), "100");
            var name = Unique("ta");
            var teacher = Site.NewTeacher(name, "pw123456");
            var page = "/ApplicationStudentOrder.aspx?OrderID=" + orderId;
            StringAssert.Contains(orderId, teacher.Get(page));
            teacher.PostBack(page, new Dictionary<string, string> {
                { "inTitle", "申请" + name }, { "inContent", "我能教物理" }, { "cbIsAgree", "on" }, { "button.x", "1" }, { "button.y", "1" } });
            StringAssert.Contains("您的申请已发送成功", teacher.Html);
            Assert.AreEqual("我能教物理", Site.Scalar("select Content from StudentOrderApplication where OrderID=@p0 and UserName=@p1", orderId, name));
            // Reading the page again must show that this teacher has already applied.
            StringAssert.Contains("您之前已经对此订单申请过了", teacher.Get(page));
            StringAssert.Contains("&lt;b&gt;" + orderId, teacher.Get("/ApplicationStudentOrder.aspx?OrderID=" + Uri.EscapeDataString("<b>" + orderId + "</b>")));
            Site.Scalar("delete from StudentOrderApplication where OrderID=@p0", orderId);
            Site.Scalar("delete from StudentOrder where OrderID=@p0", orderId);
        }

        [Test]
        public void J18_NewsAddedInTheDatabaseShowsInTheListAndDetail()
        {
            var title = Unique("新闻");
            // IsChecked is set to 1 and AddTime is the current time when the news row is inserted.
            Site.Scalar("insert into News (Title, Type, NewsContent, Author, Editor, IsChecked, AddTime) values (@p0, 2, @p1, 'admin', 'admin', 1, now())", title, "<p>内容" + title + "</p>");
            var id = Site.Scalar("select ID from News where Title=@p0", title).ToString();
            var visitor = Site.InShanghai();
            StringAssert.Contains("News_" + id + ".htm", visitor.Get("/NewsList.aspx"));
            StringAssert.Contains("内容" + title, visitor.Get("/NewsDetail.aspx?ID=" + id));
            StringAssert.Contains("内容" + title, visitor.Get("/News_" + id + ".htm"));
            // The two detail views above, by query string and by .htm URL, each add one hit, so
            // the count is 2.
            Assert.AreEqual(2, Convert.ToInt32(Site.Scalar("select Hits from News where ID=@p0", id)));
            // An ID 100000 past the new one must show the not-found message.
            StringAssert.Contains("新闻不存在或已经被删除", visitor.Get("/NewsDetail.aspx?ID=" + (int.Parse(id) + 100000)));
            // A bare client with no cookies must get 404 for a non-numeric news URL.
            Assert.AreEqual(System.Net.HttpStatusCode.NotFound, new System.Net.Http.HttpClient().GetAsync(Site.Web + "/News_first.htm").Result.StatusCode);
            Site.Scalar("delete from News where ID=@p0", id);
        }

        [Test]
        public void J19_FriendLinkApplicationIsStored()
        {
            var web = Unique("站点");
            var visitor = new Site(Site.Web);
            var fields = new Dictionary<string, string> {
                { "WebName", web }, { "Url", "www.example.com" }, { "userName", "站长" }, { "email", "w@example.com" },
                { "tel", "021-1234567" }, { "title", "教育网站" }, { "qqmsn", "12345" }, { "Submit1", "提交申请" } };
            visitor.Get("/Friendlink.aspx");
            // A URL with no scheme is refused.
            StringAssert.Contains("网站网址格式不对", visitor.PostBack("/Friendlink.aspx", fields));
            fields["Url"] = "http://www.example.com";
            visitor.Get("/Friendlink.aspx");
            StringAssert.Contains("您的申请已经提交成功", visitor.PostBack("/Friendlink.aspx", fields));
            // The stored application must have the corrected URL and be marked as new.
            Assert.AreEqual("http://www.example.com", Site.Scalar("select URL from Friendlink where WebName=@p0 and IsNew=1", web));
            Site.Scalar("delete from Friendlink where WebName=@p0", web);
        }

        [Test]
        public void J20_SiteMapAndFeesPagesRender()
        {
            var visitor = Site.InShanghai();
            StringAssert.Contains("<h3>网站地图</h3>", visitor.Get("/SiteMap.aspx"));
            StringAssert.Contains("<h3>收费标准</h3>", visitor.Get("/zifei.aspx"));
        }

        [Test]
        public void J21_PromotionLinkCountsAVisitAndShowsTheHomePage()
        {
            var note = Unique("推广");
            // The promotion row starts with PV at 0, so exactly one visit is expected below.
            Site.Scalar("insert into Promotion (PromotionUrl, PV, Notes) values ('', 0, @p0)", note);
            var id = Site.Scalar("select ID from Promotion where Notes=@p0", note).ToString();
            var home = Site.InShanghai().Get("/Promotion.aspx?id=" + id);
            StringAssert.Contains("最新学员订单", home);
            // The home page must be rendered exactly once inside the response.
            Assert.AreEqual(1, Regex.Matches(home, "<html").Count);
            Assert.AreEqual(1, Convert.ToInt32(Site.Scalar("select PV from Promotion where ID=@p0", id)));
            Site.Scalar("delete from Promotion where ID=@p0", id);
        }

        [Test]
        public void J22_SitemapIsWrittenAndCacheAndCookiesAreCleared()
        {
            // Sitemap files written by this test must have timestamps at or after this moment,
            // with two seconds of slack.
            var started = DateTime.Now.AddSeconds(-2);
            var title = Unique("地图");
            Site.Scalar("insert into News (Title, Type, NewsContent, AddTime) values (@p0, 2, 'x', now())", title);
            var newsId = Site.Scalar("select ID from News where Title=@p0", title);
            // The wrong password must not get the confirmation text.
            StringAssert.DoesNotContain("清空缓存", new Site(Site.Web).Get("/ClearCache.aspx?Pwd=wrong"));
            StringAssert.Contains("清空缓存", new Site(Site.Web).Get("/ClearCache.aspx?Pwd=CLEAR_CACHE_PASSWORD"));
            var html = new Site(Site.Web).Get("/BuildGoogleSitemap.aspx");
            // The news row is deleted before the asserts; the sitemap has already been written
            // from it.
            Site.Scalar("delete from News where ID=@p0", newsId);
            StringAssert.Contains("Google 生成成功", html);
            StringAssert.Contains("Baidu 生成成功", html);
            foreach (var file in new[] { "GoogleSitemaps.xml", "sitemap_baidu.xml" })
                Assert.GreaterOrEqual(File.GetLastWriteTime(Path.Combine(WebRoot(), file)), started, file);
            // The Baidu sitemap must list the new news item under its absolute .htm URL.
            StringAssert.Contains("<link>" + Site.Web + "/News_" + newsId + ".htm</link>", File.ReadAllText(Path.Combine(WebRoot(), "sitemap_baidu.xml")));
            var visitor = Site.InShanghai();
            StringAssert.Contains("清除成功", visitor.Get("/ClearCookies.aspx"));
            var province = visitor.Cookies.GetCookies(new Uri(Site.Web))["ProvinceID"];
            // After clearing, the ProvinceID cookie must be gone or empty.
            Assert.IsTrue(province == null || province.Value == "", "ProvinceID cookie still set");
        }
    }
}
