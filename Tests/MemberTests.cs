using System.Collections.Generic;
using System.Net;
using System.Net.Http;
using System.Text.RegularExpressions;
using NUnit.Framework;

namespace Tests
{
    /// <summary>Public site member areas: applications (J12), orders (J13), profiles (J14, J15), site messages (J16), favourites (J17).</summary>
    [TestFixture]
    public class MemberTests
    {
        const string P = "ctl00$ContentPlaceHolder1$";
        static readonly byte[] Picture = System.Convert.FromBase64String("R0lGODlhAQABAIAAAP///wAAACH5BAEAAAAALAAAAAABAAEAAAICRAEAOw==");
        string u, teacher, student;

        [SetUp]
        public void Names()
        {
            u = System.Guid.NewGuid().ToString("N").Substring(0, 8);
            teacher = "t" + u;
            student = "s" + u;
        }

        [TearDown]
        public void CleanUp()
        {
            Site.Scalar("delete from StudentOrderApplication where UserName=@p0", teacher);
            Site.Scalar("delete from StudentOrder where UserName=@p0", student);
            Site.Scalar("delete from Message where Sender in (@p0,@p1) or Receiver in (@p0,@p1)", teacher, student);
            Site.Scalar("delete from Collection where UserName in (@p0,@p1)", teacher, student);
            Site.Scalar("delete from LoginDetail where UserName in (@p0,@p1)", teacher, student);
            Site.Scalar("delete from Teacher where UserName=@p0", teacher);
            Site.Scalar("delete from Student where UserName=@p0", student);
        }

        [Test]
        public void J12_TeacherCancelsOneApplicationAndSeesTheOtherWon()
        {
            Site t = RegisterTeacher(), s = RegisterStudent();
            string won = PostOrder(s, "数学" + u), other = PostOrder(s, "英语" + u);
            Apply(t, won);
            var cancelled = Apply(t, other);
            StringAssert.Contains("ApplicationState_cancel_ID_" + cancelled, t.Get("/Member/OrderApplication.aspx"));
            StringAssert.Contains("内容" + other, t.Get("/Ajax/StudentOrderApplicatonDetail.aspx?ID=" + cancelled));
            StringAssert.Contains("内容" + other, s.Get("/Ajax/StudentOrderApplicatonDetail.aspx?ID=" + cancelled));
            StringAssert.DoesNotContain("内容" + other, new Site(Site.Web).Get("/Ajax/StudentOrderApplicatonDetail.aspx?ID=" + cancelled));
            Site.Scalar("update StudentOrderApplication set Title=concat('<b>', Title, '</b>') where ID=@p0", cancelled);
            StringAssert.Contains("&lt;b&gt;申请" + other, t.Get("/Member/OrderApplication.aspx"));
            Assert.AreEqual("撤消", t.Get("/Ajax/Member/StudentOrderApplicationCancel.aspx?ID=" + cancelled).Trim());
            Assert.AreEqual("已撤消", t.Get("/Ajax/Member/StudentOrderApplicationCancel.aspx?ID=" + cancelled).Trim());
            Assert.AreEqual(4, Site.Scalar("select StudentOrderApplicationState from StudentOrderApplication where ID=@p0", cancelled));
            t.Get("/Member/OrderApplication.aspx");
            t.PostBack("/Member/OrderApplication.aspx", Fields("__EVENTTARGET", P + "LinkButton4"));
            StringAssert.Contains("申请" + other, t.Html);
            StringAssert.DoesNotContain("申请" + won, t.Html);
            Agree(s, won);
            t.PostBack("/Member/OrderApplication.aspx", Fields("__EVENTTARGET", P + "LinkButton3"));
            StringAssert.Contains("申请" + won, t.Html);
            StringAssert.Contains("成交时间", t.Html);
            t.Get("/Member/T_MySuccessOrders.aspx");
            StringAssert.Contains(won + "</a>", t.Html);
            StringAssert.DoesNotContain(other + "</a>", t.Html);
        }

