/*
 * End-to-end tests that drive the back-office pages over HTTP as a logged-in admin, assert on the
 * messages in the returned HTML, and check or tidy the database directly with Site.Scalar. Each
 * test makes its own records under names made unique by Tag, walks one feature through add, list,
 * edit and delete, and checks the effect on public or teacher pages where there is one. Submit
 * builds its post from site.Html, so each form is fetched with Get before it is submitted. Rows
 * the pages only mark as deleted are removed by SQL at the end.
 */
using System;
using System.Collections.Generic;
using System.Net;
using System.Text.RegularExpressions;
using NUnit.Framework;

namespace Tests
{
    /// <summary>Back office: news (A4), keywords (A5), teachers (A6), attestation (A7), orders (A8),
    /// appointment requests (A9), site messages (A10).</summary>
    [TestFixture]
    public class AdminContentTests
    {
        /// <summary>
        /// Takes the first 8 hex digits of a new GUID, so names such as "新闻" plus 8 digits do not
        /// clash with rows left from earlier runs.
        /// </summary>
        static string Tag() { return Guid.NewGuid().ToString("N").Substring(0, 8); }

        static string Submit(Site site, string path, params string[] pairs)
        {
            // Site.Form receives the page last loaded into site.Html and the name/value pairs,
            // which are given as alternating arguments.
            return site.PostBack(path, Site.Form(site.Html, pairs));
        }

        static string AddNews(Site admin, string title, string body)
        {
            admin.Get("/News_Add.aspx");
            Submit(admin, "/News_Add.aspx", "txtTitle", title, "ddlNewsType", "News", "txtNewsContent", body, "btnAdd", "提交");
            StringAssert.Contains("添加成功", admin.Html);
            // The new row is found by its unique title to get the ID used in later URLs.
            return Site.Scalar("select ID from News where Title=@p0", title).ToString();
        }

