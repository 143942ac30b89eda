/*
 * Base HTTP handler for a screen. ProcessRequest fixes the order of the steps: OnInit fills the
 * properties from the request, Process parses ZZEventArgs and calls one abstract handler,
 * Process_Aft runs next, and Render writes the page to the response. IsReusable is false, so the
 * handler is not reused across requests and what OnInit sets lives only for the one request.
 */
using System.Web;
using System.Web.UI;
using Dot.StreamObject;

namespace Ixlelin.Framework.UI
{
    /// <summary>
    /// Base of a screen's page. A request runs OnInit, Process, Process_Aft and Render. Process
    /// dispatches ZZEventArgs, EVENT;DEFINED, to the screen's handlers.
    /// </summary>
    public abstract class BaseAction : IHttpHandler
    {
        public string ZZLiveBlock { get; set; } = "";
        public string ZZEventStatus { get; set; } = "";
        public string ZZEventStage { get; set; } = "";
        public string ZZEventArgs { get; set; } = "";
        /// <summary>The window's state: what the fields may be edited in.</summary>
        public string ZZXNowState { get; set; } = "";
        public string ZZStageCode { get; set; } = "";
        public string LOGON_LANG { get; set; } = "";
        public string ZZLOGON_ID { get; set; } = "";
        public string UID_CODE { get; set; } = "";
        public string DbName { get; set; } = "";
        public string APP_PATH { get; set; } = "";
        /// <summary>The writable context, inside one transaction.</summary>
        public StreamContext Trans { get; set; }
        /// <summary>The read-only context.</summary>
        public StreamContext ReadMode { get; set; }
        public bool Authorize { get; set; }

        public bool IsReusable { get { return false; } }

        public void ProcessRequest(HttpContext context)
        {
            // The application's virtual root, or '/' when the runtime gives null.
            APP_PATH = HttpRuntime.AppDomainAppVirtualPath ?? "/";
            OnInit(context);
            // OnInit must set ZZEventArgs before this reads it. Process_Aft then sees the
            // handler's results before Render writes them.
            Process();
            Process_Aft();
            var writer = new HtmlTextWriter(context.Response.Output);
            Render(writer);
            writer.Flush();
        }

        public abstract void OnInit(HttpContext context);

        public abstract void Render(HtmlTextWriter writer);

        public virtual void Process()
        {
            // Example: 'RETRIEVE;PICKUP' gives event 'RETRIEVE' and defined 'PICKUP', while
            // 'UPDATE' alone gives defined ''. Any parts after the second are ignored.
            string[] args = ZZEventArgs.Split(';');
            string defined = args.Length > 1 ? args[1] : "";
            switch (args[0])
            {
                // With no event nothing is dispatched, but Process_Aft and Render still run.
                case "":
                    break;
                case "DEFAULT":
                    OnDefault();
                    break;
                case "RETRIEVE":
                    OnRetrieve(defined);
                    break;
                case "ADDNEW":
                    OnAddNew();
                    break;
                case "UPDATE":
                    OnUpdate();
                    break;
                case "DELETE":
                    OnDelete();
                    break;
                case "PARENT":
                    OnRetrieveParent(defined);
                    break;
                // Every other event name goes to OnUserDef. For example, 'PAGE;3' from a list's
                // page button arrives as OnUserDef("PAGE", "3").
                default:
                    OnUserDef(args[0], defined);
                    break;
            }
        }

        public virtual void Process_Aft()
        {
        }

        public abstract void OnDefault();

        public abstract void OnRetrieve(string cDefined_Code);

        public abstract void OnAddNew();

        public abstract void OnUpdate();

        public abstract void OnDelete();

        public abstract void OnRetrieveParent(string cDefined_Code);

        public abstract void OnUserDef(string cAction_Code, string cDefined_Code);
    }
}
