/*
 * Drives the back office and the public site over HTTP to check that lookup tables, opened
 * regions, friend links, promotion links, SEO entries, cache clearing and the SOAP service work
 * end to end. Each test logs in through Admin and posts forms built by Form. It then confirms each
 * change three ways: the page's message, the listing page and a direct database read through
 * Site.Scalar. Names from Name carry a random suffix so rows from different runs never clash.
 * Public checks go through Web, which clears the site cache first so admin edits show at once, and
 * every test deletes the rows it created.
 */
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using NUnit.Framework;

namespace Tests
{
    /// <summary>Back office: lookups (A11), open areas (A12), friend links (A13), promotion links (A14), SEO (A15), maintenance and SOAP (A16).</summary>
    [TestFixture]
    public class AdminLookupTests
    {
        /// <summary>
        /// Keeps the first 8 of the 32 hex digits of a new Guid in "N" format, so Name("t") gives
        /// "t" plus 8 hex characters. That is short enough for name columns and unlikely to repeat,
        /// which the lookups by name in Add and the later tests rely on.
        /// </summary>
        static string Name(string prefix) { return prefix + Guid.NewGuid().ToString("N").Substring(0, 8); }

        /// <summary>
        /// Reads pairs as key, value, key, value. Form("a", "1", "b", "2") yields btnAdd, a and b.
        /// An odd count throws when pairs[i + 1] runs past the end, and a later pair with the same
        /// key overwrites the earlier one, btnAdd included.
        /// </summary>
        static Dictionary<string, string> Form(params string[] pairs)
        {
            // Every form carries the btnAdd submit field, so the postback counts as a click on
            // that button.
            var form = new Dictionary<string, string> { { "btnAdd", "提交" } };
            for (int i = 0; i < pairs.Length; i += 2) form[pairs[i]] = pairs[i + 1];
            return form;
        }

        static Site Admin() { return AdminStartTests.LogIn("admin", "admin888"); }

        static Site Web(bool clearCache = true)
        {
            var web = new Site(Site.Web);
            // The assertion fails the test if the cache page does not confirm the clear.
            // Web(false) skips that request, and the promotion test uses it.
            if (clearCache) StringAssert.Contains("清空缓存", web.Get("/ClearCache.aspx?Pwd=CLEAR_CACHE_PASSWORD"));
            return web;
        }

        /// <summary>X_Add.aspx saves the row, X_Index.aspx lists it; returns its id (table X, name in column).</summary>
        static int Add(Site admin, string x, string column, string name, Dictionary<string, string> form)
        {
            // Every helper and test loads a page with Get before posting back to it, and keeps
            // this Get-then-PostBack order.
            admin.Get("/" + x + "_Add.aspx");
            StringAssert.Contains("添加成功", admin.PostBack("/" + x + "_Add.aspx", form));
            StringAssert.Contains(name, admin.Get("/" + x + "_Index.aspx"));
            // The id is found by name, so the name must be unique in table x. Name's random suffix
            // gives that, and the query's value goes in as parameter @p0.
            return Convert.ToInt32(Site.Scalar("select ID from " + x + " where " + column + "=@p0", name));
        }

        static void Edit(Site admin, string x, int id, string column, string name, Dictionary<string, string> form)
        {
            admin.Get("/" + x + "_Edit.aspx?id=" + id);
            StringAssert.Contains("修改成功", admin.PostBack("/" + x + "_Edit.aspx?id=" + id, form));
            StringAssert.Contains(name, admin.Get("/" + x + "_Index.aspx"));
            // Confirms the stored column itself changed, not only the listing text.
            Assert.AreEqual(name, Site.Scalar("select " + column + " from " + x + " where ID=@p0", id));
        }

        static void Delete(Site admin, string x, int id)
        {
            StringAssert.Contains("删除成功", admin.Get("/" + x + "_Del.aspx?id=" + id));
            // count(*) is converted to Int64 so that it compares equal to 0L whatever integer type
            // the driver returns.
            Assert.AreEqual(0L, Convert.ToInt64(Site.Scalar("select count(*) from " + x + " where ID=@p0", id)));
        }

        /// <summary>
        /// Asserts only that the validation message appears. It does not check whether a row was
        /// written.
        /// </summary>
        static void Refused(Site admin, string x, string message, Dictionary<string, string> form)
        {
            admin.Get("/" + x + "_Add.aspx");
            StringAssert.Contains(message, admin.PostBack("/" + x + "_Add.aspx", form));
        }

