/*
 * Drives the admin pages end to end through Browser, against the single site that the "site"
 * collection shares. Every test therefore writes into the same database, which is not reset
 * between tests. Names and codes come from Browser.Unique so that tests don't see each other's
 * rows, and grid rows are counted by their delete buttons, since Count("$btnXoa") finds one per
 * row. AddPerson and AddCourse also serve as setup helpers for the learner and mail tests; each
 * signs in as admin anew and returns that browser on the page it saved.
 */
using System.Text.RegularExpressions;
using Xunit;

namespace BigSchool.Tests
{
    [Collection("site")]
    public class AdminTests
    {
        /// <summary>
        /// The admin home must link each of these pages, and a browser not signed in as admin must
        /// be sent from each one back to loginadmin.aspx.
        /// </summary>
        static readonly string[] AdminPages = { "QuanLyMenu.aspx", "QuanLyKhoaHoc.aspx", "QuanLyGiangVien.aspx", "QuanLyHocVien.aspx" };

        [Fact]
        public void AdminSignsInAndReachesTheAdminHome()
        {
            var b = Browser.Admin();
            Assert.EndsWith("/TrangChuAdmin.aspx", b.Url);
            foreach (var page in AdminPages) Assert.Contains("href=\"" + page + "\"", b.Html);
        }

        [Fact]
        public void AWrongPasswordGetsTheAlertAndTheAdminPagesStayClosed()
        {
            var b = new Browser().Get("loginadmin.aspx").Post("btnDangNhap", "txtUserName", "admin", "txtPassword", "123456");
            Assert.Contains("alert('Thông tin đăng nhập không chính xác');window.location.href='Login.aspx'", b.Html);
            foreach (var page in AdminPages) Assert.EndsWith("/loginadmin.aspx", b.Get(page).Url);
            // A learner account, made by saving a learner with the default password, must not open
            // the admin side either: its sign-in leaves the browser on loginadmin.aspx.
            var code = Browser.Unique("HV");
            AddPerson("QuanLyHocVien.aspx", code, code + " Tên", code + "@bigschool.vn");
            Assert.EndsWith("/loginadmin.aspx", b.Get("loginadmin.aspx").Post("btnDangNhap", "txtUserName", code, "txtPassword", "123456").Url);
        }

        [Fact]
        public void MenusAreAddedEditedAndDeleted()
        {
            var name = Browser.Unique("Menu");
            var b = Browser.Admin().Get("QuanLyMenu.aspx").Post("btnLuu", "txtTenMenu", name, "txtLink", "/a", "txtViTri", "1");
            Assert.Contains("Thêm thành công.", b.Alerts);
            // Post clicks the first btnSua on the page, which is the new menu's, since the search
            // by its unique name leaves only that row.
            b.Post("btnTimKiem", "txtTenMenuLoc", name).Post("btnSua");
            Assert.Equal(name, b.Field("txtTenMenu"));
            b.Post("btnLuu", "txtTenMenu", name + "Sua");
            Assert.Contains("Cập nhật thành công.", b.Alerts);
            Assert.Contains(name + "Sua", b.Post("btnTimKiem").Text);
            // A second admin session loads the row before the first one deletes it, and deleting
            // it again from that stale page must still report success.
            var other = Browser.Admin().Get("QuanLyMenu.aspx").Post("btnTimKiem", "txtTenMenuLoc", name);
            b.Post("btnXoa");
            Assert.Contains("Xóa thành công", b.Alerts);
            Assert.Equal(0, b.Count("$btnXoa"));
            Assert.Contains("Xóa thành công", other.Post("btnXoa").Alerts);
        }

