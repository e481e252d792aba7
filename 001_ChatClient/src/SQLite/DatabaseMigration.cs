using System;
using System.IO;
using System.Linq;
using Bellanex.ChatClient.VM;
using NLog;
using SQLite;
using TinyPinyin;

namespace Bellanex.ChatClient.SQLite
{
    public class DatabaseMigration
    {
        /// <summary>
        /// Must equal the length of AvailableMigrations, because Migrate runs indexes from the
        /// stored version up to LatestVersion - 1.
        /// </summary>
        public const int LatestVersion = 6;
        public readonly Func<bool>[] AvailableMigrations;
        
        private readonly string _filePath;
        private static readonly Logger Logger = LogManager.GetCurrentClassLogger();

        public DatabaseMigration(string path)
        {
            _filePath = path;
            // Order matters: index 0 upgrades version 0 and index 5 upgrades version 5, so a new
            // step is appended here and LatestVersion is raised with it.
            AvailableMigrations = new Func<bool>[]
            {
                MigrateToVersion1,
                MigrateToVersion2,
                MigrateToVersion3,
                MigrateToVersion4,
                MigrateToVersion5,
                MigrateToVersion6,
            };
        }

        /// <summary>
        /// Set database PRAGMA user_version to 1. Use as initial migration step.
        /// </summary>
        private bool MigrateToVersion1()
        {
            // A null path or missing file reports failure before any connection is opened.
            if (_filePath == null || !File.Exists(_filePath))
                return false;
            using (var db = new SQLiteConnection(_filePath, SQLiteOpenFlags.ReadWrite | SQLiteOpenFlags.FullMutex))
            {
                // The version can be between 0-1.
                if (db.GetUserVersion() != 0)
                    return false;

                // Only a database at version 0 gets this far, and the stored version is the only
                // thing this step changes.
                try
                {
                    db.SetUserVersion(1);
                    return true;
                }
                catch(Exception ex)
                {
                    Logger.Error(ex, "Error migrating database to version 1.");
                    return false;
                }
            }
        }

        /// <summary>
        /// Add the ChatGroupInfo table in addition to the Group info Version column.
        /// </summary>
        private bool MigrateToVersion2()
        {
            if (_filePath == null || !File.Exists(_filePath))
                return false;
            using (var db = new SQLiteConnection(_filePath, SQLiteOpenFlags.ReadWrite | SQLiteOpenFlags.FullMutex))
            {
                // The version can be between 0-2.
                if (db.GetUserVersion() > 2)
                    return false;

                try
                {
                    var foreignKeysEnabled = db.ExecuteScalar<bool>("PRAGMA foreign_keys;");
                    if (foreignKeysEnabled)
                    {
                        db.IgnoreForeignKeys();
                    }

                    // RunInTransaction rolls back every change in the block if a statement throws
                    // and then rethrows, so the catch below logs it and the user version keeps its
                    // old value.
                    db.RunInTransaction(() =>
                    {
                        // Perform the tasks described following:
                        // https://www.sqlite.org/lang_altertable.html#otheralter
                        // 7. Use CREATE TABLE to construct a new table.
                        // 8. Transfer content from old to new.
                        // 9. Drop the old table.
                        db.Execute("DROP TABLE IF EXISTS 'SQLiteVersion';");
                        db.CreateTable<ChatGroupInfo>();
                        db.CreateTable<VM.Version>();
                        // Database stores the migration time as a Windows file time, counted in
                        // 100-nanosecond ticks since 1601 UTC; the three counters start at zero.
                        db.Insert(new VM.Version {Release = 2, Database = DateTime.Now.ToFileTimeUtc(), Contacts = 0, Groups = 0, Schools = 0});
                        // The column name comes from the ChatGroupInfo mapping, so the UPDATE
                        // follows any column-name attribute on Version; every existing group is
                        // set to version 0.
                        var versionColumnName = db.Table<ChatGroupInfo>().Table.FindColumnWithPropertyName(nameof(ChatGroupInfo.Version)).Name;
                        db.Execute($"UPDATE '{SQLiteTables.Groups}' SET '{versionColumnName}' = '0';");
                        // Contacts is renamed, recreated from the current ContactItem mapping,
                        // refilled from the old copy and the old copy dropped, the rebuild
                        // sequence that SQLite's ALTER TABLE rules require for such changes.
                        db.RenameTable(SQLiteTables.Contacts, $"{SQLiteTables.Contacts}_old");
                        db.CreateTable<ContactItem>();
                        db.CopyTable($"{SQLiteTables.Contacts}_old", SQLiteTables.Contacts, nameof(ContactItem.Uid), nameof(ContactItem.MobilePhone));
                        db.DropTable($"{SQLiteTables.Contacts}_old");
                        // Written inside the transaction so the version number and the schema
                        // commit or roll back together.
                        db.SetUserVersion(2);
                    });

                    // Restore the foreign keys if they needed
                    if (foreignKeysEnabled)
                    {
                        db.RestoreForeignKeys();
                    }

                    return true;
                }
                catch (Exception ex)
                {
                    Logger.Error(ex, "Error migrating database to version 2.");
                    return false;
                }
            }
        }

