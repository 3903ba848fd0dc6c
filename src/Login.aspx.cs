/*
 * Signs a learner in. The typed password goes through LoginAdmin's ConvertMD5 and must equal the
 * stored MatKhau exactly, while the trimmed user name is matched against TaiKhoan ignoring case.
 * On a match, the account name (not a Guid) goes into Session["IDND"] and the browser is sent to
 * TrangChu.aspx; otherwise a script alert is registered and the page renders again.
 */
using System;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace BigSchool
{
    public partial class Login : System.Web.UI.Page
    {
        BigSchoolDBDataContext db = new BigSchoolDBDataContext();
        protected void btnDangNhap_Click(object sender, EventArgs e)
        {
            var mk = new LoginAdmin().ConvertMD5(txtPassword.Text);

            var item = db.tblTaiKhoans
                .Where(p => p.TaiKhoan.ToLower() == txtUserName.Text.Trim().ToLower() && p.MatKhau.Equals(mk)).Select(p => p.TaiKhoan).FirstOrDefault();

            if (item != null)
            {
                Session["IDND"] = item;
                Response.Redirect("TrangChu.aspx");
            }
            else
            {
                ScriptManager.RegisterClientScriptBlock(this, this.GetType(), " ", "alert('Thông tin đăng nhập không chính xác')", true);
            }
        }
    }
}
