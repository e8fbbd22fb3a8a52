/*
 * An MVC action filter that adds CORS headers before an action runs. Every request gets an
 * Access-Control-Allow-Origin header. OPTIONS preflight requests also get the allowed methods and
 * headers, and they are answered with an empty result, so the action itself does not run.
 */
using System;
using System.Web.Mvc;

namespace Groupdocs.Web.UI.ActionFilters
{
    public class AllowCrossDomain : ActionFilterAttribute
    {
        private readonly string[] _allowMethods;
        public const string AllDomains = "*";

        private string _allowOrigin;

        public AllowCrossDomain()
            : this(null, null)
        {
        }

        public AllowCrossDomain(string allowOrigin, params string[] allowMethods)
        {
            _allowMethods = allowMethods;
            _allowOrigin = allowOrigin;
            // A null, empty or whitespace origin falls back to "*", so the parameterless
            // constructor allows any origin.
            if (string.IsNullOrWhiteSpace(_allowOrigin))
                _allowOrigin = AllDomains;
            // A null or empty method list leaves GET as the only method announced.
            if (_allowMethods == null || _allowMethods.Length == 0)
                _allowMethods = new string[] { "GET" };
        }

        public override void OnActionExecuting(ActionExecutingContext filterContext)
        {
            // Response.Headers throws PlatformNotSupportedException outside the IIS integrated
            // pipeline; the origin header is then skipped and the request still proceeds.
            try
            {
                filterContext.HttpContext.Response.Headers.Add("Access-Control-Allow-Origin", _allowOrigin);
            }
            catch (PlatformNotSupportedException) { }

            if (filterContext.HttpContext.Request.HttpMethod == "OPTIONS")
            {
                // Methods are joined with commas, so GET and POST become "GET,POST".
                filterContext.HttpContext.Response.AppendHeader("Access-Control-Allow-Methods", string.Join(",", _allowMethods));
                filterContext.HttpContext.Response.AppendHeader("Access-Control-Allow-Headers", "Content-Type, Accept");
                // Setting Result short-circuits the action, so the preflight response carries only
                // these headers.
                filterContext.Result = new EmptyResult();
                return;
            }

            base.OnActionExecuting(filterContext);
        }
    }
}
