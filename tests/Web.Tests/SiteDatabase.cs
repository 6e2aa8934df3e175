/*
 * Builds the SQLite test database: it runs sqlite3 on the schema first and then on every
 * tests/data script in ordinal file-name order, so a later script can rely on rows added by an
 * earlier one.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;

namespace Web.Tests
{
    // 测试库：DAL/schema.sql 加 tests/data/*.sql（按文件名顺序），由 Debian 的 sqlite3 建成
    public static class SiteDatabase
    {
        public static string RepoRoot
        {
            get
            {
                string dir = AppDomain.CurrentDomain.BaseDirectory;
                while (!File.Exists(Path.Combine(dir, "Portal.sln")))
                {
                    // Trimming the trailing separator makes GetDirectoryName return the parent
                    // folder; on "a/b/" it would return "a/b" again.
                    dir = Path.GetDirectoryName(dir.TrimEnd(Path.DirectorySeparatorChar));
                }
                return dir;
            }
        }

        public static void Build(string dbPath)
        {
            // sqlite3 would add to an existing file, so the old database is deleted to start from
            // an empty one.
            if (File.Exists(dbPath)) File.Delete(dbPath);
            var files = new[] { Path.Combine(RepoRoot, "DAL", "schema.sql") }
                .Concat(Directory.GetFiles(Path.Combine(RepoRoot, "tests", "data"), "*.sql").OrderBy(f => f, StringComparer.Ordinal));
            foreach (string file in files)
            {
                // With -bail, sqlite3 stops at the first failing statement and exits with a
                // nonzero code, which the check below turns into an exception that names the file.
                var psi = new ProcessStartInfo("sqlite3", "-bail \"" + dbPath + "\" \".read '" + file + "'\"")
                {
                    UseShellExecute = false,
                    RedirectStandardError = true
                };
                using (Process p = Process.Start(psi))
                {
                    // Standard error is read to the end before waiting, so a full pipe cannot
                    // block the child process.
                    string err = p.StandardError.ReadToEnd();
                    p.WaitForExit();
                    if (p.ExitCode != 0) throw new InvalidOperationException(file + ": " + err);
                }
            }
        }
    }
}