        /// <summary>A new teacher registers in the given city and lands on /RegisterEdit.aspx.</summary>
        static Site NewTeacher(string city, out string user)
        {
            var web = Web();
            // The city name is escaped because it is non-ASCII. Picking the city through
            // SelectArea before registering is what lets the registration pages show that city's
            // schools and areas, which A11 asserts.
            StringAssert.Contains("OK", web.Get("/Ajax/SelectArea.aspx?Flag=1&Area=" + Uri.EscapeDataString(city)));
            user = Name("t");
            web.Get("/Register2.aspx");
            // The .x and .y fields are the click coordinates an HTML image button posts, so the
            // server sees submitbtnR2 as pressed.
            web.PostBack("/Register2.aspx", new Dictionary<string, string> { { "UserName", user }, { "LoginPassword", "pw123456" },
                { "LoginPassword2", "pw123456" }, { "rbnUserStanding", "1" }, { "submitbtnR2.x", "5" }, { "submitbtnR2.y", "5" } });
            StringAssert.Contains("完善教员资料", web.Html);
            return web;
        }

        [Test]
        public void A11_SchoolsAreasAndSchoolTypesTakeTheirCityFromAreaAndShowOnRegistration()
        {
            var admin = Admin();
            // Area.aspx lists a province's cities as id|name. This check confirms city 310100 sits
            // under province 310000 before the forms below use those ids.
            StringAssert.Contains("310100|上海市", admin.Get("/Area.aspx?provinceid=310000"));
            string school = Name("校"), area = Name("区"), type = Name("段");
            int schoolId = Add(admin, "School", "SchoolName", school, Form("txtSchoolName", school, "ddlProvince", "310000", "ddlCity", "310100", "txtColumns", "1", "txtOrders", "1"));
            int areaId = Add(admin, "CanTeachAddress", "CanTeachAddressName", area, Form("txtCanTeachAddressName", area, "ddlProvince", "310000", "ddlCity", "310100", "txtColumns", "1", "txtOrders", "1"));
            int typeId = Add(admin, "TeachSchoolType", "TeachSchoolTypeName", type, Form("txtTeachSchoolTypeName", type, "ddlProvince", "310000", "ddlCity", "310100", "txtOrders", "1"));
            // The CityID column takes the value posted in ddlCity.
            Assert.AreEqual(310100, Convert.ToInt32(Site.Scalar("select CityID from School where ID=@p0", schoolId)));

            string user;
            var web = NewTeacher("上海市", out user);
            StringAssert.Contains(school, web.Html);
            StringAssert.Contains(area, web.Html);
            StringAssert.Contains(school, web.Get("/Ajax/Select.aspx?Flag=Select_School"));
            // The registered teacher and its messages are removed with SQL in one batch, both
            // keyed by the user name in @p0.
            Site.Scalar("delete from Message where Receiver=@p0; delete from Teacher where UserName=@p0", user);

            Edit(admin, "School", schoolId, "SchoolName", school + "改", Form("txtSchoolName", school + "改", "ddlProvince", "310000", "ddlCity", "310100", "txtColumns", "1", "txtOrders", "2"));
            Edit(admin, "CanTeachAddress", areaId, "CanTeachAddressName", area + "改", Form("txtCanTeachAddressName", area + "改", "ddlProvince", "310000", "ddlCity", "310100", "txtColumns", "1", "txtOrders", "2"));
            Edit(admin, "TeachSchoolType", typeId, "TeachSchoolTypeName", type + "改", Form("txtTeachSchoolTypeName", type + "改", "ddlProvince", "310000", "ddlCity", "310100", "txtOrders", "2"));
            Delete(admin, "School", schoolId);
            Delete(admin, "CanTeachAddress", areaId);
            Delete(admin, "TeachSchoolType", typeId);

            // Refused with an empty name, with province "0" (no selection) and with a non-numeric
            // order. A non-numeric id on an edit page gets the parameter error.
            Refused(admin, "School", "学校不能为空", Form("txtSchoolName", "", "ddlProvince", "310000", "txtColumns", "1", "txtOrders", "1"));
            Refused(admin, "CanTeachAddress", "请选择可授课区域所在的省份", Form("txtCanTeachAddressName", area, "ddlProvince", "0", "txtColumns", "1", "txtOrders", "1"));
            Refused(admin, "TeachSchoolType", "排序必须是数字", Form("txtTeachSchoolTypeName", type, "ddlProvince", "310000", "txtOrders", "x"));
            StringAssert.Contains("参数出错", admin.Get("/School_Edit.aspx?id=abc"));
        }

