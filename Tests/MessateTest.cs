/*
 * Runs GetDetail for template 2 against a template XML file, found three directories above the
 * test output folder, and prints the result without asserting anything.
 */
using System;
using NUnit.Framework;

namespace MIROVIA.Services
{
    [TestFixture]
    public class MessateTest
    {
        [Test]
        public void TestGetDetail()
        {
            string filter = System.IO.Path.Combine(TestContext.CurrentContext.TestDirectory, "..", "..", "..", "Web", "src", "XML", "MessageXML", "Teachermessage.xml");
            MessageTemplate msg = new MessageTemplate();
            msg.ID = 2;
            msg.FliePath = filter;
            bool result = msg.GetDetail();
            System.Console.WriteLine(result);
        }
    }
}
