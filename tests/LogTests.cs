using System;
using System.IO;
using log4;
using Xunit;

// The listeners' flags and PhotoGata.Instance are static, so no two tests may run at once.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Tests
{
    public class LogTests
    {
        [Fact]
        public void InfoWritesTheTextToTheConfiguredLog()
        {
            string text = "log test " + Guid.NewGuid();
            LogMgr.Instance.Info(text);
            string path = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Log", "log.txt");
            using (StreamReader reader = new StreamReader(new FileStream(path, FileMode.Open, FileAccess.Read, FileShare.ReadWrite)))
            {
                Assert.Contains(text, reader.ReadToEnd());
            }
        }
    }
}
