/*
 * Tests the learner's side of the site. xUnit builds a new instance for each test, so each test
 * gets its own learner, lecturer and course, made through the admin helpers before it runs, and
 * SignIn uses that learner's account. Browser calls return the same browser, so after a chain of
 * calls b holds the last page.
 */
using System.Text.RegularExpressions;
using Xunit;

namespace BigSchool.Tests
{
    [Collection("site")]
    public class LearnerTests
    {
        readonly string code = Browser.Unique("HV"), topic = Browser.Unique("Khóa "), lecturer = Browser.Unique("Thầy ");

        public LearnerTests()
        {
            AdminTests.AddPerson("QuanLyHocVien.aspx", code, code + " Tên", code + "@bigschool.vn");
            AdminTests.AddCourse(topic, lecturer);
        }

        // The account that QuanLyHocVien made: the learner's code and 123456.
        Browser SignIn(Browser b)
        {
            return b.Get("Login.aspx").Post("btnDangNhap", "txtUserName", code, "txtPassword", "123456");
        }

        Browser OpenCourse(Browser b)
        {
            var home = b.Get("TrangChu.aspx").Text;
            // The home page is searched, as decoded text, for the course-detail link just before
            // the topic, and that link is opened.
            return b.Get(Regex.Match(home, "href='(trangchitiet.aspx\\?ID=[^']*)'>" + Regex.Escape(topic)).Groups[1].Value);
        }

        [Fact]
        public void ALearnerSignsInAndOut()
        {
            // A wrong password leaves the visitor signed out, with the sign-in link still in the
            // header.
            var b = new Browser().Get("Login.aspx").Post("btnDangNhap", "txtUserName", code, "txtPassword", "sai");
            Assert.Contains("Thông tin đăng nhập không chính xác", b.Alerts);
            Assert.Contains("href=\"Login.aspx\">Đăng nhập</a>", b.Html);
            SignIn(b);
            Assert.EndsWith("/TrangChu.aspx", b.Url);
            Assert.Contains("href=\"ThongtinTaiKhoan.aspx\">" + code + "</a>", b.Html);
            Assert.DoesNotContain(">Đăng nhập</a>", b.Html);
            // Signing out must bring back the sign-in link and remove the account name from later
            // pages.
            b.Post("btndangxuat");
            Assert.Contains("href=\"Login.aspx\">Đăng nhập</a>", b.Html);
            Assert.DoesNotContain(">" + code + "</a>", b.Get("TrangChu.aspx").Html);
        }

        [Fact]
        public void ALearnerRegistersForACourseOnce()
        {
            var b = OpenCourse(new Browser());
            Assert.Contains("Giảng viên: " + lecturer, b.Text);
            // Registering while signed out is refused; the same browser then signs in, reopens the
            // course and registers.
            Assert.Contains("Bạn chưa đăng nhập", b.Post("btnDangKy").Alerts);
            OpenCourse(SignIn(b)).Post("btnDangKy");
            Assert.Contains("Đăng ký thành công", b.Alerts);
            // A second registration for the same course must be refused.
            Assert.Contains("Bạn đã đăng ký khóa học này", b.Post("btnDangKy").Alerts);
        }

        [Fact]
        public void ALearnerFollowsALecturerOnce()
        {
            var b = new Browser().Get("TheoDoiGiangVien.aspx");
            b.Post("btnTimKiem", "dlGiangVien", lecturer);
            Assert.Equal(1, b.Count("$btnTheoDoi"));
            Assert.Contains(lecturer, b.Text);
            Assert.Contains("Bạn chưa đăng nhập", b.Post("btnTheoDoi").Alerts);
            // dlGiangVien is set to the lecturer's name itself, so that filter's option values are
            // names.
            SignIn(b).Get("TheoDoiGiangVien.aspx").Post("btnTimKiem", "dlGiangVien", lecturer).Post("btnTheoDoi");
            Assert.Contains("Theo dõi thành công", b.Alerts);
            Assert.Contains("Bạn đã theo dõi giảng viên này", b.Post("btnTheoDoi").Alerts);
        }

        [Fact]
        public void TheAccountPageListsRegistrationsAndFollowsAndCancelsThem()
        {
            // The account page opens even for a visitor who is not signed in.
            Assert.Contains("Khóa học đã đăng ký", new Browser().Get("ThongtinTaiKhoan.aspx").Text);
            var b = SignIn(new Browser());
            OpenCourse(b).Post("btnDangKy");
            b.Get("TheoDoiGiangVien.aspx").Post("btnTimKiem", "dlGiangVien", lecturer).Post("btnTheoDoi");
            b.Get("ThongtinTaiKhoan.aspx");
            Assert.Contains(topic, b.Text);
            Assert.Contains(lecturer, b.Text);
            // The fresh learner has one registration and one follow, so the first cancel and
            // unfollow buttons are theirs.
            b.Post("btnHuy");
            Assert.Contains("Hủy đăng ký thành công", b.Alerts);
            Assert.DoesNotContain(topic, b.Text);
            b.Post("btnBoTheoDoi");
            Assert.Contains("Bỏ theo dõi thành công", b.Alerts);
            Assert.DoesNotContain(lecturer, b.Get("ThongtinTaiKhoan.aspx").Text);
        }
    }
}