        [Test]
        public void A11_DegreesAndStandingsShowOnRegistration()
        {
            var admin = Admin();
            string degree = Name("学历"), standing = Name("身份");
            int degreeId = Add(admin, "EducationDegree", "EducationDegreeName", degree, Form("txtEducationDegreeName", degree, "txtColumns", "1", "txtOrders", "9"));
            admin.Get("/EducationDegree_Add.aspx");
            // A second degree with the same level and order must save without an error page. It is
            // then deleted by name so it does not linger.
            StringAssert.DoesNotContain("Exception", admin.PostBack("/EducationDegree_Add.aspx", Form("txtEducationDegreeName", degree + "2", "txtColumns", "1", "txtOrders", "9")));
            Site.Scalar("delete from EducationDegree where EducationDegreeName=@p0", degree + "2");
            // The standing option is picked by its text. The next check shows this option stores
            // TeacherStanding 1, and the option used in the edit below stores 2.
            int standingId = Add(admin, "Standing", "StandingName", standing, Form("txtStandingName", standing, "ddlUserStanding", "名校大学生", "txtOrders", "9"));
            Assert.AreEqual(1, Convert.ToInt32(Site.Scalar("select TeacherStanding from Standing where ID=@p0", standingId)));

            string user;
            var web = NewTeacher("上海市", out user);
            // The > and < around the name match the option text exactly, not a longer name that
            // contains it.
            StringAssert.Contains(">" + degree + "<", web.Html);
            StringAssert.Contains(">" + standing + "<", web.Html);
            Site.Scalar("delete from Message where Receiver=@p0; delete from Teacher where UserName=@p0", user);

            Edit(admin, "EducationDegree", degreeId, "EducationDegreeName", degree + "改", Form("txtEducationDegreeName", degree + "改", "txtColumns", "1", "txtOrders", "9"));
            Edit(admin, "Standing", standingId, "StandingName", standing + "改", Form("txtStandingName", standing + "改", "ddlUserStanding", "专业教师", "txtOrders", "9"));
            Assert.AreEqual(2, Convert.ToInt32(Site.Scalar("select TeacherStanding from Standing where ID=@p0", standingId)));
            Delete(admin, "EducationDegree", degreeId);
            Delete(admin, "Standing", standingId);

            Refused(admin, "EducationDegree", "级别必须是数字", Form("txtEducationDegreeName", degree, "txtColumns", "x", "txtOrders", "1"));
            Refused(admin, "Standing", "请选择所属身份", Form("txtStandingName", standing, "ddlUserStanding", "", "txtOrders", "1"));
        }

        [Test]
        public void A11_SubjectTypesAndSubjectsShowInThePublicSubjectList()
        {
            var admin = Admin();
            string type = Name("类"), subject = Name("科");
            int typeId = Add(admin, "CanTeachScienceType", "TypeName", type, Form("txtTypeName", type));
            int subjectId = Add(admin, "CanTeachScience", "CanTeachScienceName", subject, Form("txtCanTeachScienceName", subject, "ddlCanTeachScienceTypeID", typeId.ToString(), "txtOrders", "1"));
            // admin.Html still holds the subject listing from the last Add, which shows the
            // subject's type name.
            StringAssert.Contains(type, admin.Html);

            var list = Web().Get("/Ajax/CanTeachScienceList.aspx");
            // The public list puts a dashed header with each type's name above its subjects and
            // labels each subject as type—subject. After the edits, both renamed parts appear in
            // that label.
            StringAssert.Contains("---------" + type + "---------", list);
            StringAssert.Contains(">" + type + "—" + subject + "<", list);

            Edit(admin, "CanTeachScienceType", typeId, "TypeName", type + "改", Form("txtTypeName", type + "改"));
            Edit(admin, "CanTeachScience", subjectId, "CanTeachScienceName", subject + "改", Form("txtCanTeachScienceName", subject + "改", "ddlCanTeachScienceTypeID", typeId.ToString(), "txtOrders", "2"));
            StringAssert.Contains(">" + type + "改—" + subject + "改<", Web().Get("/Ajax/CanTeachScienceList.aspx"));
            // The subject is deleted before its type. The type's header must then be gone from the
            // public list.
            Delete(admin, "CanTeachScience", subjectId);
            Delete(admin, "CanTeachScienceType", typeId);
            StringAssert.DoesNotContain(type, Web().Get("/Ajax/CanTeachScienceList.aspx"));

            // A name of only a space is refused like an empty one.
            Refused(admin, "CanTeachScienceType", "可教授科目类别不能为空", Form("txtTypeName", " "));
            Refused(admin, "CanTeachScience", "请选择类别", Form("txtCanTeachScienceName", subject, "ddlCanTeachScienceTypeID", "0", "txtOrders", "1"));
        }

