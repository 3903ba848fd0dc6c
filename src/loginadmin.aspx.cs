using System;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Data;
using System.Text;

namespace BigSchool
{
    public partial class LoginAdmin : System.Web.UI.Page
    {
        private const string subject = "Thiết lập tài khoản người dùng";
        BigSchoolDBDataContext db = new BigSchoolDBDataContext();
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                Session["IDND-Admin"] = null;
                Session["IDDN"] = null;
                Session["LTK"] = null;
                Session["MaKichHoatDangNhap"] = null;
                Session["IDNDKH"] = null;
            }
        }
        public string RandomString(int length)
        {
            Random random = new Random();

            const string chars = "ABCDEFGHIJKLMNOPQRSTUVWXYZ0123456789";

            return new string(Enumerable.Repeat(chars, length)

              .Select(s => s[random.Next(s.Length)]).ToArray());
        }
        protected void btnDangNhap_Click(object sender, EventArgs e)
        {
            var mk = ConvertMD5(txtPassword.Text);

            var item = db.tblTaiKhoans
                .Where(p => p.TaiKhoan.ToLower() == txtUserName.Text.Trim().ToLower() && p.MatKhau.Equals(mk)).Select(p => new { p.TaiKhoan, p.MatKhau }).FirstOrDefault();

            if (item != null)
            {
                Session["IDND-Admin"] = item.TaiKhoan.ToString();
                Session["LTK"] = item.MatKhau.ToString();
                Response.Redirect("TrangChuAdmin.aspx");
            }
            else
            {
                gstGetMess("Thông tin đăng nhập không chính xác", "Login.aspx");
            }

        }
        private void gstGetMess(string gstMess, string gstLink)
        {
            if (gstLink == "")
                ScriptManager.RegisterClientScriptBlock((Page)this, this.GetType(), " ", "alert('" + gstMess + "')", true);
            else
                ScriptManager.RegisterClientScriptBlock((Page)this, this.GetType(), " ", "alert('" + gstMess + "');window.location.href='" + gstLink + "'", true);

        }
        private string cha = "Hệ thống";
        private string con = "Thiết lập tài khoản người dùng";

        private void ThongBao(string mess)
        {
            ScriptManager.RegisterStartupScript(this, this.GetType(), "Show Modal Popup", "thongbao('" + mess + "');", true);
        }
        private void Warning(string mess)
        {
            ScriptManager.RegisterStartupScript(this, this.GetType(), "Show Modal Popup", "warning('" + mess + "');", true);
        }
        protected void Button1_Click(object sender, EventArgs e)
        {

        }
        protected void btnGui_Click(object sender, EventArgs e)
        {
          
        }
        public string ConvertMD5(string originalPassword)
        {
            //Declarations
            Byte[] originalBytes;
            Byte[] encodedBytes;
            System.Security.Cryptography.MD5 md5;

            //Instantiate MD5CryptoServiceProvider, get bytes for original password and compute hash (encoded password)
            md5 = new System.Security.Cryptography.MD5CryptoServiceProvider();
            originalBytes = ASCIIEncoding.Default.GetBytes(originalPassword);
            encodedBytes = md5.ComputeHash(originalBytes);

            //Convert encoded bytes back to a 'readable' string
            return BitConverter.ToString(encodedBytes);
        }

    }
}
