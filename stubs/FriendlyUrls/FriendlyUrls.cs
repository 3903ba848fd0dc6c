// Stand-in for the Microsoft.AspNet.FriendlyUrls package, which no registry here serves. It keeps
// what the site uses: the SwitchView route, which records the view a browser chose in a cookie and
// sends it back to ReturnUrl; IsMobileView, which answers that choice, else the browser's own; and a
// module (registered in Web.config) that renders a page on X.Mobile.Master instead of X.Master, when
// that file exists, in mobile view.
using System;
using System.Web;
using System.Web.Hosting;
using System.Web.Routing;
using System.Web.UI;
using Microsoft.AspNet.FriendlyUrls.Resolvers;

namespace Microsoft.AspNet.FriendlyUrls
{
    public static class RouteCollectionExtensions
    {
        public static void EnableFriendlyUrls(this RouteCollection routes)
        {
            routes.Add("AspNet.FriendlyUrls.SwitchView", new Route("__FriendlyUrls_SwitchView/{newViewName}",
                new RouteValueDictionary { { "enableFriendlyUrls", true } }, new SwitchViewHandler()));
        }
    }

    public class SwitchViewHandler : IRouteHandler, IHttpHandler
    {
        public IHttpHandler GetHttpHandler(RequestContext requestContext) { return this; }

        public bool IsReusable { get { return true; } }

        public void ProcessRequest(HttpContext context)
        {
            var view = (string)context.Request.RequestContext.RouteData.Values["newViewName"];
            context.Response.Cookies.Add(new HttpCookie(WebFormsFriendlyUrlResolver.ViewCookie, view) { Path = "/" });
            context.Response.Redirect(context.Request.QueryString["ReturnUrl"] ?? "~/");
        }
    }

    public class FriendlyUrlsModule : IHttpModule
    {
        public void Init(HttpApplication application)
        {
            application.PreRequestHandlerExecute += (sender, e) =>
            {
                var page = application.Context.Handler as Page;
                if (page != null && WebFormsFriendlyUrlResolver.IsMobileView(new HttpContextWrapper(application.Context)))
                    page.PreInit += UseMobileMaster;
            };
        }

        static void UseMobileMaster(object sender, EventArgs e)
        {
            var page = (Page)sender;
            if (string.IsNullOrEmpty(page.MasterPageFile)) return;
            var mobile = page.MasterPageFile.Substring(0, page.MasterPageFile.Length - ".Master".Length) + ".Mobile.Master";
            if (HostingEnvironment.VirtualPathProvider.FileExists(mobile))
                page.MasterPageFile = mobile;
        }

        public void Dispose() { }
    }
}

namespace Microsoft.AspNet.FriendlyUrls.Resolvers
{
    public static class WebFormsFriendlyUrlResolver
    {
        internal const string ViewCookie = "FriendlyUrls.View";

        public static bool IsMobileView(HttpContextBase httpContext)
        {
            var chosen = httpContext.Request.Cookies[ViewCookie];
            if (chosen != null)
                return chosen.Value == "Mobile";
            return httpContext.Request.Browser.IsMobileDevice;
        }
    }
}
