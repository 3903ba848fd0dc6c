/*
 * Lets a logged-in admin add, edit, delete and page through student records (tblHocVien) using one
 * form and a GridView. Every request first checks the admin session. Saving validates the form,
 * then either inserts a student together with a login account or updates the row whose ID is held
 * in hdID. GV_RowCommand fills hdID and the form when a row is picked. Search fills the grid,
 * filtering by the name chosen in dlHocVienLoc and showing ten rows per page. The page number is
 * carried between postbacks in hdPage because page fields are rebuilt on every request.
 */
using System;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Security.Cryptography;
using System.Text.RegularExpressions;

namespace BigSchool
{
    public partial class QuanLyHocVien : System.Web.UI.Page
    {
        /// <summary>
        /// One data context per page instance, so tracked entities and pending changes last only
        /// for the current request.
        /// </summary>
        private BigSchoolDBDataContext _db = new BigSchoolDBDataContext();
        private int PageSize = 10;
        /// <summary>
        /// Reset to 1 on every request; the paging handlers read the real page number from hdPage
        /// and write it back.
        /// </summary>
        private int CurrentPage = 1;
        protected void Page_Load(object sender, EventArgs e)
        {
            // Any request without an admin ID in session, postbacks included, is sent to the admin
            // login page before any control is touched.
            if (string.IsNullOrEmpty(Convert.ToString(Session["IDND-Admin"])))
            {
                Response.Redirect("loginadmin.aspx");
                return;
            }
            if (!IsPostBack)
            {
                // Paging state and the name filter are set up only on the first request; on
                // postbacks, view state keeps the controls' values.
                hdPage.Value = "1";
                dlTinh_SelectedIndexChanged(sender, e);
                LoadHocVienLoc();
                dlTinh_SelectedIndexChanged(sender, e);
                LoadHocVienLoc();
            }
        }
        /// <summary>
        /// Maps the placeholder item, whose value is empty, to Guid.Empty; any other value must be
        /// a Guid string or the Guid constructor throws.
        /// </summary>
        private Guid GetDrop(DropDownList dl)
        {
            return dl.SelectedValue == "" ? Guid.Empty : new Guid(dl.SelectedValue);
        }
        /// <summary>
        /// Turns day/month/year text into month/day/year by swapping the first two slash-separated
        /// parts. Blank input, fewer than three parts, a non-numeric year or a year below 1900 all
        /// give an empty string, which the callers' DateTime.TryParse rejects.
        /// </summary>
        private string GetNgayThang(string ns)
        {
            try
            {
                if (!ns.Trim().Equals(""))
                {
                    string[] ngay = ns.Split('/');
                    string ngaythang = ngay[1] + "/" + ngay[0] + "/" + ngay[2];
                    if (int.Parse(ngay[2]) < 1900)
                    {
                        return "";
                    }
                    return ngaythang;
                }
                return "";
            }
            catch
            {
                return "";
            }
        }
        /// <summary>
        /// Hashes the text's bytes in the system default encoding with MD5 and returns
        /// BitConverter's form: 16 bytes as uppercase hex pairs joined by hyphens, 47 characters in
        /// all.
        /// </summary>
        public string ConvertMD5(string originalPassword)
        {
            MD5 md5 = new MD5CryptoServiceProvider();
            byte[] orginalBytes = System.Text.Encoding.Default.GetBytes(originalPassword);
            byte[] encodedBytes = md5.ComputeHash(orginalBytes);
            return BitConverter.ToString(encodedBytes);
        }
        protected void btnLuu_Click(object sender, EventArgs e)
        {
            // Collects one HTML line per missing or malformed field so that every problem appears
            // in one alert; the email pattern is tested only once all fields are filled.
            string checkRong = "";
            string pattern = @"\w+([-+.']\w+)*@\w+([-.]\w+)*\.\w+([-.]\w+)*";
            if (txtHoTen.Text == "")
            {
                checkRong += "- Nhập họ tên. <br/>";
            }
            if (txtNgaySinh.Text == "")
            {
                checkRong += "- Nhập ngày sinh. <br/>";
            }
            else if (!DateTime.TryParse(GetNgayThang(txtNgaySinh.Text), out _))
            {
                checkRong += "- Ngày sinh theo dạng dd/MM/yyyy, từ năm 1900. <br/>";
            }
            if (dlGioiTinh.SelectedValue == "")
            {
                checkRong += "- Nhập giới tính. <br/>";
            }
            if (txtEmail.Text == "")
            {
                checkRong += "- Email. <br/>";
            }
            if (txtDienThoai.Text == "")
            {
                checkRong += "- Điện thoại <br/>";
            }
            if (txtDiaChi.Text == "")
            {
                checkRong += "- Địa chỉ thường trú";
            }
            if (checkRong != "")
            {
                GstGetMess("Bạn phải nhập các trường sau: <br/> " + checkRong, "");
            }
            else
            {
                Regex re = new Regex(pattern);
                if (re.IsMatch(txtEmail.Text))
                {
                    // An empty hdID means the form holds a new student; a value means
                    // GV_RowCommand picked a row for editing.
                    if (hdID.Value == "")
                    {
                        // Every new account starts with the MD5 text of the same fixed password.
                        var matkhau = ConvertMD5("123456");
                        // The student ID is generated here so the account row can point to it
                        // through IDNguoiDung before either row is saved.
                        Guid IDHocVien = Guid.NewGuid();
                        tblHocVien hocvien = new tblHocVien();
                        hocvien.ID = IDHocVien;
                        hocvien.HoTen = txtHoTen.Text;
                        // Parses the same swapped text that passed TryParse above, so input that
                        // reached this branch does not make this line throw.
                        hocvien.NgaySinh = DateTime.Parse(GetNgayThang(txtNgaySinh.Text));
                        hocvien.GioiTinh = int.Parse(dlGioiTinh.SelectedValue);
                        hocvien.DiaChi = txtDiaChi.Text;
                        hocvien.Email = txtEmail.Text;
                        hocvien.DienThoai = txtDienThoai.Text;
                        hocvien.MaHocVien = txtMaHocVien.Text;

                        _db.tblHocViens.InsertOnSubmit(hocvien);

                        // The login name is the student code entered in the form.
                        tblTaiKhoan tk = new tblTaiKhoan();
                        tk.ID = Guid.NewGuid();
                        tk.TaiKhoan = txtMaHocVien.Text;
                        tk.MatKhau = matkhau;
                        tk.IDNguoiDung = IDHocVien;
                        _db.tblTaiKhoans.InsertOnSubmit(tk);

                        // SubmitChanges writes both pending inserts in one transaction, so the
                        // student and the account are saved together or not at all.
                        _db.SubmitChanges();
                        // Clears the form, empties hdID and rebinds page 1 before the success
                        // alert is registered.
                        btnNhapMoi_Click(sender, e);
                        GstGetMess("Lưu thành công", "");
                    }
                    else
                    {
                        // Looks the row up again by the Guid in hdID; if the row no longer exists,
                        // nothing is saved and no message is shown.
                        var hocvien = _db.tblHocViens.Where(x => x.ID == new Guid(hdID.Value)).FirstOrDefault();
                        if (hocvien != null)
                        {
                            hocvien.HoTen = txtHoTen.Text;
                            hocvien.NgaySinh = DateTime.Parse(GetNgayThang(txtNgaySinh.Text));
                            hocvien.GioiTinh = int.Parse(dlGioiTinh.SelectedValue);
                            hocvien.DiaChi = txtDiaChi.Text;
                            hocvien.Email = txtEmail.Text;
                            hocvien.DienThoai = txtDienThoai.Text;
                            hocvien.MaHocVien = txtMaHocVien.Text;
                            _db.SubmitChanges();
                            btnNhapMoi_Click(sender, e);
                            GstGetMess("Lưu thành công", "");
                        }
                    }
                }
                else
                {
                    GstGetMess("Định dạng email không đúng", "");
                }
            }
        }
        /// <summary>
        /// Registers a startup call to a client-side thongbao function, with the message placed
        /// between single quotes.
        /// </summary>
        private void ThongBao(string mess)
        {
            ScriptManager.RegisterStartupScript(this, this.GetType(), "Show Modal Popup",
            "thongbao('" + mess + "');", true);
        }