        [Test]
        public void J13_StudentRefusesOneApplicationAndAgreesToAnother()
        {
            Site t = RegisterTeacher(), s = RegisterStudent();
            string won = PostOrder(s, "数学" + u), refused = PostOrder(s, "英语" + u);
            Apply(t, won);
            var application = Apply(t, refused);
            StringAssert.Contains("MyOrderApplication.aspx?OrderID=" + refused, s.Get("/SMember/MyOrders.aspx"));
            StringAssert.Contains("SMember_MyOrders.Refuse('" + refused + "','" + application + "')", s.Get("/SMember/MyOrderApplication.aspx?OrderID=" + refused));
            Assert.AreEqual("OK", s.Get("/Ajax/SMember/ApplicationAgreeOrRefuse.aspx?Flag=Refuse&OrderID=" + refused + "&studentOrderApplicationID=" + application).Trim());
            StringAssert.Contains("被拒绝", s.Get("/SMember/MyOrderApplication.aspx?OrderID=" + refused));
            var chosen = Site.Scalar("select ID from StudentOrderApplication where OrderID=@p0", won);
            Assert.AreEqual("OK", s.Get("/Ajax/SMember/ApplicationAgreeOrRefuse.aspx?Flag=Agree&OrderID=" + won + "&studentOrderApplicationID=" + chosen).Trim());
            Assert.AreEqual(6, Site.Scalar("select OrderState from StudentOrder where OrderID=@p0", won));
            Assert.AreEqual(chosen, Site.Scalar("select StudentOrderApplicationID from StudentOrder where OrderID=@p0", won));
            StringAssert.Contains("申请成功", s.Get("/StudentOrderDetail.aspx?OrderID=" + won));
            Site.Scalar("update StudentOrder set OrderState=2 where OrderID=@p0", won);
            s.Get("/SMember/MySuccesOrders.aspx");
            StringAssert.Contains(won + "</a>", s.Html);
            StringAssert.DoesNotContain(refused + "</a>", s.Html);
            StringAssert.Contains(won + "</a>", t.Get("/Member/T_MySuccessOrders.aspx"));
            Assert.AreEqual("订单已经成功，不可以再同意其他教员的申请了！", s.Get("/Ajax/SMember/ApplicationAgreeOrRefuse.aspx?Flag=Agree&OrderID=" + won + "&studentOrderApplicationID=" + application).Trim());
            string third = PostOrder(s, "物理" + u), cancelled = Apply(t, third);
            t.Get("/Ajax/Member/StudentOrderApplicationCancel.aspx?ID=" + cancelled);
            Assert.AreEqual("申请已被教员撤消不能操作", s.Get("/Ajax/SMember/ApplicationAgreeOrRefuse.aspx?Flag=Agree&OrderID=" + third + "&studentOrderApplicationID=" + cancelled).Trim());
            Site.Scalar("update StudentOrderApplication set Title='<b>粗体</b>' where ID=@p0", application);
            StringAssert.Contains("&lt;b&gt;粗体", s.Get("/SMember/MyOrderApplication.aspx?OrderID=" + refused));
            StringAssert.Contains("location.replace('/Default.aspx')", s.Get("/SMember/MyOrderApplication.aspx"));
            s.Get("/SMember/MyOrders.aspx");
            s.PostBack("/SMember/MyOrders.aspx", Fields("__EVENTTARGET", P + "LinkButton3"));
            s.PostBack("/SMember/MyOrders.aspx", Fields(P + "btnGo", "GO"));
            StringAssert.Contains("MyOrders_" + won, s.Html);
            StringAssert.DoesNotContain("MyOrders_" + refused, s.Html);
        }

