/*
 * Mobile master page with no load logic; pages fill its head, featured and main placeholders.
 */
namespace BigSchool {
    using System;
    using System.Web;
    using System.Web.UI;
    using System.Web.UI.WebControls;

    public partial class Site_Mobile : System.Web.UI.MasterPage {
        protected void Page_Load(object sender, EventArgs e) {

        }
    }
}