        [Test]
        public void A12_OpeningACityListsItOnThePublicRegionPageUntilItsProvinceIsClosed()
        {
            var admin = Admin();
            StringAssert.Contains("320500|苏州市", admin.Get("/Area.aspx?provinceid=320000"));
            admin.Get("/OpenArea.aspx");
            // Province "0" means nothing is selected, and opening is refused.
            StringAssert.Contains("请选择省份", admin.PostBack("/OpenArea.aspx", new Dictionary<string, string> { { "ddlProvince", "0" }, { "Button1", "开通" } }));
            admin.Get("/OpenArea.aspx");
            // Opening city 320500 lists its province in a table cell on the admin page and sets
            // the city's IsOpen to 1.
            admin.PostBack("/OpenArea.aspx", new Dictionary<string, string> { { "ddlProvince", "320000" }, { "ddlCity", "320500" }, { "Button1", "开通" } });
            StringAssert.Contains("<td>江苏省</td>", admin.Html);
            StringAssert.Contains("苏州市", admin.Html);
            Assert.AreEqual(1, Convert.ToInt32(Site.Scalar("select IsOpen from Area_city where cityID=320500")));
            var index = Web().Get("/index.aspx");
            StringAssert.Contains("<strong>江苏省</strong>", index);
            StringAssert.Contains("SelectArea('苏州市')", index);
            // Only the opened city appears; another city of the same province that was not opened
            // is absent.
            StringAssert.DoesNotContain("SelectArea('南京市')", index);

            admin.Get("/OpenArea.aspx");
            // Button2 with ddlCity "0" closes the whole province. The city's and the province's
            // IsOpen both go to 0, and the province leaves the home page.
            admin.PostBack("/OpenArea.aspx", new Dictionary<string, string> { { "ddlProvince", "320000" }, { "ddlCity", "0" }, { "Button2", "关闭" } });
            StringAssert.DoesNotContain("<td>江苏省</td>", admin.Html);
            Assert.AreEqual(0, Convert.ToInt32(Site.Scalar("select IsOpen from Area_city where cityID=320500")));
            Assert.AreEqual(0, Convert.ToInt32(Site.Scalar("select IsOpen from Area_province where provinceID=320000")));
            StringAssert.DoesNotContain("<strong>江苏省</strong>", Web().Get("/index.aspx"));
        }

        [Test]
        public void A13_FriendLinkAddedEditedAndDeletedShowsOnTheHomePageMeanwhile()
        {
            var admin = Admin();
            string name = Name("友链"), page = "/Lanletia/Friendlink_Add.aspx";
            admin.Get(page);
            // These pages sit under /Lanletia. They are refused with an empty site name, and then
            // with an empty rank.
            StringAssert.Contains("网站名称 不能为空", admin.PostBack(page, Form("txtWebName", "", "txtURL", "http://x.example/", "txtRank", "0")));
            admin.Get(page);
            StringAssert.Contains("排序必须是数字", admin.PostBack(page, Form("txtWebName", name, "txtURL", "http://x.example/", "txtRank", "")));
            admin.Get(page);
            StringAssert.Contains("添加成功", admin.PostBack(page, Form("txtWebName", name, "txtURL", "http://x.example/" + name, "txtTitle", "t",
                "txtUserName", "张三", "txtQQMsn", "1", "txtTel", "123", "txtRank", "5")));
            StringAssert.Contains(name, admin.Get("/Lanletia/Friendlink_Index.aspx"));
            var id = Convert.ToInt32(Site.Scalar("select ID from Friendlink where WebName=@p0", name));
            // The home page shows the link's site name as anchor text while the link exists, and
            // the renamed text after the edit.
            StringAssert.Contains(">" + name + "</a>", Web().Get("/Default.aspx"));

            admin.Get("/Lanletia/Friendlink_Edit.aspx?id=" + id);
            StringAssert.Contains("排序必须是数字", admin.PostBack("/Lanletia/Friendlink_Edit.aspx?id=" + id, Form("txtWebName", name, "txtURL", "http://x.example/", "txtRank", "x")));
            admin.Get("/Lanletia/Friendlink_Edit.aspx?id=" + id);
            StringAssert.Contains("修改成功", admin.PostBack("/Lanletia/Friendlink_Edit.aspx?id=" + id, Form("txtWebName", name + "改",
                "txtURL", "http://x.example/" + name, "txtTitle", "t", "txtUserName", "张三", "txtQQMsn", "1", "txtTel", "123", "txtRank", "6", "txtEmail", name + "@x.example")));
            // The email is posted only in the edit form, and this confirms it was stored.
            Assert.AreEqual(name + "@x.example", Site.Scalar("select Email from Friendlink where ID=@p0", id));
            StringAssert.Contains(name + "改", admin.Get("/Lanletia/Friendlink_Index.aspx"));
            StringAssert.Contains(">" + name + "改</a>", Web().Get("/Default.aspx"));

            StringAssert.Contains("删除成功", admin.Get("/Lanletia/Friendlink_Del.aspx?id=" + id));
            Assert.AreEqual(0L, Convert.ToInt64(Site.Scalar("select count(*) from Friendlink where ID=@p0", id)));
            StringAssert.DoesNotContain(name, Web().Get("/Default.aspx"));
        }