        /// <summary>
        /// Update the version of e facilitate migration.
        /// </summary>
        private bool MigrateToVersion3()
        {
            if (_filePath == null || !File.Exists(_filePath))
                return false;
            using (var db = new SQLiteConnection(_filePath, SQLiteOpenFlags.ReadWrite | SQLiteOpenFlags.FullMutex))
            {
                // The version can be between 0-2.
                if (db.GetUserVersion() > 2)
                    return false;

                try
                {
                    var foreignKeysEnabled = db.ExecuteScalar<bool>("PRAGMA foreign_keys;");
                    if (foreignKeysEnabled)
                    {
                        db.IgnoreForeignKeys();
                    }

                    db.RunInTransaction(() =>
                    {
                        // Adds a Release 3 row, then deletes the Version rows whose primary keys
                        // are 1 and 2.
                        db.Insert(new VM.Version { Release = 3, Database = DateTime.Now.ToFileTimeUtc(), Contacts = 0, Groups = 0, Schools = 0 });
                        // 删除原来的release 1和2表
                        db.Delete<VM.Version>(1);
                        db.Delete<VM.Version>(2);
                        db.SetUserVersion(3);
                    });

                    // Restore the foreign keys if they needed
                    if (foreignKeysEnabled)
                    {
                        db.RestoreForeignKeys();
                    }

                    return true;
                }
                catch (Exception ex)
                {
                    Logger.Error(ex, "Error migrating database to version 3.");
                    return false;
                }
            }
        }

        /// <summary>
        /// 迁移到版本4。添加新增的Draft和SendingQueue两张表
        /// </summary>
        private bool MigrateToVersion4()
        {
            // The connection is opened outside the try block, so an open failure propagates to
            // Migrate, whose general catch logs it and returns false.
            using (var db = new SQLiteConnection(_filePath, SQLiteOpenFlags.ReadWrite | SQLiteOpenFlags.FullMutex))
            {
                // The version can be between 0-3.
                if (db.GetUserVersion() > 3)
                    return false;

                try
                {
                    db.RunInTransaction(() =>
                    {
                        // The raw SQL below names the Properties table and Release column directly
                        // instead of going through the ORM mapping; afterwards every Properties
                        // row carries Release 4.
                        db.CreateTable<Draft>();
                        db.CreateTable<SendingQueue>();
                        // 最新数据库改为1对多保存，不需要保存其它版本的信息。
                        db.Execute(@"update Properties set Release = 4");
                        db.Execute(@"delete from Properties where Release < 4");
                        db.SetUserVersion(4);
                    });
                    return true;
                }
                catch (Exception ex)
                {
                    Logger.Error(ex, "Error migrating database to version 4.");
                    return false;
                }
            }
        }

