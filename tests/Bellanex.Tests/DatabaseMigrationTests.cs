/*
 * Checks DatabaseMigration against SQLite files built by hand in the temp folder. A version 1
 * layout is written with raw SQL and SetUserVersion, migrated, then reopened and inspected table
 * by table. A missing file, and a version 1 file lacking its Contacts table, must each make
 * Migrate return false. Every test builds its own GUID-named file, so runs share no state.
 */
using System;
using System.IO;
using System.Linq;
using Bellanex.ChatClient.SQLite;
using Bellanex.ChatClient.VM;
using SQLite;
using Xunit;

namespace Bellanex.Tests
{
    public class DatabaseMigrationTests
    {
        [Fact]
        public void VersionOneDatabaseIsBroughtToTheCurrentSchema()
        {
            // A fresh GUID-named folder for each run, removed at the end of the test.
            var folder = Path.Combine(Path.GetTempPath(), "migration-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            var file = Path.Combine(folder, "vm.db");
            // The using block closes the connection before DatabaseMigration opens the same file.
            using (var db = new SQLiteConnection(file))
            {
                // A version 1 database: the old version table, contacts with their names, groups without a version.
                db.Execute("CREATE TABLE SQLiteVersion (Release integer)");
                db.Execute("CREATE TABLE Contacts (Uid bigint primary key not null, MobilePhone varchar, DisplayName varchar)");
                db.Execute("INSERT INTO Contacts VALUES (2, '13800000000', 'Ann')");
                db.Execute("CREATE TABLE GInfo (GID bigint primary key not null, OriginalName varchar)");
                db.Execute("INSERT INTO GInfo VALUES (30, 'Class 1')");
                // A user_version of 1 is what marks the file as the schema the migration starts
                // from.
                db.SetUserVersion(1);
            }

            Assert.True(new DatabaseMigration(file).Migrate());

            using (var db = new SQLiteConnection(file))
            {
                Assert.Equal(DatabaseMigration.LatestVersion, db.GetUserVersion());
                var tables = db.QueryScalars<string>("SELECT name FROM sqlite_master WHERE type = 'table'");
                // The old SQLiteVersion table is dropped, and the release is read from the Version
                // table instead, expected at 4.
                Assert.DoesNotContain("SQLiteVersion", tables);
                Assert.Subset(tables.ToHashSet(), new[] { "Drafts", "SendingQueue", "UserInfoCache", "School", "Properties" }.ToHashSet());
                Assert.Equal(4, Assert.Single(db.Table<ChatClient.VM.Version>()).Release);
                // The contact row keeps its uid and mobile across the migration.
                Assert.Equal((2L, "13800000000"), db.Table<ContactItem>().ToList().Select(x => (x.Uid, x.MobilePhone)).Single());
                // Existing groups gain a Version column set to 0.
                Assert.Equal(("Class 1", 0L), db.Table<ChatGroupInfo>().ToList().Select(x => (x.OriginalName, x.Version)).Single());
                // The contact is also found in UserInfo under uid 2, with RouteBy -1.
                Assert.Equal(-1, db.Find<UserInfo>(2L).RouteBy);
            }
            Directory.Delete(folder, true);
        }

        [Fact]
        public void MissingDatabaseFailsToMigrate()
        {
            // The path sits in a folder that does not exist, and Migrate returns false for it.
            Assert.False(new DatabaseMigration(Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"), "vm.db")).Migrate());

            // A version 1 database without its contacts: a step fails, and so does the migration
            var file = Path.Combine(Path.GetTempPath(), "migration-" + Guid.NewGuid().ToString("N") + ".db");
            using (var db = new SQLiteConnection(file))
            {
                db.Execute("CREATE TABLE SQLiteVersion (Release integer)");
                db.Execute("CREATE TABLE GInfo (GID bigint primary key not null, OriginalName varchar)");
                db.SetUserVersion(1);
            }
            // Without Contacts a step fails, and Migrate reports false instead of throwing.
            Assert.False(new DatabaseMigration(file).Migrate());
            File.Delete(file);
        }
    }
}
