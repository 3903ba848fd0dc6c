using Microsoft.AspNet.FriendlyUrls.Resolvers;
using System;
using System.Web;
using System.Web.Routing;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace BigSchool.Account
{
    public class ViewSwitcher : System.Web.UI.UserControl
    {
        protected string CurrentView { get; private set; }
        protected string AlternateView { get; private set; }
        protected string SwitchUrl { get; private set; }
        protected void Page_Load(object sender, EventArgs e)
        {
            var isMobile = WebFormsFriendlyUrlResolver.IsMobileView(new HttpContextWrapper(Context));
            // CurrentView and AlternateView are always opposites, so the link offers the other
            // view.
            CurrentView = isMobile ? "Mobile" : "Desktop";
            AlternateView = isMobile ? "Desktop" : "Mobile";

            const string routeName = "AspNet.FriendlyUrls.SwitchView";
            var route = RouteTable.Routes[routeName];
            if (route == null)
            {
                // The SwitchView route doesn't exist. This can happen when no route is configured or FriendlyUrls.EnableSwitchViewRoute wasn't specified when FriendlyUrl routes were registered.
                Visible = false;
                return;
            }
            // Generate URL to switching view but stay on the same page
            var url = GetRouteUrl(routeName, new { newViewName = AlternateView, enableFriendlyUrls = true });
            // Add return URL
            url += "?ReturnUrl=" + HttpUtility.UrlEncode(Request.RawUrl);
            // The link targets the switch route with the other view name. ReturnUrl carries the
            // URL-encoded raw URL so the user lands back on this same page.
            SwitchUrl = url;
        }
    }
}