        /// <summary>
        /// 迁移到版本5。更换数据结构，将原来的联系人中的部分资料提取到新的UserInfo表中，并增加RouteBy字段用以继续支持原来的应答结构。
        /// </summary>
        private bool MigrateToVersion5()
        {
            using (var db = new SQLiteConnection(_filePath, SQLiteOpenFlags.ReadWrite | SQLiteOpenFlags.FullMutex))
            {
                // The version can be between 0-4.
                if (db.GetUserVersion() > 4)
                    return false;

                try
                {
                    db.RunInTransaction(() =>
                    {
                        db.CreateTable<UserInfo>();

                        // ToList loads every contact before the loop makes any write.
                        foreach (var contact in db.Table<ContactItem>().ToList())
                        {
                            // Find looks up by primary key; a contact without a UserInfo row gets
                            // a new one with the same Uid, and InsertOrReplace writes either case.
                            var user = db.Find<UserInfo>(contact.Uid) ?? new UserInfo { Uid = contact.Uid };
                            // 点对点的用户信息，可能的来源是网络返回或二维码，其信息可能会发生改变，所以会先将RouteBy初值清零，后续点对点的消息中都不需要验证。
                            // 此处更改为不正常的-1，为避免不必要的网络查询，与原来有消息往来的都不对其信息进行修改。
                            user.RouteBy = -1;      // 不能是0，否则还会提示是新用户
                            db.InsertOrReplace(user);
                        }

                        db.SetUserVersion(5);
                    });
                    return true;
                }
                catch (Exception ex)
                {
                    Logger.Error(ex, "Error migrating database to version 5.");
                    return false;
                }
            }
        }

        private bool MigrateToVersion6()
        {
            using (var db = new SQLiteConnection(_filePath, SQLiteOpenFlags.ReadWrite | SQLiteOpenFlags.FullMutex))
            {
                // The version can be between 0-5.
                if (db.GetUserVersion() > 5)
                    return false;

                try
                {
                    db.RunInTransaction(() =>
                    {
                        // On an existing table, CreateTable adds any mapped columns the table
                        // lacks, so each mapping is brought up to date before rows are updated.
                        db.CreateTable<School>();
                        db.CreateTable<UserInfo>();
                        db.CreateTable<ChatGroupInfo>();

                        foreach (var contact in db.Table<UserInfo>().ToList())
                        {
                            // Recomputed for every user from DisplayName: pinyin syllables joined
                            // with no separator, then upper-cased with the invariant culture so
                            // the result does not depend on the device locale.
                            contact.PhoneticName = PinyinConverter.ToStandardPinyin(contact.DisplayName, "").ToUpperInvariant();
                            db.Update(contact);
                        }

                        db.SetUserVersion(6);
                    });
                    return true;
                }
                catch (Exception ex)
                {
                    Logger.Error(ex, "Error migrating database to version 6.");
                    return false;
                }
            }
        }

        /// <summary>
        /// Starting from the database current version execute every available migration in order to come to the latest database version.
        /// </summary>
        public bool Migrate()
        {
            try
            {
                // Replaced by the read below; the read-only connection is closed before any step
                // opens its read-write one.
                var currentVersion = 1;
                using (var db = new SQLiteConnection(_filePath, SQLiteOpenFlags.ReadOnly | SQLiteOpenFlags.FullMutex))
                {
                    currentVersion = db.GetUserVersion();
                }

                // Example: a stored version of 4 runs AvailableMigrations[4] (to 5) and [5] (to
                // 6); a stored version of 6 or higher runs nothing and returns true.
                for (var i = currentVersion; i < LatestVersion; ++i)
                {
                    if (!AvailableMigrations[i].Invoke())
                        return false;
                }

                return true;
            }
            catch (IndexOutOfRangeException e)
            {
                Logger.Error(e, "Unrecognized current database version.");
                return false;
            }
            catch(Exception ex)
            {
                Logger.Error(ex, "Exception occurred during migration.");
                return false;
            }
        }
    }
}
