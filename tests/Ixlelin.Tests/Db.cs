using System;
using System.Configuration;
using System.Data;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using System.Web;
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
        static Db()
        {
            // The first HttpContext makes Mono read settings through its web configuration, which
            // needs a web host; outside one, the tests keep reading this project's App.config.
            var flags = BindingFlags.NonPublic | BindingFlags.Static;
            var client = typeof(ConfigurationManager).GetField("configSystem", flags).GetValue(null);
            new HttpContext(new HttpRequest("", "http://127.0.0.1/", ""), new HttpResponse(TextWriter.Null));
            typeof(ConfigurationManager).GetMethod("ChangeConfigurationSystem", flags).Invoke(null, new[] { client });
        }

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

        /// <summary>The five flags of the first rights row that the condition picks.</summary>
        public static string Rights(string where)
        {
            var row = Query("SELECT * FROM ZNRIGHTM WHERE " + where).Rows[0];
            return string.Join(",", new[] { "ACCESS", "ADDNEW", "UPDATE", "DELETE", "POSTE" }.Select(r => row["ALLOW_" + r]));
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

        /// <summary>
        /// The HTML that a handler answers to a request whose query holds these names and values;
        /// the page's own form posts no others.
        /// </summary>
        public static string Get(IHttpHandler handler, params string[] nameValues)
        {
            var output = new StringWriter();
            string query = string.Join("&", Enumerable.Range(0, nameValues.Length / 2).Select(i => nameValues[2 * i] + "=" + HttpUtility.UrlEncode(nameValues[2 * i + 1])));
            var context = new HttpContext(new HttpRequest("", "http://127.0.0.1/UID02108A.aspx", query), new HttpResponse(output));
            HttpContext.Current = context;
            handler.ProcessRequest(context);
            return output.ToString();
        }

        public static string Page(params string[] nameValues)
        {
            return Get(new UID02108AUI(), nameValues);
        }

        /// <summary>The value of the input of that name, and whether it may be edited.</summary>
        public static string Value(string html, string name)
        {
            var match = Regex.Match(html, "name=\"" + name + "\" value=\"([^\"]*)\"( checked)?( readonly| onclick)?");
            return match.Success ? match.Groups[1].Value + (match.Groups[3].Value == "" ? "" : " (read-only)") : null;
        }

        public static bool Checked(string html, string name)
        {
            return html.Contains("name=\"" + name + "\" value=\"True\" checked");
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
