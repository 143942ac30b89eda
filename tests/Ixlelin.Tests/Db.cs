using System;
using System.Configuration;
using System.Data;
using System.IO;
using Dot.StreamObject;
using Ixlelin.Framework.Business;
using Ixlelin.Framework.Util;
using Ixlelin.UserPanel;
using Npgsql;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

namespace Ixlelin.Tests
{
    /// <summary>The test database: reloaded with the demo rows and sessions before each test.</summary>
    public static class Db
    {
        public static void Reset()
        {
            // DELETE, not TRUNCATE: a context that a test left open still holds its share locks.
            foreach (string table in new[] { "ZNRIGHTM", "ZNROLETM", "ZNUSERTM", "ZUPRGHDM", "ZZLIVEBLK", "ZZDATAAUTH", "ZZSETTING", "ZZCDF", "ZZUSRDEF", "ZZBTNS", "ZZDEPEND" })
            {
                Sql("DELETE FROM " + table);
            }

            Sql("DELETE FROM ZZCAPTION WHERE UID_CODE <> 'UID02108A'");
            Sql(File.ReadAllText(Top("db/demo.sql")));
            Sql(File.ReadAllText(Top("stubs/signin.sql")));
            new ZZDocsPermission().Clear();
        }

        public static void Sql(string sql)
        {
            using (var connection = new NpgsqlConnection(ConfigurationManager.ConnectionStrings[ZZGeneral.DbName()].ConnectionString))
            {
                connection.Open();
                new NpgsqlCommand(sql, connection).ExecuteNonQuery();
            }
        }

        public static DataTable Query(string sql)
        {
            var context = new StreamContext { DbName = ZZGeneral.DbName() };
            try
            {
                return context.DoAsDataTable(sql);
            }
            finally
            {
                context.Close();
            }
        }

        /// <summary>The business logic as the page sets it up for a logon of session DEMO.</summary>
        public static UID02108ABB Logic(string logon)
        {
            var logic = new UID02108ABB
            {
                ZZLiveBlock = "DEMO",
                Trans = new StreamContext { DbName = ZZGeneral.DbName(), Writeable = true },
                ReadMode = new StreamContext { DbName = ZZGeneral.DbName() },
                ZZLOGON_ID = logon
            };
            logic.Initialize();
            return logic;
        }

        private static string Top(string path)
        {
            var folder = new DirectoryInfo(AppDomain.CurrentDomain.BaseDirectory);
            while (!File.Exists(Path.Combine(folder.FullName, path)))
            {
                folder = folder.Parent;
            }

            return Path.Combine(folder.FullName, path);
        }
    }
}