        [Fact]
        public void AMenuThatIsAnotherMenusParentIsNotDeleted()
        {
            var parent = Browser.Unique("Cha");
            var b = Browser.Admin().Get("QuanLyMenu.aspx").Post("btnLuu", "txtTenMenu", parent, "txtLink", "/", "txtViTri", "1");
            // Option looks up the new parent's value in dlParentID, which the first save has just
            // reloaded with it.
            b.Post("btnLuu", "txtTenMenu", parent + "Con", "txtLink", "/c", "txtViTri", "2", "dlParentID", b.Option("dlParentID", parent));
            b.Post("btnTimKiem", "txtTenMenuLoc", parent).Post("btnXoa");
            Assert.Contains("Bạn không thể xóa menu này do đã được sử dụng làm menu cha của menu khác", b.Alerts);
            // Both rows, parent and child, must still be listed after the refused delete.
            Assert.Equal(2, b.Post("btnTimKiem").Count("$btnXoa"));
        }

        [Fact]
        public void MenusNeedTheirFieldsAndArePagedTenAtATime()
        {
            var b = Browser.Admin().Get("QuanLyMenu.aspx").Post("btnLuu", "txtTenMenu", "Thiếu");
            Assert.Contains("Bạn phải nhập các trưởng sau: <br/>- Link <br/>- Vị trí <br/>", b.Alerts);
            var prefix = Browser.Unique("Trang");
            // Eleven menus with one prefix, at ten per page, give a first page of 10 rows and a
            // second of 1. A further btnNext shows none and leaves btnNext disabled, and btnFirst
            // goes back to 10.
            for (var i = 0; i < 11; i++) b.Post("btnLuu", "txtTenMenu", prefix + i, "txtLink", "/", "txtViTri", "1");
            Assert.Equal(10, b.Post("btnTimKiem", "txtTenMenuLoc", prefix).Count("$btnXoa"));
            Assert.Equal(1, b.Post("btnNext").Count("$btnXoa"));
            Assert.Equal(0, b.Post("btnNext").Count("$btnXoa"));
            Assert.Matches("name=\"[^\"]*btnNext\"[^>]*disabled", b.Html);
            Assert.Equal(10, b.Post("btnFirst").Count("$btnXoa"));
        }

        // Adds a lecturer (or learner, on QuanLyHocVien.aspx) on the admin page and returns the browser.
        public static Browser AddPerson(string page, string code, string name, string email)
        {
            var codeField = page == "QuanLyGiangVien.aspx" ? "txtMaGiangVien" : "txtMaHocVien";
            // Dates are typed as dd/MM/yyyy, which is also the form the edit form must give back.
            var b = Browser.Admin().Get(page).Post("btnLuu", codeField, code, "txtHoTen", name, "txtNgaySinh", "01/02/1990",
                "dlGioiTinh", "1", "txtEmail", email, "txtDienThoai", "0901234567", "txtDiaChi", "Hà Nội");
            Assert.Contains("Lưu thành công", b.Alerts);
            return b;
        }

        [Theory]
        [InlineData("QuanLyGiangVien.aspx", "txtMaGiangVien", "dlGiangVienLoc")]
        [InlineData("QuanLyHocVien.aspx", "txtMaHocVien", "dlHocVienLoc")]
        public void PeopleAreAddedEditedAndDeleted(string page, string codeField, string filter)
        {
            var code = Browser.Unique("MA");
            var b = AddPerson(page, code, code + " Tên", code + "@bigschool.vn");
            Assert.Contains(code + " Tên", b.Text);
            b.Get(page).Post("btnTimKiem", filter, b.Option(filter, code + " Tên")).Post("btnSua");
            Assert.Equal(code, b.Field(codeField));
            Assert.Equal("01/02/1990", b.Field("txtNgaySinh"));
            b.Post("btnLuu", "txtHoTen", code + " Mới");
            Assert.Contains("Lưu thành công", b.Alerts);
            Assert.Contains(code + " Mới", b.Text);
            b.Get(page).Post("btnTimKiem", filter, b.Option(filter, code + " Mới")).Post("btnXoa");
            Assert.Contains("Xóa thành công.", b.Alerts);
            Assert.DoesNotContain(code, b.Text);
        }

