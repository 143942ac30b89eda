using System;
using System.Configuration;
using System.Text;
using System.Web;

namespace Ixlelin.Framework.Util
{
    public static class ZZGeneral
    {
        public static string Base64Encoder(string text)
        {
            return Convert.ToBase64String(Encoding.UTF8.GetBytes(text));
        }

        /// <summary>The current request's value of that name, or "" when there is none.</summary>
        public static string XRequest(string name)
        {
            return HttpContext.Current == null ? "" : HttpContext.Current.Request[name] ?? "";
        }

        /// <summary>The name of the connection string, from appSettings DbName.</summary>
        public static string DbName()
        {
            return ConfigurationManager.AppSettings["DbName"] ?? "";
        }
    }
}
