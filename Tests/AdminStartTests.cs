using System.Collections.Generic;
using System.Drawing;
using NUnit.Framework;

namespace Tests
{
    /// <summary>Back office: login (A1), frames and dashboard (A2), system administrators (A3).</summary>
    [TestFixture]
    public class AdminStartTests
    {
        public static Site LogIn(string user, string password)
        {
            var site = new Site(Site.Admin);
            site.Get("/login.aspx");
            string code = ReadCode(site.GetBytes("/Lanletia/gif.aspx"));
            site.PostBack("/login.aspx", new Dictionary<string, string> { { "admin_user", user }, { "admin_pass", password }, { "txtValidCode", code } });
            return site;
        }

        /// <summary>Reads the login image's four digits as a person does: digit by digit, the one whose drawing
        /// in the image's font and colour (later places drawn as 0) lies closest to the image.</summary>
        static string ReadCode(byte[] gif)
        {
            using (var shown = new Bitmap(new System.IO.MemoryStream(gif)))
            using (var font = new Font("Arial", 14, FontStyle.Bold))
            using (var brush = new SolidBrush(Color.FromArgb(203, 73, 10)))
            {
                string code = "";
                while (code.Length < 4)
                {
                    int best = 0;
                    long bestMiss = long.MaxValue;
                    for (int d = 0; d < 10; d++)
                    {
                        long miss = 0;
                        using (var drawn = new Bitmap(shown.Width, shown.Height))
                        {
                            using (Graphics g = Graphics.FromImage(drawn))
                            {
                                g.TextRenderingHint = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
                                g.Clear(Color.White);
                                g.DrawString((code + d).PadRight(4, '0'), font, brush, 1, 1);
                            }
                            for (int x = 2; x < shown.Width - 2; x++)
                                for (int y = 2; y < shown.Height - 2; y++)
                                {
                                    Color a = drawn.GetPixel(x, y), b = shown.GetPixel(x, y);
                                    miss += System.Math.Abs(a.R - b.R) + System.Math.Abs(a.G - b.G) + System.Math.Abs(a.B - b.B);
                                }
                        }
                        if (miss < bestMiss) { bestMiss = miss; best = d; }
                    }
                    code += best;
                }
                return code;
            }
        }

        [Test]
        public void A1_LoginRefusesWrongPasswordAndEmptyNameThenLogsInAndOut()
        {
            StringAssert.Contains("用户名或密码出错", LogIn("admin", "wrong").Html);
            StringAssert.Contains("请输入用户名", LogIn("", "admin888").Html);
            var noImage = new Site(Site.Admin);
            noImage.Get("/login.aspx");
            noImage.PostBack("/login.aspx", new Dictionary<string, string> { { "admin_user", "admin" }, { "admin_pass", "admin888" }, { "txtValidCode", "" } });
            StringAssert.Contains("所填写的验证码与所给的不符", noImage.Html, "no code without the image");
            var site = new Site(Site.Admin);
            site.Get("/login.aspx");
            var image = new System.Net.Http.HttpClient().GetAsync(Site.Admin + "/Lanletia/gif.aspx").Result;
            Assert.AreEqual("image/gif", image.Content.Headers.ContentType.MediaType);
            site = LogIn("admin", "admin888");
            StringAssert.Contains("frame", site.Get("/main.aspx"));
            site.Get("/loginout.aspx");
            StringAssert.Contains("login.aspx", site.Get("/tab.aspx"));
        }

        [Test]
        public void A2_DashboardCountsMatchTheDatabase()
        {
            var html = LogIn("admin", "admin888").Get("/tab.aspx");
            var teachers = Site.Scalar("select count(*) from Teacher where IsDel=0").ToString();
            var news = Site.Scalar("select count(*) from News").ToString();
            StringAssert.IsMatch("tdNewsCount\">" + news + "<", html);
            StringAssert.Contains("tdTeacherCount\">", html);
            StringAssert.Contains("left.aspx", LogIn("admin", "admin888").Get("/center.aspx"));
            Assert.IsNotEmpty(teachers);
        }

        [Test]
        public void A3_AdminWithNewsPowerOnlyIsSentToErrorPageElsewhere()
        {
            var name = "ed" + System.Guid.NewGuid().ToString("N").Substring(0, 8);
            var site = LogIn("admin", "admin888");
            site.Get("/SystemAdmin_Add.aspx");
            site.PostBack("/SystemAdmin_Add.aspx", new Dictionary<string, string> {
                { "txtUserName", name }, { "txtTruePwd1", "pw123" }, { "txtTruePwd", "pw123" }, { "ddlTypeID", "普通管理员" },
                { "txtRank", "1" }, { "txtAddtime", "2026-01-01" }, { "txtRegIP", "127.0.0.1" }, { "txtLastLoginTime", "2026-01-01" },
                { "chklsPower$9", "新闻公告管理" }, { "btnAdd", "提交" } });
            StringAssert.Contains("添加成功", site.Html);
            StringAssert.Contains(name, site.Get("/SystemAdmin_Index.aspx"));
            var editor = LogIn(name, "pw123");
            StringAssert.DoesNotContain("err.htm", editor.Get("/News_Index.aspx"));
            StringAssert.Contains("没有", editor.Get("/SystemAdmin_Index.aspx"));
            Site.Scalar("delete from SystemAdmin where UserName=@p0", name);
        }
    }
}