        [Test]
        public void J14_TeacherEditsResumeUploadsPhotoAndIdScanAndChangesPassword()
        {
            var t = RegisterTeacher();
            StringAssert.Contains("欢迎您，" + teacher, t.Get("/Member/T_index.aspx"));
            StringAssert.Contains("简历被查看次数：</td><td>0<", t.Html, "viewing the dashboard is no visit");
            t.Get("/Member/ResumeEdit.aspx");
            t.PostBack("/Member/ResumeEdit.aspx", Site.Form(t.Html, P + "tbRealName", "李" + u, P + "tbTelePhoneNumber", "021-1234", P + "tbAddress", "上海", P + "tbPostcode", "200000", P + "Button1", "保存",
                P + "CanTeachScience", "1,2,", P + "ddlProvince", "110000", P + "ddlSchool", "", P + "AddSchool", "夜大" + u));
            Assert.AreEqual("修改成功", Alert(t.Html));
            Assert.AreEqual("李" + u, Site.Scalar("select RealName from Teacher where UserName=@p0", teacher));
            Assert.AreEqual("1,2", Site.Scalar("select CanTeachScience from Teacher where UserName=@p0", teacher));
            Assert.AreEqual(110000, Site.Scalar("select NativePlace from Teacher where UserName=@p0", teacher));
            StringAssert.Contains("selected=\"selected\" value=\"110000\"", t.Get("/Member/ResumeEdit.aspx"));
            StringAssert.Contains("value=\"夜大" + u + "\"", t.Html);
            t.Get("/Member/T_Photo.aspx");
            t.PostBack("/Member/T_Photo.aspx", Fields(P + "Submit1", "上传"), P + "photofile", Picture);
            Assert.AreEqual("添加成功！", Alert(t.Html));
            StringAssert.Contains((string)Site.Scalar("select Photo from Teacher where UserName=@p0", teacher), t.Get("/Member/T_Photo.aspx"));
            t.Get("/Member/Attestation.aspx");
            t.PostBack("/Member/Attestation.aspx", Site.Form(t.Html, P + "ddlIDCardType", "身份证", P + "IDCardNumber", "310101199001011234", P + "Submit1", "提交认证"), P + "photofile", Picture);
            Assert.AreEqual("添加成功！", Alert(t.Html));
            Assert.AreEqual(1, Site.Scalar("select AttestationState from Teacher where UserName=@p0", teacher));
            StringAssert.Contains("身份认证状态：等待审核", t.Get("/Member/T_index.aspx"));
            t.Get("/Member/UpdatePWd.aspx");
            t.PostBack("/Member/UpdatePWd.aspx", Fields(P + "tbOldPwd", "wrong", P + "tbNewPwd", "new123", P + "tbNewPwd2", "new123", P + "Button1", "修改"));
            Assert.AreEqual("原来的登录密码不正确，请重新输入！", Alert(t.Html));
            t.PostBack("/Member/UpdatePWd.aspx", Fields(P + "tbOldPwd", "pw1234", P + "tbNewPwd", "new123", P + "tbNewPwd2", "new123", P + "Button1", "修改"));
            Assert.AreEqual("修改成功", Alert(t.Html));
            StringAssert.Contains("用户名或密码出错", LogIn("Teacher", teacher, "pw1234").Html);
            StringAssert.Contains("欢迎您，" + teacher, LogIn("Teacher", teacher, "new123").Get("/Member/T_index.aspx"));
            Site.Scalar("update Teacher set QQNumber=null, Profession=null, CanTeachScience=null where UserName=@p0", teacher);
            Assert.AreEqual("", Alert(t.Get("/Member/ResumeEdit.aspx")));
            StringAssert.Contains(teacher, t.Get("/RegisterEdit.aspx?Flag=1"));
        }

        [Test]
        public void J15_StudentEditsProfileAndChangesPassword()
        {
            var s = RegisterStudent();
            StringAssert.Contains("欢迎您，" + student, s.Get("/SMember/Default.aspx"));
            s.Get("/SMember/EditStudentInfo.aspx");
            s.PostBack("/SMember/EditStudentInfo.aspx", Site.Form(s.Html, P + "RealName", "", "__EVENTTARGET", P + "Button1"));
            Assert.AreEqual("真实姓名不能为空！", Alert(s.Html));
            s.PostBack("/SMember/EditStudentInfo.aspx", Site.Form(s.Html, P + "RealName", "赵" + u, P + "Address", "徐汇" + u, "__EVENTTARGET", P + "Button1"));
            Assert.AreEqual("修改成功！", Alert(s.Html));
            s.Get("/SMember/StudentInfo.aspx");
            StringAssert.Contains("赵" + u, s.Html);
            StringAssert.Contains("徐汇" + u, s.Html);
            s.Get("/SMember/UpdatePWD.aspx");
            s.PostBack("/SMember/UpdatePWD.aspx", Fields(P + "tbOldPwd", "pw1234", P + "tbNewPwd", "new123", P + "tbNewPwd2", "new123", P + "Submit1", "修改"));
            Assert.AreEqual("修改成功", Alert(s.Html));
            StringAssert.Contains("用户名或密码出错", LogIn("Student", student, "pw1234").Html);
            StringAssert.Contains("欢迎您，" + student, LogIn("Student", student, "new123").Get("/SMember/index.aspx"));
            string edit = s.Get("/SMember/EditStudentInfo.aspx"), pwd = s.Get("/SMember/UpdatePWD.aspx");
            s.Get("/LoginOut.aspx");
            Assert.AreEqual("对不起您不是学员不可以使用学员后台！", Alert(s.Post("/SMember/EditStudentInfo.aspx", Site.Form(edit, "__EVENTTARGET", P + "Button1"))));
            Assert.AreEqual("对不起您不是学员不可以使用学员后台！", Alert(s.Post("/SMember/UpdatePWD.aspx", Site.Form(pwd, P + "tbOldPwd", "new123", P + "tbNewPwd", "new456", P + "tbNewPwd2", "new456", P + "Submit1", "修改"))));
        }

