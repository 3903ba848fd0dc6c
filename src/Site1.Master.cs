/*
 * Master page code that shows the account links and a logout button when Session["IDND"] holds an
 * account name, and shows the login and register links otherwise.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace BigSchool
{
    public partial class Site1 : System.Web.UI.MasterPage
    {
        protected void Page_Load(object sender, EventArgs e)
        {
          
                if (this.Session["IDND"] != null)
                {
                    lbTaiKhoan.InnerText = this.Session["IDND"].ToString();
                    lbdangNhap.Visible = false;
                    lbdangky.Visible = false;
                    Label1.Visible = true;
                    lbTaiKhoan.Visible = true;
                    lbThongTin.Visible = true;
                    btndangxuat.Visible = true;

                }
                else
                {
                    lbdangNhap.Visible = true;
                    lbdangky.Visible = true;
                    Label1.Visible = false;
                    lbTaiKhoan.Visible = false;
                    lbThongTin.Visible = false;
                    btndangxuat.Visible = false;
                }
            
        }

        protected void btndangxuat_Click(object sender, EventArgs e)
        {
            this.Session["IDND"] = null;
            // Page_Load already ran before this click event, so it is called again to hide the
            // account links in the same response.
            Page_Load(sender, e);
        }
    }
}