        [Test]
        public void A14_PromotionLinkCountsAVisitThroughThePublicSite()
        {
            var admin = Admin();
            string notes = Name("推广");
            admin.Get("/Promotion_Edit.aspx");
            // Promotion_Edit.aspx without an id adds a row. It refuses empty notes, then an empty
            // visit count.
            StringAssert.Contains("请填写备注", admin.PostBack("/Promotion_Edit.aspx", Form("txtNotes", "", "txtPV", "0")));
            admin.Get("/Promotion_Edit.aspx");
            StringAssert.Contains("访问量必须是数字", admin.PostBack("/Promotion_Edit.aspx", Form("txtNotes", notes, "txtPV", "")));
            admin.Get("/Promotion_Edit.aspx");
            StringAssert.Contains("添加成功", admin.PostBack("/Promotion_Edit.aspx", Form("txtNotes", notes, "txtPV", "0")));
            var id = Convert.ToInt32(Site.Scalar("select ID from Promotion where Notes=@p0", notes));
            var url = "http://127.0.0.1:8080/Promotion.aspx?id=" + id;
            // The stored PromotionUrl is the public Promotion.aspx link carrying the new row's id,
            // so it is built once the id exists.
            Assert.AreEqual(url, Site.Scalar("select PromotionUrl from Promotion where ID=@p0", id));
            StringAssert.Contains(url, admin.Get("/Promotion_Index.aspx"));

            // One visit to the promotion link returns a public page and raises PV from 0 to 1.
            StringAssert.Contains("友情链接", Web(false).Get("/Promotion.aspx?id=" + id));
            Assert.AreEqual(1, Convert.ToInt32(Site.Scalar("select PV from Promotion where ID=@p0", id)));

            var edit = "/Promotion_Edit.aspx?id=" + id + "&flag=edit";
            // With flag=edit the form is filled from the row, so the visit count 1 appears as a
            // field value.
            StringAssert.Contains("value=\"1\"", admin.Get(edit));
            StringAssert.Contains("修改成功", admin.PostBack(edit, Form("txtNotes", notes + "改", "txtPV", "1")));
            StringAssert.Contains(notes + "改", admin.Get("/Promotion_Index.aspx"));
            // Posting PV 1 back leaves the count at 1. The row is then removed with SQL.
            Assert.AreEqual(1, Convert.ToInt32(Site.Scalar("select PV from Promotion where ID=@p0", id)));
            Site.Scalar("delete from Promotion where ID=@p0", id);
        }

