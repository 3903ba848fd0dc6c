/*
 * Lets a logged-in admin create, edit, delete and search courses (tblKhoaHoc), each tied to a
 * lecturer chosen in dlGiangVien. Page_Load checks the admin session, then fills the lecturer
 * picker and three filter lists. btnLuu_Click validates the dates, lecturer and cost, then inserts
 * a course or updates the one whose ID GV_RowCommand placed in hdID. Search runs sp_KhoaHoc with
 * the topic, place and lecturer-name filters and pages the results in memory, ten rows at a time,
 * with the page number kept in hdPage across postbacks.
 */
using System;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Security.Cryptography;

namespace BigSchool
{
    public partial class QuanLyKhoaHoc : System.Web.UI.Page
    {
        /// <summary>
        /// Data context for this request only; entities loaded here are tracked until the page
        /// instance is discarded.
        /// </summary>
        private BigSchoolDBDataContext _db = new BigSchoolDBDataContext();
        private int PageSize = 10;
        /// <summary>
        /// Resets on each request; hdPage carries the page number between clicks.
        /// </summary>
        private int CurrentPage = 1;
        protected void Page_Load(object sender, EventArgs e)
        {
            // Redirects any request that lacks the admin session key, which is why NguoiTao can
            // later read that key without a null check.
            if (string.IsNullOrEmpty(Convert.ToString(Session["IDND-Admin"])))
            {
                Response.Redirect("loginadmin.aspx");
                return;
            }
            if (!IsPostBack)
            {
                // First load only: sets page 1 and fills the lecturer picker and the topic, place
                // and lecturer filters.
                hdPage.Value = "1";
                dlTinh_SelectedIndexChanged(sender, e);
                dlTinh_SelectedIndexChanged(sender, e);
                Loadgiangvien();
                LoadChuDe();
                LoadDiaDiem();
                LoadGiangVienLoc();
            }
        }
        /// <summary>
        /// The placeholder value becomes Guid.Empty; any other value is parsed as a Guid and throws
        /// if malformed.
        /// </summary>
        private Guid GetDrop(DropDownList dl)
        {
            return dl.SelectedValue == "" ? Guid.Empty : new Guid(dl.SelectedValue);
        }
        /// <summary>
        /// Swaps the first two slash-separated parts, so day/month/year becomes month/day/year.
        /// Blank text, fewer than three parts, a non-numeric year or a year under 1900 give an
        /// empty string, so validation fails.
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
        /// Lists lecturers by name with their ID as the value, so the selection can be stored in
        /// IDGiangVien; an empty-valued placeholder is added first and selected.
        /// </summary>
        private void Loadgiangvien()
        {
            var giangvien = _db.tblGiangViens.OrderBy(x => x.HoTen).Distinct();
            dlGiangVien.DataSource = giangvien;
            dlGiangVien.DataValueField = "ID";
            dlGiangVien.DataTextField = "HoTen";
            dlGiangVien.DataBind();
            dlGiangVien.Items.Insert(0, new ListItem("--Chọn bộ phận--", ""));
            dlGiangVien.SelectedIndex = 0;
        }
        protected void btnLuu_Click(object sender, EventArgs e)
        {
            string checkRong = "";
            // Each failing check adds a line; a date fails when GetNgayThang rejects it or the
            // swapped text does not parse.
            if (!DateTime.TryParse(GetNgayThang(txtNgayBatDau.Text), out _))
            {
                checkRong += "- Ngày bắt đầu (dd/MM/yyyy). <br/>";
            }
            if (!DateTime.TryParse(GetNgayThang(txtNgayKetThuc.Text), out _))
            {
                checkRong += "- Ngày kết thúc (dd/MM/yyyy). <br/>";
            }
            if (dlGiangVien.SelectedValue == "")
            {
                checkRong += "- Giảng viên. <br/>";
            }
            // KinhPhi must parse as a decimal under the current culture; the same parse runs again
            // when saving.
            if (!decimal.TryParse(txtKinhPhi.Text, out _))
            {
                checkRong += "- Kinh phí. <br/>";
            }
            if (checkRong != "")
            {
                GstGetMess("Bạn phải nhập các trường sau: <br/> " + checkRong, "");
                // Returning here means no Parse call below ever sees input that failed these
                // checks.
                return;
            }
            if (hdID.Value == "")
            {
                // A new course gets a fresh ID, the current time as NgayTao and the admin session
                // ID as NguoiTao.
                tblKhoaHoc khoahoc = new tblKhoaHoc();
                khoahoc.ID = Guid.NewGuid();
                khoahoc.ChuDe = txtChuDe.Text;
                khoahoc.TuNgay = DateTime.Parse(GetNgayThang(txtNgayBatDau.Text));
                khoahoc.DenNgay = DateTime.Parse(GetNgayThang(txtNgayKetThuc.Text));
                khoahoc.DiaDiem = txtDiaDiem.Text;
                khoahoc.NoiDung = txtNoiDung.Text;
                // Validation above guarantees a lecturer is selected, so GetDrop parses a real ID
                // here and does not fall back to Guid.Empty.
                khoahoc.IDGiangVien = GetDrop(dlGiangVien);
                khoahoc.KinhPhi = decimal.Parse(txtKinhPhi.Text);
                khoahoc.NgayTao = DateTime.Now;
                khoahoc.NguoiTao = Session["IDND-Admin"].ToString();
                _db.tblKhoaHocs.InsertOnSubmit(khoahoc);
                _db.SubmitChanges();
                btnNhapMoi_Click(sender, e);
                GstGetMess("Lưu thành công", "");
            }
            else
            {
                // An update keeps the original NgayTao and NguoiTao and overwrites only the form
                // fields; if the row no longer exists, nothing is saved or shown.
                var khoahoc = _db.tblKhoaHocs.Where(x => x.ID == new Guid(hdID.Value)).FirstOrDefault();
                if (khoahoc != null)
                {
                    khoahoc.ChuDe = txtChuDe.Text;
                    khoahoc.TuNgay = DateTime.Parse(GetNgayThang(txtNgayBatDau.Text));
                    khoahoc.DenNgay = DateTime.Parse(GetNgayThang(txtNgayKetThuc.Text));
                    khoahoc.DiaDiem = txtDiaDiem.Text;
                    khoahoc.NoiDung = txtNoiDung.Text;
                    khoahoc.KinhPhi = decimal.Parse(txtKinhPhi.Text);
                    khoahoc.IDGiangVien = GetDrop(dlGiangVien);
                    _db.SubmitChanges();
                    btnNhapMoi_Click(sender, e);
                    GstGetMess("Lưu thành công", "");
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
        /// Shows an alert, plus navigation when a link is given. Because the script key " " is
        /// shared, only the first message in a request is emitted.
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
        /// Clears the inputs, reloads the lecturer picker back to its placeholder, empties hdID so
        /// the next save inserts, and rebinds page 1.
        /// </summary>
        protected void btnNhapMoi_Click(object sender, EventArgs e)
        {
            txtChuDe.Text = "";
            txtNgayBatDau.Text = "";
            txtNgayKetThuc.Text = "";
            txtDiaDiem.Text = "";
            txtNoiDung.Text = "";
            txtKinhPhi.Text = "";
            Loadgiangvien();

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
        /// Returns no reasons, so editing is never blocked.
        /// </summary>
        private string CheckSuaClick(string id)
        {
            string kq = "";
            return kq;
        }
        protected void GV_RowCommand(object sender, GridViewCommandEventArgs e)
        {
            string id = e.CommandArgument.ToString();
            if (e.CommandName.Equals("select"))
            {
                string kq = CheckSuaClick(id);
                if (kq == "")
                {
                    // Storing the ID makes the next save update this course.
                    hdID.Value = id;
                    var khoahoc = _db.tblKhoaHocs.Where(x => x.ID == new Guid(id)).FirstOrDefault();
                    if (khoahoc != null)
                    {
                        txtChuDe.Text = khoahoc.ChuDe;
                        // Both dates are written as dd/MM/yyyy to match GetNgayThang; TuNgay and
                        // DenNgay must have values or .Value throws.
                        txtNgayBatDau.Text = khoahoc.TuNgay.Value.ToString("dd/MM/yyyy");
                        txtNgayKetThuc.Text = khoahoc.DenNgay.Value.ToString("dd/MM/yyyy");
                        // Reloaded first so the list holds the lecturer's ID; setting
                        // SelectedValue to a value not in the list throws.
                        Loadgiangvien();
                        dlGiangVien.SelectedValue = khoahoc.IDGiangVien.ToString();
                        txtDiaDiem.Text = khoahoc.DiaDiem;
                        txtNoiDung.Text = khoahoc.NoiDung;
                        txtKinhPhi.Text = khoahoc.KinhPhi.ToString();
                    }
                }
                else
                {
                    GstGetMess("Bạn không thể sửa khóa học vì những lý do sau: <br/> " + kq + " Vui lòng kiểm tra lại!", "");
                }
            }
            else if (e.CommandName.Equals("del"))
            {
                // The row is fetched before CheckXoa runs; a missing row is skipped but the
                // success path still runs.
                var khoahoc = _db.tblKhoaHocs.Where(x => x.ID == new Guid(id)).FirstOrDefault();
                string kq = CheckXoa(id);
                if (kq == "")
                {
                    if (khoahoc != null) _db.tblKhoaHocs.DeleteOnSubmit(khoahoc);
                    _db.SubmitChanges();
                    GstGetMess("Xóa thành công.", "");
                    btnNhapMoi_Click(sender, e);
                    // Resets the pager to page 1 after the form reset has already rebound the
                    // grid.
                    btnTimKiem_Click(sender, e);
                }
                else
                {
                    GstGetMess("Bạn không thể xóa thông tin khóa học vì những lý do sau: <br/> " + kq + " Vui lòng kiểm tra lại!", "");
                }
            }
        }
        /// <summary>
        /// sp_KhoaHoc receives the selected topic, place and lecturer name. Cast&lt;object&gt;
        /// switches to LINQ to Objects, so every result row is read and Skip/Take page them in
        /// memory: page 2 shows rows 11 to 20.
        /// </summary>
        private void Search(int page)
        {
            var Timkiem = _db.sp_KhoaHoc(dlChuDe.SelectedValue, dlDiaDiem.SelectedValue, dlGiangVienLoc.SelectedValue);
            GV.DataSource = Timkiem.Cast<object>().Skip((page - 1) * PageSize).Take(PageSize);
            GV.DataBind();
        }
        private void LoadChuDe()
        {
            // Binds course rows sorted by topic, with ChuDe as both value and text, under an
            // empty-valued placeholder.
            var kh = _db.tblKhoaHocs.Select(x => x).OrderBy(x => x.ChuDe).Distinct();
            dlChuDe.DataSource = kh;
            dlChuDe.DataValueField = "ChuDe";
            dlChuDe.DataTextField = "ChuDe";
            dlChuDe.DataBind();
            dlChuDe.Items.Insert(0, new ListItem("--Chọn chủ đề--", ""));
            dlChuDe.SelectedIndex = 0;
        }
        private void LoadDiaDiem()
        {
            // Binds course rows sorted by topic, with DiaDiem as both value and text, under an
            // empty-valued placeholder.
            var kh = _db.tblKhoaHocs.Select(x => x).OrderBy(x => x.ChuDe).Distinct();
            dlDiaDiem.DataSource = kh;
            dlDiaDiem.DataValueField = "DiaDiem";
            dlDiaDiem.DataTextField = "DiaDiem";
            dlDiaDiem.DataBind();
            dlDiaDiem.Items.Insert(0, new ListItem("--Chọn địa điểm--", ""));
            dlDiaDiem.SelectedIndex = 0;
        }
        private void LoadGiangVienLoc()
        {
            // The join limits the list to lecturers who have at least one course; names serve as
            // values, and that name is what Search passes to sp_KhoaHoc.
            var giangvien = _db.tblKhoaHocs.Join(_db.tblGiangViens, x => x.IDGiangVien, p => p.ID, (x, p) => p).OrderBy(x => x.HoTen).Distinct();
            dlGiangVienLoc.DataSource = giangvien;
            dlGiangVienLoc.DataValueField = "HoTen";
            dlGiangVienLoc.DataTextField = "HoTen";
            dlGiangVienLoc.DataBind();
            dlGiangVienLoc.Items.Insert(0, new ListItem("--Chọn giảng viên--", ""));
            dlGiangVienLoc.SelectedIndex = 0;
        }
        /// <summary>
        /// Returns no reasons, so deletes are never blocked.
        /// </summary>
        private string CheckXoa(string id)
        {
            string kq = "";
            return kq;
        }
        /// <summary>
        /// Every search restarts at page 1, so Previous and First are disabled and Next is enabled.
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
        /// Advances from the number stored in hdPage. Next is disabled if the new page has no rows,
        /// and the new number is stored either way.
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
        /// Only pages above 1 step back and rebind; at page 1 the grid is left as it is and only
        /// the buttons change.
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
