using System;
using NUnit.Framework;

namespace MIROVIA.Services
{
    /// <summary>
    /// 服务单元测试
    /// </summary>
    [TestFixture]
    public class TestNewsService
    {
        /// <summary>
        /// 获取新闻总数
        /// </summary>
        /// <returns></returns>
        [Test]
        public void Test_GetNewsCount()
        {
            // This runs against the real cache and persistence layer through the singleton and
            // only prints the result.
            int count = NewsService.Instance().GetNewsCount();
            System.Console.WriteLine(count);
        }
    }
}
