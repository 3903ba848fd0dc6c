/*
 * Admin login and password-reset page. A fresh load clears the session keys, so opening it logs
 * the user out. Login hashes the typed password with the same MD5 hex format and matches an
 * unlinked tblTaiKhoan row; on success it stores the session key that QuanLyGiangVien checks.
 * Reset finds an account linked to a tblGiangVien or tblHocVien row with the given email, stores
 * the hash of a random 8-character password, and emails the plain password using the configured
 * SMTP settings.
 */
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
        /// <summary>
        /// Subject line of the password-reset email.
        /// </summary>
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
        /// <summary>
        /// Each character is drawn uniformly from 36 letters and digits, so a length of 8 gives
        /// strings like the new passwords sent by btnGui_Click.
        /// </summary>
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

            // The name match ignores case and trims only the typed text; the hash must match
            // exactly. A null IDNguoiDung limits login to accounts not linked to a person row,
            // which excludes those created in QuanLyGiangVien.
            var item = db.tblTaiKhoans
                .Where(p => p.TaiKhoan.ToLower() == txtUserName.Text.Trim().ToLower() && p.MatKhau.Equals(mk) && p.IDNguoiDung == null).Select(p => new { p.TaiKhoan, p.MatKhau }).FirstOrDefault();

            if (item != null)
            {
                // Stores the account name; QuanLyGiangVien only checks that this key is non-empty.
                Session["IDND-Admin"] = item.TaiKhoan.ToString();
                Session["LTK"] = item.MatKhau.ToString();
                Response.Redirect("TrangChuAdmin.aspx");
            }
            else
            {
                // After the alert, the browser is sent to Login.aspx rather than back to this
                // page.
                GstGetMess("Thông tin đăng nhập không chính xác", "Login.aspx");
            }

        }
        private void GstGetMess(string gstMess, string gstLink)
        {
            if (gstLink == "")
                ScriptManager.RegisterClientScriptBlock(this, this.GetType(), " ", "alert('" + gstMess + "')", true);
            else
                ScriptManager.RegisterClientScriptBlock(this, this.GetType(), " ", "alert('" + gstMess + "');window.location.href='" + gstLink + "'", true);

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
            var email = txtEmail.Text.Trim();
            // An account qualifies when its IDNguoiDung points to a tblGiangVien or tblHocVien row
            // with this exact email; if several accounts qualify, FirstOrDefault picks one.
            var item = db.tblTaiKhoans
                .Where(p => db.tblGiangViens.Any(x => x.ID == p.IDNguoiDung && x.Email == email) || db.tblHocViens.Any(x => x.ID == p.IDNguoiDung && x.Email == email)).FirstOrDefault();
            if (item == null)
            {
                GstGetMess("Không có tài khoản nào dùng email này", "");
                return;
            }
            var mk = RandomString(8);
            // Only the hash is stored; the plain password exists only in the email body.
            item.MatKhau = ConvertMD5(mk);
            db.SubmitChanges();
            // Mono's SmtpClient does not read the delivery method and pickup folder from Web.config itself.
            var smtp = (System.Net.Configuration.SmtpSection)System.Configuration.ConfigurationManager.GetSection("system.net/mailSettings/smtp");
            var client = new System.Net.Mail.SmtpClient();
            client.DeliveryMethod = smtp.DeliveryMethod;
            client.PickupDirectoryLocation = smtp.SpecifiedPickupDirectory.PickupDirectoryLocation;
            // The sender address comes from the same configuration section; the body carries the
            // account name and the new plain password.
            client.Send(smtp.From, email, subject, "Tài khoản: " + item.TaiKhoan + "\nMật khẩu mới: " + mk);
            GstGetMess("Mật khẩu mới đã được gửi tới email của bạn", "");
        }
        /// <summary>
        /// Must stay identical to QuanLyGiangVien.ConvertMD5, since the hashes stored there and
        /// here are compared as strings at login.
        /// </summary>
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