        [Theory]
        [InlineData("QuanLyGiangVien.aspx")]
        [InlineData("QuanLyHocVien.aspx")]
        public void PeopleNeedTheirFieldsAndAnEmailOfTheRightForm(string page)
        {
            var b = Browser.Admin().Get(page).Post("btnLuu", "txtHoTen", "Chỉ có tên");
            Assert.Contains("Bạn phải nhập các trường sau: <br/> - Nhập ngày sinh. <br/>- Nhập giới tính. <br/>- Email. <br/>- Điện thoại <br/>- Địa chỉ thường trú", b.Alerts);
            b.Post("btnLuu", "txtNgaySinh", "01/02/1990", "dlGioiTinh", "0", "txtEmail", "khong-phai-email", "txtDienThoai", "1", "txtDiaChi", "HN");
            Assert.Contains("Định dạng email không đúng", b.Alerts);
            // The earlier values are still in the reloaded form and Post sends them again, so only
            // the date and the email change, leaving the impossible date as the one error.
            b.Post("btnLuu", "txtNgaySinh", "31/02/1990", "txtEmail", "a@bigschool.vn");
            Assert.Contains("Bạn phải nhập các trường sau: <br/> - Ngày sinh theo dạng dd/MM/yyyy, từ năm 1900. <br/>", b.Alerts);
            // None of the refused saves may have made a row.
            Assert.DoesNotContain("<td>Chỉ có tên</td>", b.Post("btnTimKiem").Text);
        }

        // Adds a lecturer and a course of theirs; returns the admin's browser on QuanLyKhoaHoc.aspx.
        public static Browser AddCourse(string topic, string lecturer)
        {
            var b = AddPerson("QuanLyGiangVien.aspx", Browser.Unique("GV"), lecturer, Browser.Unique("gv") + "@bigschool.vn").Get("QuanLyKhoaHoc.aspx");
            // The lecturer goes in through Option, since the drop-down shows names but posts their
            // values.
            b.Post("btnLuu", "txtChuDe", topic, "txtDiaDiem", "Hà Nội", "txtNoiDung", "Nội dung " + topic, "txtKinhPhi", "1500000",
                "dlGiangVien", b.Option("dlGiangVien", lecturer), "txtNgayBatDau", "01/03/2027", "txtNgayKetThuc", "30/04/2027");
            Assert.Contains("Lưu thành công", b.Alerts);
            return b;
        }

        [Fact]
        public void CoursesAreAddedEditedAndDeleted()
        {
            var topic = Browser.Unique("Khóa ");
            var b = AddCourse(topic, Browser.Unique("Thầy "));
            Assert.Contains(topic, b.Text);
            // With the form left as the save reloaded it and only the topic typed, the alert must
            // name the dates, the lecturer and the cost.
            b.Post("btnLuu", "txtChuDe", "Thiếu");
            Assert.Contains("Bạn phải nhập các trường sau: <br/> - Ngày bắt đầu (dd/MM/yyyy). <br/>- Ngày kết thúc (dd/MM/yyyy). <br/>- Giảng viên. <br/>- Kinh phí. <br/>", b.Alerts);
            // dlChuDe is set straight to the topic text, so that drop-down's option values are the
            // topics themselves.
            b.Get("QuanLyKhoaHoc.aspx").Post("btnTimKiem", "dlChuDe", topic).Post("btnSua");
            Assert.Equal("01/03/2027", b.Field("txtNgayBatDau"));
            b.Post("btnLuu", "txtKinhPhi", "2500000");
            Assert.Contains("Lưu thành công", b.Alerts);
            Assert.Contains("2500000", b.Text);
            b.Post("btnXoa");
            Assert.Contains("Xóa thành công.", b.Alerts);
            Assert.Equal(0, b.Count("$btnXoa"));
        }

        [Fact]
        public void CoursesAreFilteredByLecturer()
        {
            var lecturer = Browser.Unique("Cô ");
            AddCourse(Browser.Unique("Khác "), Browser.Unique("Thầy "));
            var topic = Browser.Unique("Khóa ");
            // Of two courses by different lecturers, filtering by one lecturer must leave exactly
            // one row.
            var b = AddCourse(topic, lecturer).Get("QuanLyKhoaHoc.aspx").Post("btnTimKiem", "dlGiangVienLoc", lecturer);
            Assert.Equal(1, b.Count("$btnXoa"));
            Assert.Contains(topic, b.Text);
        }
    }
}
