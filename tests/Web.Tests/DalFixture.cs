/*
 * Builds a fresh site.db in a unique temp folder and points the DataDirectory setting at it, so
 * DAL connections open that file; tests in the Dal collection share one instance, and Dispose
 * deletes the folder.
 */
using System;
using System.IO;
using Xunit;

namespace Web.Tests
{
    // 直接调 DAL/BLL 的测试：库建在临时目录，|DataDirectory| 指向那里；要在任何 DAL 类被用到之前建好
    public class DalFixture : IDisposable
    {
        private readonly string folder = Path.Combine(Path.GetTempPath(), "dal-" + Guid.NewGuid().ToString("N"));

        public DalFixture()
        {
            Directory.CreateDirectory(folder);
            SiteDatabase.Build(Path.Combine(folder, "site.db"));
            AppDomain.CurrentDomain.SetData("DataDirectory", folder);
        }

        public void Dispose()
        {
            Directory.Delete(folder, true);
        }
    }

    [CollectionDefinition("Dal")]
    public class DalCollection : ICollectionFixture<DalFixture>
    {
    }
}
