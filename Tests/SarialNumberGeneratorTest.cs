/*
 * Generates one serial number and writes it to the console; nothing is asserted.
 */
using System;
using NUnit.Framework;
namespace MIROVIA.AF.Common
{
    [TestFixture]
    public class SarialNumberGeneratorTest
    {
        [Test]
        public void Test()
        {
            string aaa = SarialNumberGenerator.Instance().GetSarialNumber();
            Console.Write(aaa);
        }
    }
}