        [Test]
        public void A15_SeoTitleSetForAPublicPageShowsInItsTitle()
        {
            var admin = Admin();
            string title = Name("SEO标题"), page = "/Lanletia/Seo_Page_Edit.aspx";
            admin.Get(page);
            // The SEO row is keyed by the page path, so zifei.aspx takes its title and keywords
            // from it.
            StringAssert.Contains("添加成功", admin.PostBack(page, Form("txtPageUrl", "zifei.aspx", "txtTitle", title, "txtKeyWords", title + "词", "txtDescription", "d")));
            var id = Convert.ToInt32(Site.Scalar("select ID from SEO where Title=@p0", title));
            var list = admin.Get("/Lanletia/Seo_Page_Index.aspx");
            StringAssert.Contains(title, list);
            StringAssert.Contains("http://127.0.0.1:8080/zifei.aspx", list);
            var fees = Web().Get("/zifei.aspx");
            // Whitespace is allowed around the title. Name's output holds only the prefix and hex
            // digits, so it has no regex metacharacters to escape.
            StringAssert.IsMatch("<title>\\s*" + title + "\\s*</title>", fees);
            StringAssert.Contains("content=\"" + title + "词\"", fees);

            admin.Get(page + "?ID=" + id);
            StringAssert.Contains("修改成功", admin.PostBack(page + "?ID=" + id, Form("txtPageUrl", "zifei.aspx", "txtTitle", title + "改", "txtKeyWords", "k", "txtDescription", "d")));
            StringAssert.IsMatch("<title>\\s*" + title + "改\\s*</title>", Web().Get("/zifei.aspx"));

            // A non-numeric id gets the parameter error before the real delete runs.
            StringAssert.Contains("参数出错", admin.Get("/Lanletia/Seo_Page_Del.aspx?id=abc"));
            StringAssert.Contains("删除成功", admin.Get("/Lanletia/Seo_Page_Del.aspx?id=" + id));
            Assert.AreEqual(0L, Convert.ToInt64(Site.Scalar("select count(*) from SEO where ID=@p0", id)));
            StringAssert.DoesNotContain(title, Web().Get("/zifei.aspx"));
        }

        /// <summary>Calls the web service with the given site's session cookie.</summary>
        static string Soap(Site site, string method, string body)
        {
            // Wraps the method element in a SOAP 1.1 envelope under the tempuri.org namespace.
            // body is inserted as raw XML, so callers must pass well-formed, escaped content.
            var content = new System.Net.Http.StringContent("<?xml version=\"1.0\" encoding=\"utf-8\"?><soap:Envelope xmlns:soap=\"http://schemas.xmlsoap.org/soap/envelope/\"><soap:Body><"
                + method + " xmlns=\"http://tempuri.org/\">" + body + "</" + method + "></soap:Body></soap:Envelope>", System.Text.Encoding.UTF8, "text/xml");
            // SOAP 1.1 expects the SOAPAction header as a quoted URI naming the method.
            content.Headers.Add("SOAPAction", "\"http://tempuri.org/" + method + "\"");
            // The handler shares the site's CookieContainer, so the call carries that site's
            // session. The call blocks on Result and makes a new HttpClient each time.
            return new System.Net.Http.HttpClient(new System.Net.Http.HttpClientHandler { CookieContainer = site.Cookies }).PostAsync(Site.Admin + "/Lanletia/Servers/WebService.asmx", content).Result.Content.ReadAsStringAsync().Result;
        }

        [Test]
        public void A16_ClearCacheTestPageAndSoapServiceAnswer()
        {
            var admin = Admin();
            StringAssert.Contains("缓存已清除", admin.Get("/ClearCache.aspx"));
            // The test page's body must be only a number, with optional surrounding whitespace.
            StringAssert.IsMatch("^\\s*\\d+\\s*$", admin.Get("/Lanletia/test.aspx"));
            StringAssert.Contains("<HelloWorldResult>Hello World</HelloWorldResult>", Soap(admin, "HelloWorld", ""));
            var schools = Site.Scalar("select count(*) from School").ToString();
            // The HQL count comes back typed as xsd:long, and its text must equal the SQL count of
            // the same table.
            StringAssert.Contains("<anyType xsi:type=\"xsd:long\">" + schools + "</anyType>", Soap(admin, "Find", "<HQLQuery>select count(s) from School s</HQLQuery>"));
            StringAssert.Contains("<anyType xsi:type=\"xsd:string\">上海市</anyType>", Soap(admin, "Find", "<HQLQuery>select p.ProvinceName from Province p where p.ProvinceID=310000</HQLQuery>"));
            // A new Site that never logged in sends no session cookie. The same query must then
            // not return the province name.
            StringAssert.DoesNotContain("上海市", Soap(new Site(Site.Admin), "Find", "<HQLQuery>select p.ProvinceName from Province p where p.ProvinceID=310000</HQLQuery>"));
            // Page 1 with pageSize 2 must return exactly two anyType items, so School needs at
            // least two rows.
            Assert.AreEqual(2, Regex.Matches(Soap(admin, "Find_4", "<currentPage>1</currentPage><pageSize>2</pageSize><queryString>select s.SchoolName from School s</queryString><OrderByStr>order by s.ID</OrderByStr>"), "<anyType").Count);
        }
    }
}