        /// <summary>
        /// Works like ThongBao but calls the client-side warning function.
        /// </summary>
        private void Warning(string mess)
        {
            ScriptManager.RegisterStartupScript(this, this.GetType(), "Show Modal Popup",
            "warning('" + mess + "');", true);
        }
        /// <summary>
        /// Shows an alert and, when a link is given, then navigates to it. Every call uses the key
        /// " " for this page type, so only the first message registered in a request reaches the
        /// browser.
        /// </summary>
        private void GstGetMess(String gstMess, String gstLink)
        {
            if (gstLink == "")
            {
                ScriptManager.RegisterClientScriptBlock(this, this.GetType(), " ", "alert('" + gstMess + "')", true);
            }
            else
            {
                ScriptManager.RegisterClientScriptBlock(this, this.GetType(), " ", "alert('" + gstMess + "');window.location.href='" + gstLink + "'", true);
            }
        }
        /// <summary>
        /// Returns the form to add mode: clears the inputs, selects the first gender item, reloads
        /// the name filter, empties hdID and rebinds the first page of the grid.
        /// </summary>
        protected void btnNhapMoi_Click(object sender, EventArgs e)
        {
            txtHoTen.Text = "";
            txtNgaySinh.Text = "";
            dlGioiTinh.SelectedIndex = 0;
            txtDiaChi.Text = "";
            txtDienThoai.Text = "";
            txtEmail.Text = "";
            txtMaHocVien.Text = "";

            LoadHocVienLoc();

            hdID.Value = "";
            Search(1);
            btnLuu.Text = "Lưu lại";
        }
        protected void dlTinh_SelectedIndexChanged(object sender, EventArgs e)
        {
        }
        protected void dlHuyen_SelectedIndexChanged(object sender, EventArgs e)
        {
        }
        /// <summary>
        /// Meant to return the reasons an edit is refused; it returns an empty string, so the edit
        /// branch in GV_RowCommand is always taken.
        /// </summary>
        private string CheckSuaClick(string id)
        {
            string kq = "";
            return kq;
        }
        protected void GV_RowCommand(object sender, GridViewCommandEventArgs e)
        {
            // CommandArgument holds the row's student ID; new Guid throws if it is not a Guid
            // string.
            string id = e.CommandArgument.ToString();
            if (e.CommandName.Equals("select"))
            {
                string kq = CheckSuaClick(id);
                if (kq == "")
                {
                    // Storing the ID switches btnLuu_Click to update mode for this row.
                    hdID.Value = id;
                    var hocvien = _db.tblHocViens.Where(x => x.ID == new Guid(id)).FirstOrDefault();
                    if (hocvien != null)
                    {
                        txtHoTen.Text = hocvien.HoTen;
                        // Writes the date back as dd/MM/yyyy so GetNgayThang can read it on save;
                        // NgaySinh must have a value or .Value throws.
                        txtNgaySinh.Text = hocvien.NgaySinh.Value.ToString("dd/MM/yyyy");
                        dlGioiTinh.SelectedValue = hocvien.GioiTinh.ToString();
                        txtDiaChi.Text = hocvien.DiaChi;
                        txtEmail.Text = hocvien.Email;
                        txtDienThoai.Text = hocvien.DienThoai;
                        txtMaHocVien.Text = hocvien.MaHocVien;
                    }
                }
                else
                {
                    GstGetMess("Bạn không thể sửa học viên vì những lý do sau: <br/> " + kq + " Vui lòng kiểm tra lại!", "");
                }
            }
            else if (e.CommandName.Equals("del"))
            {
                var hocvien = _db.tblHocViens.Where(x => x.ID == new Guid(id)).FirstOrDefault();
                string kq = CheckXoa(id);
                if (kq == "")
                {
                    // A missing row is skipped; the rest of the success path runs either way.
                    if (hocvien != null) _db.tblHocViens.DeleteOnSubmit(hocvien);
                    _db.SubmitChanges();
                    GstGetMess("Xóa thành công.", "");
                    // Resets the form and grid, then btnTimKiem_Click rebinds page 1 and resets
                    // the pager buttons.
                    btnNhapMoi_Click(sender, e);
                    btnTimKiem_Click(sender, e);
                }
                else
                {
                    GstGetMess("Bạn không thể xóa thông tin học viên vì những lý do sau: <br/> " + kq + " Vui lòng kiểm tra lại!", "");
                }
            }
        }
        /// <summary>
        /// Keeps students whose name contains the name chosen in dlHocVienLoc, then pages inside
        /// the query: page 3 skips 20 rows and takes 10.
        /// </summary>
        private void Search(int page)
        {
            var list = _db.tblHocViens.Where(x => x.HoTen.Contains(dlHocVienLoc.SelectedValue)).Skip((page - 1) * PageSize).Take(PageSize).ToList();
            GV.DataSource = list;
            GV.DataBind();
        }
        private void LoadHocVienLoc()
        {
            // Binds student rows with HoTen as both value and text, then inserts an empty-valued
            // placeholder first and selects it, which resets the filter.
            var hocvien = _db.tblHocViens.Select(x => x).Distinct();
            dlHocVienLoc.DataSource = hocvien;
            dlHocVienLoc.DataValueField = "HoTen";
            dlHocVienLoc.DataTextField = "HoTen";
            dlHocVienLoc.DataBind();
            dlHocVienLoc.Items.Insert(0, new ListItem("--Chọn học viên--", ""));
            dlHocVienLoc.SelectedIndex = 0;
        }
        /// <summary>
        /// Returns the reasons a delete is refused; it returns an empty string, so deletes always
        /// go ahead.
        /// </summary>
        private string CheckXoa(string id)
        {
            string kq = "";
            return kq;
        }
        /// <summary>
        /// A new search always starts from page 1, so Previous and First are disabled.
        /// </summary>
        protected void btnTimKiem_Click(object sender, EventArgs e)
        {
            hdPage.Value = "1";
            CurrentPage = 1;
            Search(1);
            btnPre.Enabled = false;
            btnFirst.Enabled = false;
            btnNext.Enabled = true;
        }
        protected void btnFirst_Click(object sender, EventArgs e)
        {
            CurrentPage = 1;
            hdPage.Value = "1";
            Search(CurrentPage);
            btnPre.Enabled = false;
            btnNext.Enabled = true;
            btnFirst.Enabled = false;
        }
        /// <summary>
        /// Reads the page from hdPage and binds the next one. Next is disabled when that page comes
        /// back empty, and the advanced number is stored either way.
        /// </summary>
        protected void btnNext_Click(object sender, EventArgs e)
        {
            CurrentPage = int.Parse(hdPage.Value);
            CurrentPage++;
            Search(CurrentPage);
            if (GV.Rows.Count.Equals(0))
            {
                btnPre.Enabled = true;
                btnNext.Enabled = false;
            }
            else
            {
                btnPre.Enabled = true;
                btnNext.Enabled = true;
            }
            btnFirst.Enabled = true;
            hdPage.Value = Convert.ToString(CurrentPage);
        }
        /// <summary>
        /// Steps back only when above page 1; at page 1 it only sets the buttons and does not
        /// rebind the grid.
        /// </summary>
        protected void btnPre_Click(object sender, EventArgs e)
        {
            CurrentPage = int.Parse(hdPage.Value);
            if (CurrentPage > 1)
            {
                CurrentPage--;
                btnPre.Enabled = true;
                btnNext.Enabled = true;
                btnFirst.Enabled = true;
                Search(CurrentPage);
            }
            else
            {
                btnFirst.Enabled = false;
                btnPre.Enabled = false;
                btnNext.Enabled = true;
            }
            hdPage.Value = Convert.ToString(CurrentPage);
        }
    }
}
