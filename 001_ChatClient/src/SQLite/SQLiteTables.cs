/*
 * Table names that DatabaseMigration uses to build raw SQL and to rename tables.
 */
namespace Bellanex.ChatClient.SQLite
{
    public static class SQLiteTables
    {
        public const string Groups = "GInfo";
        public const string Contacts = "Contacts";
        public const string Schools = "School";
    }
}
