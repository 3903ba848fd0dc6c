/*
 * Checks the forgotten-password mail, read as files the site writes into MailFolder, and the
 * Friendly URLs view switcher.
 */
using System;
using System.IO;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using Xunit;

namespace BigSchool.Tests
{
    [Collection("site")]
    public class MailAndViewTests
    {
        const string MailFolder = "/tmp/bigschool-mail";

        [Fact]
        public void ANewPasswordIsMailedToTheLecturer()
        {
            var code = Browser.Unique("GV");
            var email = code + "@bigschool.vn";
            AdminTests.AddPerson("QuanLyGiangVien.aspx", code, code + " Tên", email);
            // Counting files before and after shows that no mail is written for an unknown address
            // and exactly one for a known one; this holds because the collection's tests run one
            // at a time.
            var before = Directory.GetFiles(MailFolder);
            var b = new Browser().Get("loginadmin.aspx").Post("btnGui", "txtEmail", "khong-co@bigschool.vn");
            Assert.Contains("Không có tài khoản nào dùng email này", b.Alerts);
            Assert.Equal(before.Length, Directory.GetFiles(MailFolder).Length);
            b.Post("btnGui", "txtEmail", email);
            Assert.Contains("Mật khẩu mới đã được gửi tới email của bạn", b.Alerts);
            var mail = File.ReadAllText(Directory.GetFiles(MailFolder).Except(before).Single());
            Assert.Contains("To: " + email, mail);
            // The body follows the first blank line of the message and is base64 UTF-8 text, from
            // which the new password is taken.
            var body = Encoding.UTF8.GetString(Convert.FromBase64String(mail.Substring(mail.IndexOf("\r\n\r\n") + 4).Trim()));
            var password = Regex.Match(body, "Mật khẩu mới: (\\w+)").Groups[1].Value;
            Assert.Contains("Tài khoản: " + code, body);
            // The old default password must stop working once a new one has been sent.
            Assert.Contains("Thông tin đăng nhập không chính xác", b.Get("Login.aspx").Post("btnDangNhap", "txtUserName", code, "txtPassword", "123456").Alerts);
            Assert.EndsWith("/TrangChu.aspx", b.Post("btnDangNhap", "txtUserName", code, "txtPassword", password).Url);
        }

        [Fact]
        public void TheViewSwitcherGoesToMobileAndBackOnTheSamePage()
        {
            // ReturnUrl is the URL-encoded page to come back to, and the switch must land there.
            var b = Browser.Admin().Get("__FriendlyUrls_SwitchView/Mobile?ReturnUrl=%2fQuanLyMenu.aspx");
            Assert.EndsWith("/QuanLyMenu.aspx", b.Url);
            Assert.Contains("Mobile view | <a href=\"/__FriendlyUrls_SwitchView/Desktop?ReturnUrl=%2fQuanLyMenu.aspx\" data-ajax=\"false\">Switch to Desktop</a>", b.Html);
            // Follows the page's own switch link back to the desktop view, which has no view
            // switcher.
            b.Get(Regex.Match(b.Html, "href=\"(/__FriendlyUrls_SwitchView/[^\"]*)\"").Groups[1].Value);
            Assert.EndsWith("/QuanLyMenu.aspx", b.Url);
            Assert.Contains("btnTimKiem", b.Html);
            Assert.DoesNotContain("viewSwitcher", b.Html);
        }
    }
}