        [Test]
        public void J16_MembersExchangeReadReplyAndDeleteMessages()
        {
            Site t = RegisterTeacher(), s = RegisterStudent();
            var write = "/Member/MessageWrite.aspx?MessageWriteState=1&Receiver=" + student;
            Assert.AreEqual(student, Site.Form(t.Get(write))[P + "Receiver"]);
            t.PostBack(write, Site.Form(t.Html, P + "Receiver", "nobody" + u, P + "subject", "问候" + u, P + "body", "你好" + u, P + "Submit1", "发送"));
            Assert.AreEqual("不存在接收人", Alert(t.Html));
            t.PostBack(write, Site.Form(t.Html, P + "Receiver", student, P + "subject", "问候" + u, P + "body", "你好" + u, "iscopy", "1", P + "Submit1", "发送"));
            StringAssert.Contains("问候" + u, t.Get("/Member/MessagesSend.aspx"));
            StringAssert.Contains("未读站内信（2）", s.Get("/SMember/index.aspx"));
            var id = Regex.Match(s.Get("/SMember/MessagesRecevi.aspx"), "MessageDetail.aspx\\?ID=(\\w+)\">问候" + u).Groups[1].Value;
            foreach (var dir in new[] { "/Member/", "/SMember/" }) StringAssert.DoesNotContain("你好" + u, new Site(Site.Web).Get(dir + "MessageDetail.aspx?ID=" + id));
            Assert.AreEqual(2, Regex.Matches(s.Html, "email1.jpg").Count);
            StringAssert.Contains("你好" + u, s.Get("/SMember/MessageDetail.aspx?ID=" + id));
            s.PostBack("/SMember/MessageDetail.aspx?ID=" + id, Fields(P + "Submit1", "回复"));
            s.PostBack("/SMember/MessageWrite.aspx?MessageWriteState=2&ReplayToMessageID=" + id, Site.Form(s.Html, P + "Submit1", "发送"));
            Assert.AreEqual(1, Regex.Matches(s.Get("/SMember/MessagesRecevi.aspx"), "email1.jpg").Count);
            StringAssert.Contains("未读站内信（1）", s.Get("/SMember/index.aspx"));
            StringAssert.Contains("Re：" + teacher + "：问候" + u, t.Get("/Member/MessagesRecevi.aspx"));
            Assert.AreEqual("OK", s.Get("/Ajax/MessageDel.aspx?ID=" + id).Trim());
            StringAssert.DoesNotContain("问候" + u, s.Get("/SMember/MessagesRecevi.aspx"));
            Assert.AreEqual(true, Site.Scalar("select IsDel from Message where ID=@p0", id));
            t.PostBack(write, Site.Form(t.Get(write), P + "subject", "粗体" + u + "<b>", P + "body", "{$b#$}粗体{$/b#$}", "iscopy", "1", P + "Submit1", "发送"));
            foreach (var m in new[] { new { Site = s, Dir = "/SMember/", List = "MessagesRecevi.aspx" }, new { Site = t, Dir = "/Member/", List = "MessagesSend.aspx" } })
                StringAssert.Contains("{$b#$}粗体", m.Site.Get(m.Dir + "MessageDetail.aspx?ID=" + Regex.Match(m.Site.Get(m.Dir + m.List), "MessageDetail.aspx\\?ID=(\\w+)\">粗体" + u).Groups[1].Value));
            var inbox = s.Get("/SMember/MessagesRecevi.aspx");
            StringAssert.Contains("粗体" + u + "&lt;b&gt;", inbox, "the subject shows as typed");
            s.Get("/LoginOut.aspx");
            Assert.AreEqual("对不起您不是学员不可以使用学员后台！", Alert(s.Post("/SMember/MessagesRecevi.aspx", Site.Form(inbox, P + "txtJumpTo", "", P + "btnGo", "GO"))));
        }