        static string AddTeacher(Site admin, string name)
        {
            admin.Get("/UserInfo_Add.aspx");
            // Both password fields carry the same value, and TeacherLogIn signs in with that
            // password.
            Submit(admin, "/UserInfo_Add.aspx", "txtUserName", name, "txtLoginPassword1", "pw1234", "txtLoginPassword2", "pw1234",
                "txtEmail", name + "@example.com", "txtRealName", "张" + name, "inputRegisterDate", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"), "btnAdd", "提交");
            StringAssert.Contains("添加成功", admin.Html);
            // The Teacher ID is cast straight to string, while the News ID has ToString() called
            // on it.
            return (string)Site.Scalar("select ID from Teacher where UserName=@p0", name);
        }

        static Site TeacherLogIn(string name)
        {
            var web = new Site(Site.Web);
            web.Get("/Login.aspx");
            // Logs in through the public Login.aspx with UserType Teacher, using the password
            // AddTeacher set.
            web.PostBack("/Login.aspx", new Dictionary<string, string> { { "UserType", "Teacher" }, { "UserName", name }, { "UserPassword", "pw1234" }, { "Button1", "登录" } });
            return web;
        }

        [Test]
        public void A4_NewsAddedShowsInListsAndOnPublicSiteThenEditedAndDeleted()
        {
            var title = "新闻" + Tag();
            var admin = AdminStartTests.LogIn("admin", "admin888");
            admin.Get("/News_Add.aspx");
            // An empty title must be refused with the message below before the valid add is tried.
            Submit(admin, "/News_Add.aspx", "txtTitle", "", "ddlNewsType", "News", "txtNewsContent", "<p>正文</p>", "btnAdd", "提交");
            StringAssert.Contains("学校不能为空", admin.Html);
            var id = AddNews(admin, title, "<p>正文" + title + "</p>");
            StringAssert.Contains(title, admin.Get("/News_Index.aspx"));
            var web = new Site(Site.Web);
            StringAssert.Contains(title, web.Get("/NewsList.aspx"));
            // The public detail page must show the body text, just as the list shows the title.
            StringAssert.Contains("正文" + title, web.Get("/NewsDetail.aspx?ID=" + id));
            admin.Get("/News_Edit.aspx?id=" + id);
            StringAssert.Contains("正文" + title, admin.Html);
            Submit(admin, "/News_Edit.aspx?id=" + id, "txtTitle", title + "改", "btnAdd", "提交");
            StringAssert.Contains("修改成功", admin.Html);
            StringAssert.Contains(title + "改", admin.Get("/News_Index.aspx"));
            StringAssert.Contains("删除成功", admin.Get("/News_Del.aspx?id=" + id));
            // The news delete removes the row outright, unlike the teacher and order deletes,
            // which set IsDel.
            Assert.AreEqual(0L, Site.Scalar("select count(*) from News where ID=@p0", id));
            // The cache is cleared before the second detail fetch, which must now report the news
            // as missing.
            web.Get("/ClearCache.aspx?Pwd=CLEAR_CACHE_PASSWORD");
            StringAssert.Contains("新闻不存在或已经被删除", web.Get("/NewsDetail.aspx?ID=" + id));
        }

        [Test]
        public void A5_KeywordAddedIsLinkedInPublicNewsTextThenEditedAndDeleted()
        {
            var word = "关键" + Tag();
            var admin = AdminStartTests.LogIn("admin", "admin888");
            admin.Get("/NewsKeyword_Edit.aspx");
            Submit(admin, "/NewsKeyword_Edit.aspx", "txtKeyword", "", "txtLinkUrl", "http://example.com/", "btnAdd", "提交");
            StringAssert.Contains("请填写关键字", admin.Html);
            Submit(admin, "/NewsKeyword_Edit.aspx", "txtKeyword", word, "txtLinkUrl", "http://example.com/" + word, "btnAdd", "提交");
            StringAssert.Contains("添加成功", admin.Html);
            StringAssert.Contains(word, admin.Get("/NewsKeyword_Index.aspx"));
            // The keyword ID is read back by the unique keyword and turned into text for the URLs.
            var id = Site.Scalar("select ID from NewsKeyword where Keyword=@p0", word).ToString();
            var newsId = AddNews(admin, "新闻" + word, "学习" + word + "的方法");
            var web = new Site(Site.Web);
            web.Get("/ClearCache.aspx?Pwd=CLEAR_CACHE_PASSWORD");
            // After the cache is cleared, the detail page for news whose body contains the keyword
            // must link it to the keyword's URL.
            StringAssert.Contains("href=\"http://example.com/" + word + "\"", web.Get("/NewsDetail.aspx?ID=" + newsId));
            // flag=edit is passed along with the id on both the Get and the postback.
            admin.Get("/NewsKeyword_Edit.aspx?id=" + id + "&flag=edit");
            Submit(admin, "/NewsKeyword_Edit.aspx?id=" + id + "&flag=edit", "txtLinkUrl", "http://example.org/" + word, "btnAdd", "提交");
            StringAssert.Contains("修改成功", admin.Html);
            Assert.AreEqual("http://example.org/" + word, Site.Scalar("select LinkUrl from NewsKeyword where ID=@p0", id));
            StringAssert.Contains("删除成功", admin.Get("/NewsKeyword_Del.aspx?id=" + id));
            StringAssert.DoesNotContain(word, admin.Get("/NewsKeyword_Index.aspx"));
            // Deletes the news made for this test; the result is not checked.
            admin.Get("/News_Del.aspx?id=" + newsId);
        }

        [Test]
        public void A6_TeacherAddedListedEditedProfileEditedAndDeleted()
        {
            var name = "t" + Tag();
            var admin = AdminStartTests.LogIn("admin", "admin888");
            admin.Get("/UserInfo_Add.aspx");
            Submit(admin, "/UserInfo_Add.aspx", "txtUserName", "", "txtLoginPassword1", "pw1234", "txtLoginPassword2", "pw1234", "btnAdd", "提交");
            StringAssert.Contains("用户名称不能为空", admin.Html);
            var id = AddTeacher(admin, name);
            StringAssert.Contains(name, admin.Get("/UserInfo_Index.aspx"));
            // A search for the name with an extra leading x must not list the teacher, while the
            // exact name must.
            StringAssert.DoesNotContain("Teacher_" + id, Submit(admin, "/UserInfo_Index.aspx", "txtUserName", "x" + name, "Button1", "查询"));
            StringAssert.Contains("Teacher_" + id, Submit(admin, "/UserInfo_Index.aspx", "txtUserName", name, "Button1", "查询"));
            StringAssert.Contains("\"UserTeacherInfo_Edit.aspx?id=" + id + "\">管理</a>", admin.Html);
            // A non-numeric id must be rejected with the data-error message.
            StringAssert.Contains("数据异常", admin.Get("/UserInfo_Edit.aspx?id=x" + id));
            admin.Get("/UserInfo_Edit.aspx?id=" + id);
            Submit(admin, "/UserInfo_Edit.aspx?id=" + id, "txtQQNumber", "12345", "btnAdd", "提交");
            StringAssert.Contains("修改成功", admin.Html);
            Assert.AreEqual("12345", Site.Scalar("select QQNumber from Teacher where ID=@p0", id));
            // Standing is cleared in the database so the profile edit below runs for a teacher
            // with no standing set.
            Site.Scalar("update Teacher set Standing=NULL where ID=@p0", id);
            admin.Get("/UserTeacherInfo_Edit.aspx?id=" + id);
            Submit(admin, "/UserTeacherInfo_Edit.aspx?id=" + id, "txtTeachingAge", "三年", "btnAdd", "提交");
            // A non-numeric teaching age is refused, while a later submit with the field left
            // empty must still succeed.
            StringAssert.Contains("教龄必须数字", admin.Html);
            Submit(admin, "/UserTeacherInfo_Edit.aspx?id=" + id, "txtTeachingAge", "3", "txtProfession", "数学" + name, "btnAdd", "提交");
            StringAssert.Contains("修改成功", admin.Html);
            Assert.AreEqual("数学" + name, Site.Scalar("select Profession from Teacher where ID=@p0", id));
            admin.Get("/UserTeacherInfo_Edit.aspx?id=" + id);
            StringAssert.Contains("修改成功", Submit(admin, "/UserTeacherInfo_Edit.aspx?id=" + id, "txtTeachingAge", "", "btnAdd", "提交"));
            StringAssert.Contains("删除成功", admin.Get("/UserInfo_Del.aspx?id=" + id));
            // The page delete only sets IsDel, so the row is removed by SQL afterwards.
            Assert.AreEqual(true, Site.Scalar("select IsDel from Teacher where ID=@p0", id));
            Site.Scalar("delete from Teacher where ID=@p0", id);
        }

        [Test]
        public void A7_ApprovedAttestationShowsOnTeacherDashboardWithSiteMessage()
        {
            var name = "t" + Tag();
            var admin = AdminStartTests.LogIn("admin", "admin888");
            var id = AddTeacher(admin, name);
            var web = TeacherLogIn(name);
            web.Get("/Member/Attestation.aspx");
            var gif = Convert.FromBase64String("R0lGODlhAQABAIAAAAAAAP///yH5BAEAAAAALAAAAAABAAEAAAIBRAA7");
            // The file input is found by a name ending in photofile, and the bytes in gif are
            // posted as its file along with the ID card fields.
            web.PostBack("/Member/Attestation.aspx", Site.Form(web.Html, "ddlIDCardType", "身份证", "IDCardNumber", "110101199001011234",
                "tbRealName", "张三", "Submit1", "提交认证"), Regex.Match(web.Html, "name=\"([^\"]*photofile)\"").Groups[1].Value, gif);
            StringAssert.Contains("等待审核", web.Get("/Member/T_index.aspx"));
            StringAssert.Contains(name, admin.Get("/Attestation.aspx"));
            admin.Get("/Lanletia/Attestation_Set.aspx?ID=" + id);
            // Rejecting without a reason must be refused before the approval is tried.
            Submit(admin, "/Lanletia/Attestation_Set.aspx?ID=" + id, "txtUnCheckMessage", "", "Button2", "不通过");
            StringAssert.Contains("不通过的理由不能为空", admin.Html);
            Submit(admin, "/Lanletia/Attestation_Set.aspx?ID=" + id, "Button1", "通过");
            StringAssert.Contains("通过审核", admin.Html);
            var dashboard = web.Get("/Member/T_index.aspx");
            StringAssert.Contains("通过审核", dashboard);
            // Approval must leave one unread site message for the teacher, which the SQL check
            // finds by its subject.
            StringAssert.Contains("未读站内信（1）", dashboard);
            Assert.AreEqual(1L, Site.Scalar("select count(*) from Message where ReceiverID=@p0 and Subject like '%已经通过%'", id));
            Site.Scalar("delete from Message where ReceiverID=@p0", id);
            Site.Scalar("delete from Teacher where ID=@p0", id);
        }

        [Test]
        public void A8_StudentOrdersAddedListedByCityEditedAndDeleted()
        {
            var student = "s" + Tag();
            var admin = AdminStartTests.LogIn("admin", "admin888");
            admin.Get("/Student_Order_Add.aspx");
            var order = new[] { "ddlProvince", "310000", "ddlCity", "310100", "txtUserName", student, "ddlGrade", "8", "txtTel", "021-5555",
                "txtScience", "数学", "txtAddress", "浦东", "txtPrice", "100", "btnAdd", "提交" };
            // Choosing the province but city 0 must be refused with the choose-city message.
            Submit(admin, "/Student_Order_Add.aspx", "ddlProvince", "310000", "ddlCity", "0", "btnAdd", "提交");
            StringAssert.Contains("请选择城市", admin.Html);
            Submit(admin, "/Student_Order_Add.aspx", order);
            StringAssert.Contains("添加成功", admin.Html);
            var id = (string)Site.Scalar("select ID from StudentOrder where UserName=@p0", student);
            admin.Get("/Student_Order_Index.aspx");
            // A search by the same province and city codes must list the new order.
            StringAssert.Contains(student, Submit(admin, "/Student_Order_Index.aspx", "ddlProvince", "310000", "ddlCity", "310100", "Button1", "查询"));
            admin.Get("/Student_Order_Edit.aspx?id=" + id);
            Submit(admin, "/Student_Order_Edit.aspx?id=" + id, "txtPrice", "150", "btnAdd", "提交");
            StringAssert.Contains("修改成功", admin.Html);
            Assert.AreEqual(150m, Site.Scalar("select Price from StudentOrder where ID=@p0", id));
            StringAssert.Contains("删除成功", admin.Get("/Student_Order_Del.aspx?id=" + id));
            // Order deletion only sets IsDel, so the flag is checked here and the rows are removed
            // by SQL at the end.
            Assert.AreEqual(true, Site.Scalar("select IsDel from StudentOrder where ID=@p0", id));
            var both = "s" + Tag();
            admin.Get("/Lanletia/StudentAndOrder_Add.aspx");
            Submit(admin, "/Lanletia/StudentAndOrder_Add.aspx", "UserName", both, "Password", "pw1234", "Password2", "pw1234", "RealName", "李四",
                "Email", both + "@example.com", "ddlProvince", "310000", "ddlCity", "310100", "ddlGrade", "8", "txtTel", "021-6666",
                "txtScience", "英语", "txtPrice", "120", "rbStudentType", "madam", "Postcode", "200030", "Gender", "False", "btnAdd", "提交");
            StringAssert.Contains("添加成功", admin.Html);
            // Creating a student together with an order also stores the chosen city on the student
            // row.
            Assert.AreEqual(310100, Site.Scalar("select CityID from Student where UserName=@p0", both));
            admin.Get("/Lanletia/StudentAndOrder_Add.aspx");
            // A second add with the same user name is refused; the next add keeps the e-mail but
            // changes the name, and must be refused on the e-mail.
            StringAssert.Contains("用户名已经存在", Submit(admin, "/Lanletia/StudentAndOrder_Add.aspx", "UserName", both, "Password", "pw1234", "Password2", "pw1234", "RealName", "李四",
                "Email", "x" + both + "@example.com", "ddlProvince", "310000", "ddlCity", "310100", "ddlGrade", "8", "txtTel", "021-6666", "txtScience", "英语", "txtPrice", "120", "btnAdd", "提交"));
            admin.Get("/Lanletia/StudentAndOrder_Add.aspx");
            StringAssert.Contains("注册的邮箱已经存在", Submit(admin, "/Lanletia/StudentAndOrder_Add.aspx", "UserName", "x" + both, "Password", "pw1234", "Password2", "pw1234", "RealName", "李四",
                "Email", both + "@example.com", "ddlProvince", "310000", "ddlCity", "310100", "ddlGrade", "8", "txtTel", "021-6666", "txtScience", "英语", "txtPrice", "120", "btnAdd", "提交"));
            var bothOrder = (string)Site.Scalar("select ID from StudentOrder where UserName=@p0", both);
            var created = Site.Scalar("select CreateDate from StudentOrder where ID=@p0", bothOrder);
            // The student's creation date and registration IP are set by SQL so the edit below can
            // be shown to keep fields it does not post.
            Site.Scalar("update Student set CreateDate='2020-01-02', RegisterIP='192.0.2.7' where UserName=@p0", both);
            admin.Get("/Lanletia/StudentAndOrder_Add.aspx?id=" + bothOrder);
            // The edit posts only a phone number and order state 2. The asserts after it check
            // that the order state and the student type are both 2 and that the order's creation
            // date is unchanged.
            Submit(admin, "/Lanletia/StudentAndOrder_Add.aspx?id=" + bothOrder, "PhoneNumber", "13911112222", "ddlOrderState", "2", "btnAdd", "提交");
            StringAssert.Contains("修改成功", admin.Html);
            Assert.AreEqual(2, Site.Scalar("select OrderState from StudentOrder where ID=@p0", bothOrder));
            Assert.AreEqual(2, Site.Scalar("select StudentType from Student where UserName=@p0", both));
            Assert.AreEqual(created, Site.Scalar("select CreateDate from StudentOrder where ID=@p0", bothOrder));
            // Joins Postcode, Gender, CreateDate and RegisterIP with |. The Gender posted as False
            // at creation reads back as 0, and the date and IP set by SQL must survive the edit.
            Assert.AreEqual("200030|0|2020-01-02 00:00:00|192.0.2.7",
                Site.Scalar("select concat_ws('|', Postcode, Gender, CreateDate, RegisterIP) from Student where UserName=@p0", both));
            StringAssert.Contains(both, admin.Get("/Student_Order_Index.aspx"));
            // Both test orders and the created student are removed directly.
            Site.Scalar("delete from StudentOrder where UserName in (@p0, @p1)", student, both);
            Site.Scalar("delete from Student where UserName=@p0", both);
        }

        [Test]
        public void A9_AppointmentRequestAddedListedEditedAndDeleted()
        {
            var name = "约" + Tag();
            var admin = AdminStartTests.LogIn("admin", "admin888");
            admin.Get("/Send_Mail_Add.aspx");
            // An empty user name must be refused before the full request is added.
            Submit(admin, "/Send_Mail_Add.aspx", "txtUserName", "", "txtReciveTeacherSarialNumber", "T000000000000901", "btnAdd", "提交");
            StringAssert.Contains("用户名不能为空", admin.Html);
            Submit(admin, "/Send_Mail_Add.aspx", "txtUserName", name, "txtReciveTeacherSarialNumber", "T000000000000901", "rbtGender", "男",
                "txtUserEmail", "a@example.com", "txtAddress", "浦东", "txtMessage", "请联系我", "btnAdd", "提交");
            StringAssert.Contains("添加成功", admin.Html);
            StringAssert.Contains(name, admin.Get("/Send_Mail_Index.aspx"));
            var id = (string)Site.Scalar("select ID from SendMail where UserName=@p0", name);
            admin.Get("/Send_Mail_Edit.aspx?id=" + id);
            Submit(admin, "/Send_Mail_Edit.aspx?id=" + id, "rbtGender", "女", "btnAdd", "提交");
            StringAssert.Contains("修改成功", admin.Html);
            Assert.AreEqual("女", Site.Scalar("select Gender from SendMail where ID=@p0", id));
            admin.Get("/Send_Mail_Edit.aspx?id=" + id);
            // Submitting with the read date emptied must still save.
            StringAssert.Contains("修改成功", Submit(admin, "/Send_Mail_Edit.aspx?id=" + id, "txtReadDate", "", "btnAdd", "提交"));
            StringAssert.Contains("删除成功", admin.Get("/Send_Mail_Del.aspx?id=" + id));
            // The request delete sets IsDel, and the row is removed by SQL afterwards.
            Assert.AreEqual(true, Site.Scalar("select IsDel from SendMail where ID=@p0", id));
            Site.Scalar("delete from SendMail where ID=@p0", id);
        }

        [Test]
        public void A10_SiteMessageFromRejectedAttestationSearchedEditedAndDeleted()
        {
            var name = "t" + Tag();
            var admin = AdminStartTests.LogIn("admin", "admin888");
            var teacher = AddTeacher(admin, name);
            // AttestationState is set to 1 by SQL before the teacher is rejected, instead of going
            // through the upload used in A7.
            Site.Scalar("update Teacher set AttestationState=1 where ID=@p0", teacher);
            admin.Get("/Lanletia/Attestation_Set.aspx?ID=" + teacher);
            Submit(admin, "/Lanletia/Attestation_Set.aspx?ID=" + teacher, "txtUnCheckMessage", "照片不清楚", "Button2", "不通过");
            admin.Get("/Lanletia/Message_Index.aspx");
            // The rejection sends a site message, which a search by receiver name must find.
            StringAssert.Contains("没有通过", Submit(admin, "/Lanletia/Message_Index.aspx", "Receiver", name, "Button1", "查询"));
            var id = (string)Site.Scalar("select ID from Message where ReceiverID=@p0", teacher);
            // Opening the message editor with no id must give the parameter-error message.
            StringAssert.Contains("参数出错", admin.Get("/Lanletia/Message_Edit.aspx"));
            admin.Get("/Lanletia/Message_Edit.aspx?id=" + id);
            Submit(admin, "/Lanletia/Message_Edit.aspx?id=" + id, "txtSubject", "改" + name, "btnAdd", "提交");
            StringAssert.Contains("修改成功", admin.Html);
            Assert.AreEqual("改" + name, Site.Scalar("select Subject from Message where ID=@p0", id));
            // Message_Add must answer with a page that mentions Message_Index.aspx.
            StringAssert.Contains("Message_Index.aspx", admin.Get("/Lanletia/Message_Add.aspx"));
            StringAssert.Contains("删除成功", admin.Get("/Lanletia/Message_Del.aspx?id=" + id));
            // Message deletion removes the row outright, so the count must be 0.
            Assert.AreEqual(0L, Site.Scalar("select count(*) from Message where ID=@p0", id));
            Site.Scalar("delete from Teacher where ID=@p0", teacher);
        }
    }
}
