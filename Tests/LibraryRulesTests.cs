using System;
using System.Globalization;
using MIROVIA.AF.Cache;
using MIROVIA.AF.Common;
using MIROVIA.AF.Persistence;
using NUnit.Framework;

namespace Tests
{
    [TestFixture]
    public class LibraryRulesTests
    {
        [Test]
        public void Md5IsTheHashTheBackOfficeStores()
        {
            foreach (string s in new[] { "admin", "密码Pass123", "" })
                Assert.AreEqual(System.Web.Security.FormsAuthentication.HashPasswordForStoringInConfigFile(s, "MD5"), Utility.Utility.MD5(s), s);
        }

        [Test]
        public void QueryIdGuardsLetOnlyPlainDigitsThrough()
        {
            Assert.IsTrue(Utility.Utility.IsNum("0123"));
            foreach (string s in new[] { null, "", "-1", "1.5", " 1", "1 or 1=1", "１２" })
                Assert.IsFalse(Utility.Utility.IsNum(s), s ?? "null");
            Assert.AreEqual("1 or 1=1", Utility.Utility.SqlIn("1' or '1'='1"));
            Assert.AreEqual("ab", Utility.Utility.SqlIn("a\\'b"));
            Assert.AreEqual("", Utility.Utility.SqlIn(null));
        }

        [Test]
        public void IsDateTimeAcceptsRealDatesOnly()
        {
            Assert.IsTrue(Utility.Utility.IsDateTime("2008-01-31 10:20:30"));
            Assert.IsTrue(Utility.Utility.IsDateTime(DateTime.Now.ToString()));
            foreach (string s in new[] { null, "", "abc", "2008-02-30" })
                Assert.IsFalse(Utility.Utility.IsDateTime(s), s ?? "null");
        }

        [Test]
        public void CacheDropsExpiredReplacedAndClassEntries()
        {
            DataCache dc = DataCache.Instance();
            string k = "LibraryRulesTests#" + Guid.NewGuid().ToString("N");
            Assert.IsTrue(dc.Set(k, "old", DateTime.Now.AddSeconds(-1)));
            Assert.IsNull(dc.Get(k));
            dc.Set(k, "a");
            dc.Set(k, "b", 60);
            Assert.AreEqual("b", dc.Get(k));
            string other = "Other#" + Guid.NewGuid().ToString("N");
            dc.Set(other, "c");
            dc.RemoveClassExpireCache("LibraryRulesTests");
            Assert.IsNull(dc.Get(k));
            Assert.AreEqual("c", dc.Get(other));
            dc.Remove(other);
            Assert.AreEqual(5, dc.GetCache<int>(k, DateTime.Now.AddSeconds(-1), () => 5), "a value the store refuses is still returned");
        }

        [Test]
        public void CacheCapRefusesNewEntriesOnceNoExpiredOneCanGo()
        {
            DataCache dc = DataCache.Instance();
            dc.RemoveALL();
            try
            {
                for (int i = 0; i < 5000; i++)
                    Assert.IsTrue(dc.Set("cap" + i, i, 60));
                Assert.IsTrue(dc.Set("capOld", 0, DateTime.Now.AddSeconds(-1)));
                Assert.IsTrue(dc.Set("capA", 1, 60), "the expired entry is purged to make room");
                Assert.IsFalse(dc.Set("capB", 1, 60));
                Assert.IsNull(dc.Get("capB"));
                Assert.AreEqual(1, dc.Get("capA"));
            }
            finally
            {
                dc.RemoveALL();
            }
        }

        public class Cloned : BaseObject
        {
            public string Title;
            public System.Collections.Generic.List<string> Tags = new System.Collections.Generic.List<string> { "a", "b" };
            public System.Collections.Generic.List<string> None;
            public System.Collections.Generic.Dictionary<string, string> Names = new System.Collections.Generic.Dictionary<string, string> { { "k", "v" } };
        }

        [Test]
        public void CloneCopiesNullFieldsListsAndDictionaries()
        {
            Cloned source = new Cloned();
            Cloned copy = (Cloned)source.Clone();
            Assert.IsNull(copy.Title);
            Assert.IsNull(copy.None);
            CollectionAssert.AreEqual(source.Tags, copy.Tags);
            Assert.AreNotSame(source.Tags, copy.Tags);
            Assert.AreEqual("v", copy.Names["k"]);
        }

        [Test]
        public void XmlConfigKeepsRepeatedNamesSkipsCommentsAndSavesATableTwice()
        {
            string file = System.IO.Path.GetTempFileName();
            System.IO.File.WriteAllText(file, "<root><a>1</a><a>2</a><items><!-- note --><item name=\"x\"/></items></root>");
            Assert.AreEqual("2", Utility.XmlBaseFunc.ReadConfiguration(file, "root")["a"]);
            Assert.AreEqual("x", ((System.Collections.Hashtable)Utility.XmlBaseFunc.ReadConfigurationByAttribute(file, "root/items", "", "")["#0#_item"])["name"]);
            Utility.XmlBaseFunc x = new Utility.XmlBaseFunc(file, false, "");
            System.Data.DataTable dt = new System.Data.DataTable("t");
            dt.Columns.Add("c");
            dt.Rows.Add("v");
            Assert.IsTrue(x.SaveDataTableToXmlFile(dt, file));
            Assert.IsTrue(x.SaveDataTableToXmlFile(x.ReadXmlFileToDataTable(file), file), x.GetLastError());
            Assert.AreEqual("v", x.ReadXmlFileToDataTable(file).Rows[0]["c"]);
        }

        [Test]
        public void SerialIsTimeAndThreeCounterDigitsWrappingAt999()
        {
            DateTime before = DateTime.Now.AddSeconds(-1);
            string serial = SarialNumberGenerator.Instance().GetSarialNumber();
            Assert.AreEqual(15, serial.Length);
            DateTime at = DateTime.ParseExact(serial.Substring(0, 12), "yyMMddHHmmss", CultureInfo.InvariantCulture);
            Assert.That(at, Is.InRange(before, DateTime.Now));
            StringAssert.IsMatch("^[0-9]{3}$", serial.Substring(12));

            int prev = SarialNumberGenerator.Instance().Counter;
            for (int i = 0; i < 1000; i++)
            {
                int next = SarialNumberGenerator.Instance().Counter;
                Assert.AreEqual((prev + 1) % 999, next);
                prev = next;
            }
        }

        [Test]
        public void PagingStartsAtPageOneAndCountsWithoutSelectOrOrder()
        {
            Assert.AreEqual(0, PersistenceService.FirstResult(1, 10));
            Assert.AreEqual(20, PersistenceService.FirstResult(3, 10));
            Assert.AreEqual(0, PersistenceService.FirstResult(0, 10));
            Assert.AreEqual("select count(*) From News Where Type=1", PersistenceService.CountHql(" From News Where Type=1"));
            Assert.AreEqual("select count(*) from Teacher t where t.IsDel=0 ", PersistenceService.CountHql("select t from Teacher t where t.IsDel=0 Order By t.ID desc"));
        }
    }
}