        [Test]
        public void J17_MembersAddAndRemoveEachOtherAsFavourites()
        {
            Site t = RegisterTeacher(), s = RegisterStudent();
            PostOrder(s, "数学" + u);
            var detail = "/Teacher_" + Site.Scalar("select ID from Teacher where UserName=@p0", teacher) + ".htm";
            var add = Regex.Match(s.Get(detail), "/Ajax/DoCollection.aspx\\?collectionUserName=\\w+").Value;
            Assert.AreEqual("收藏成功", Alert(Click(s, add, detail)));
            StringAssert.Contains("不可以重复收藏", Alert(Click(s, add, detail)));
            var list = "/StudentList.aspx?StudentName=" + student;
            Assert.AreEqual("收藏成功", Alert(Click(t, Regex.Match(t.Get(list), "/Ajax/DoCollection.aspx\\?collectionUserName=\\w+").Value, list)));
            foreach (var member in new[] { new { Site = s, Page = "/SMember/MyCollection.aspx", Other = teacher }, new { Site = t, Page = "/Member/MyCollection.aspx", Other = student } })
            {
                StringAssert.Contains(member.Other, member.Site.Get(member.Page));
                var id = Regex.Match(member.Site.Html, "Collection.Del\\('(\\w+)'\\)").Groups[1].Value;
                (member.Site == s ? t : s).Get("/Ajax/DoCollection.aspx?DelID=" + id);
                StringAssert.Contains(member.Other, member.Site.Get(member.Page), "another member cannot remove it");
                Assert.AreEqual("OK", member.Site.Get("/Ajax/DoCollection.aspx?DelID=" + id).Trim());
                StringAssert.DoesNotContain(member.Other, member.Site.Get(member.Page));
            }
        }

        [Test]
        public void MemberPagesWithoutLoginSendToLoginPage()
        {
            var anonymous = new Site(Site.Web);
            StringAssert.Contains("location.replace('/login.aspx", anonymous.Get("/Member/T_index.aspx"));
            StringAssert.Contains("location.replace('/login.aspx", anonymous.Get("/SMember/index.aspx"));
        }

        Site RegisterTeacher()
        {
            return Site.NewTeacher(teacher, "pw1234");
        }

        Site RegisterStudent()
        {
            var s = Site.NewStudent(student, "pw1234");
            Assert.AreEqual("注册成功！", Alert(s.Html));
            return s;
        }

        static string PostOrder(Site s, string science)
        {
            s.Get("/SMember/CommitOrders.aspx");
            s.PostBack("/SMember/CommitOrders.aspx", Site.Form(s.Html, P + "Grade", "9", P + "Science", science, P + "Price", "80", P + "Submit1", "提交订单"));
            StringAssert.StartsWith("订单已经发布成功", Alert(s.Html));
            return (string)Site.Scalar("select OrderID from StudentOrder where Science=@p0", science);
        }

        static string Apply(Site t, string orderId)
        {
            var path = "/ApplicationStudentOrder.aspx?OrderID=" + orderId;
            t.Get(path);
            t.PostBack(path, Fields("inTitle", "申请" + orderId, "inContent", "内容" + orderId, "cbIsAgree", "on", "button.x", "1", "button.y", "1"));
            Assert.AreEqual("您的申请已发送成功！", Alert(t.Html));
            return (string)Site.Scalar("select ID from StudentOrderApplication where OrderID=@p0", orderId);
        }

        static void Agree(Site s, string orderId)
        {
            var serialNo = Regex.Match(s.Get("/SMember/MyOrderApplication.aspx?OrderID=" + orderId), "<strong class=\"red\">(\\w+)</strong>").Groups[1].Value;
            s.Get("/OrderApplicationDetail.aspx?SerialNo=" + serialNo);
            s.PostBack("/OrderApplicationDetail.aspx?SerialNo=" + serialNo, Fields("Submit1", "同意"));
            StringAssert.StartsWith("您已经同意此申请", Alert(s.Html));
        }

        static Site LogIn(string type, string name, string password)
        {
            var site = new Site(Site.Web);
            site.Get("/Login.aspx");
            site.PostBack("/Login.aspx", Fields("UserType", type, "UserName", name, "UserPassword", password, "Button1", "登录"));
            return site;
        }

        /// <summary>Follows a link the way a browser does, telling the page it came from.</summary>
        static string Click(Site site, string link, string from)
        {
            var client = new HttpClient(new HttpClientHandler { CookieContainer = site.Cookies }) { BaseAddress = new System.Uri(Site.Web) };
            client.DefaultRequestHeaders.Referrer = new System.Uri(Site.Web + from);
            return site.Html = client.GetStringAsync(link).Result;
        }

        static string Alert(string html)
        {
            return Regex.Match(html, "alert\\('([^']*)'\\)").Groups[1].Value;
        }

        static Dictionary<string, string> Fields(params string[] pairs)
        {
            var fields = new Dictionary<string, string>();
            for (int i = 0; i < pairs.Length; i += 2) fields[pairs[i]] = pairs[i + 1];
            return fields;
        }
    }
}
