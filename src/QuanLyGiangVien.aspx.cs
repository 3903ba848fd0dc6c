/*
 * Admin-only page that creates, edits, deletes and pages through tblGiangVien rows. A save with
 * hdID empty inserts a new row plus a tblTaiKhoan account whose login is the MaGiangVien text and
 * whose password is the MD5 hex of a fixed default; a save with hdID set updates that row. Grid
 * commands either load a row into the form, storing its ID in hdID, or delete it. Every successful
 * change resets the form through btnNhapMoi_Click, which rebinds the filter list and page 1. The
 * page number lives in the hdPage hidden field, since the page object and its fields are rebuilt
 * on every postback.
 */
using System;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Data;
using System.Text;
using System.Text.RegularExpressions;

namespace BigSchool
{
    public partial class QuanLyGiangVien : System.Web.UI.Page
    {
        /// <summary>
        /// One data context per request; the entity fetched for an update is tracked by this same
        /// instance, which is what lets the later SubmitChanges write the edited fields.
        /// </summary>
        BigSchoolDBDataContext _db = new BigSchoolDBDataContext();
        /// <summary>
        /// Rows per grid page: Search skips (page - 1) * PageSize rows, so page 3 skips 20 and
        /// takes the next 10.
        /// </summary>
        int PageSize = 10;
        /// <summary>
        /// Always 1 at the start of a request; paging handlers reload the real page from hdPage.
        /// </summary>
        int CurrentPage = 1;
        protected void Page_Load(object sender, EventArgs e)
        {
            // LoginAdmin sets this key only after a successful login, and Response.Redirect ends
            // the request, so nothing below runs for an unauthenticated visitor.
            if (String.IsNullOrEmpty(Convert.ToString(Session["IDND-Admin"])))
            {
                Response.Redirect("loginadmin.aspx");
            }
            if (!IsPostBack)
            {
                // The paging buttons parse hdPage, so it must hold a number before the first Next
                // or Previous click.
                hdPage.Value = "1";
                dlTinh_SelectedIndexChanged(sender, e);
                // Fills the filter list with the blank entry selected, which Search reads as no
                // filter; the grid itself stays empty until Search is called.
                LoadGiangVienLoc();                             
                dlTinh_SelectedIndexChanged(sender, e);
                LoadGiangVienLoc();
            }

        }
        /// <summary>
        /// An empty selection yields Guid.Empty, which Search treats as matching every row; any
        /// other value must parse as a GUID or the constructor throws.
        /// </summary>
        private Guid GetDrop(DropDownList dl)
        {
            return dl.SelectedValue == "" ? new Guid() : new Guid(dl.SelectedValue);
        }

        /// <summary>
        /// Swaps the first two parts, so "25/12/1990" becomes "12/25/1990". It returns "" for blank
        /// input, a year before 1900, fewer than three parts or a non-numeric year (via the catch),
        /// and callers treat "" as an unparsable date.
        /// </summary>
        private string GetNgayThang(string ns)
        {
            try
            {
                if (!ns.Trim().Equals(""))
                {
                    string[] n = ns.Split('/');
                    string ngay = n[1] + "/" + n[0] + "/" + n[2];
                    if (int.Parse(n[2]) < 1900)
                        return "";
                    return ngay;
                }
                else
                    return "";
            }

            catch
            {
                return "";
            }
        }
        /// <summary>
        /// Hashes the password bytes with MD5 and returns BitConverter's uppercase hex pairs joined
        /// by hyphens (47 characters). LoginAdmin.ConvertMD5 must produce the same format, because
        /// login compares the stored strings for equality.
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
        protected void btnLuu_Click(object sender, EventArgs e)
        {
            // Collects one line per missing field, so the user sees every gap in a single alert
            // and nothing is saved.
            string mess = "";
            // The pattern has no anchors, so IsMatch succeeds when any part of the text looks like
            // an address.
            string check = @"\w+([-+.']\w+)*@\w+([-.]\w+)*\.\w+([-.]\w+)*";
            if (txtHoTen.Text == "")
            {
                mess += "- Nhập họ tên. <br/>";
            }
            if (txtNgaySinh.Text == "")
            {
                mess += "- Nhập ngày sinh. <br/>";
            }
            else if (!DateTime.TryParse(GetNgayThang(txtNgaySinh.Text), out _))
            {
                mess += "- Ngày sinh theo dạng dd/MM/yyyy, từ năm 1900. <br/>";
            }
            if (dlGioiTinh.SelectedValue == "")
            {
                mess += "- Nhập giới tính. <br/>";
            }
            if (txtEmail.Text == "")
            {
                mess += "- Email. <br/>";
            }
           
            if (txtDienThoai.Text == "")
            {
                mess += "- Điện thoại <br/>";
            }
            if (txtDiaChi.Text == "")
            {
                mess += "- Địa chỉ thường trú";
            }
            if (mess != "")
            {
                GstGetMess("Bạn phải nhập các trường sau: <br/> " + mess, "");
                return;
            }
            Regex validate = new Regex(check);
            if (validate.IsMatch(txtEmail.Text))
            {
                // hdID is filled only by the grid's select command and cleared by
                // btnNhapMoi_Click, so an empty value means a new record.
                if (hdID.Value == "")
                {
                    // Every new account starts with the hash of the same default password.
                    string mk = ConvertMD5("123456");
                    // One ID serves as the tblGiangVien key and as the account's IDNguoiDung,
                    // which links the two rows; LoginAdmin accepts only accounts whose IDNguoiDung
                    // is null.
                    var ID = Guid.NewGuid();
                    tblGiangVien gv = new tblGiangVien();
                    gv.ID = ID;
                    gv.HoTen = txtHoTen.Text;
                    gv.NgaySinh = DateTime.Parse(GetNgayThang(txtNgaySinh.Text));
                    // Safe to parse here because the empty selection was rejected above.
                    gv.GioiTinh = int.Parse(dlGioiTinh.SelectedValue);
                    gv.DiaChi = txtDiaChi.Text;
                    gv.Email = txtEmail.Text;
                    gv.DienThoai = txtDienThoai.Text;
                    gv.MaGiangVien = txtMaGiangVien.Text;
                    _db.tblGiangViens.InsertOnSubmit(gv);
                    tblTaiKhoan taikhoan = new tblTaiKhoan();
                    taikhoan.ID = Guid.NewGuid();
                    taikhoan.TaiKhoan = txtMaGiangVien.Text;
                    taikhoan.MatKhau = mk;
                    taikhoan.IDNguoiDung = ID;
                    _db.tblTaiKhoans.InsertOnSubmit(taikhoan);

                    // One SubmitChanges writes both inserts in a single transaction, so the record
                    // and its account are saved together or not at all.
                    _db.SubmitChanges();
                    // Resets the form and rebinds the list and grid before the success alert is
                    // registered.
                    btnNhapMoi_Click(sender, e);
                    GstGetMess("Lưu thành công", "");

                }
                else if (hdID.Value != "")
                {
                    // If the row no longer exists, nothing is saved and no message is shown.
                    var giangvien = _db.tblGiangViens.Where(x => x.ID == new Guid(hdID.Value)).FirstOrDefault();
                    if (giangvien != null)
                    {
                        giangvien.HoTen = txtHoTen.Text;
                        giangvien.NgaySinh = DateTime.Parse(GetNgayThang(txtNgaySinh.Text));
                        giangvien.GioiTinh = int.Parse(dlGioiTinh.SelectedValue);
                        giangvien.DiaChi = txtDiaChi.Text;
                        giangvien.Email = txtEmail.Text;
                        giangvien.DienThoai = txtDienThoai.Text;
                        giangvien.MaGiangVien = txtMaGiangVien.Text;
                        // Only this tblGiangVien row changes; a new MaGiangVien is not copied to
                        // the linked account's TaiKhoan.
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
        /// <summary>
        /// ThongBao and Warning register their scripts under the same type and key, so only the
        /// first one registered in a request is emitted.
        /// </summary>
        private void ThongBao(string mess)
        {
            ScriptManager.RegisterStartupScript(this, this.GetType(), "Show Modal Popup", "thongbao('" + mess + "');", true);
        }
        private void Warning(string mess)
        {
            ScriptManager.RegisterStartupScript(this, this.GetType(), "Show Modal Popup", "warning('" + mess + "');", true);
        }
        /// <summary>
        /// With a link, the alert is followed by navigation to that address; with "", the page
        /// stays.
        /// </summary>
        private void GstGetMess(string gstMess, string gstLink)
        {
            if (gstLink == "")
                ScriptManager.RegisterClientScriptBlock(this, this.GetType(), " ", "alert('" + gstMess + "')", true);
            else
                ScriptManager.RegisterClientScriptBlock(this, this.GetType(), " ", "alert('" + gstMess + "');window.location.href='" + gstLink + "'", true);

        }

        /// <summary>
        /// Clearing hdID makes the next save an insert. LoadGiangVienLoc resets the filter before
        /// Search(1), so the grid shows the first unfiltered page.
        /// </summary>
        protected void btnNhapMoi_Click(object sender, EventArgs e)
        {
            txtHoTen.Text = "";
            txtNgaySinh.Text = "";
            dlGioiTinh.SelectedIndex = 0;
            txtDiaChi.Text = "";
            txtDienThoai.Text = "";
            txtEmail.Text = "";         
            txtMaGiangVien.Text = "";
            LoadGiangVienLoc();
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
        /// Callers treat a non-empty result as the reasons the edit is refused.
        /// </summary>
        private string CheckSuaClick(string id)
        {
            string mess = "";
            return mess;
        }
        /// <summary>
        /// CommandArgument is expected to be the row's ID as a GUID string; both commands parse it.
        /// </summary>
        protected void GV_RowCommand(object sender, GridViewCommandEventArgs e)
        {
      

            string id = e.CommandArgument.ToString();
            if (e.CommandName.Equals("select"))
            {
                string checksua = CheckSuaClick(id);
                if (checksua == "")
                {
                    // Setting hdID switches the next save to update this row.
                    hdID.Value = id;
                    var giangvien = _db.tblGiangViens.Where( x => x.ID == new Guid(id)).FirstOrDefault();
                    if (giangvien != null)
                    {
                        txtHoTen.Text = giangvien.HoTen;
                        // Written as dd/MM/yyyy, which is the input format GetNgayThang expects,
                        // so an unchanged date saves back unchanged.
                        txtNgaySinh.Text = giangvien.NgaySinh.Value.ToString("dd/MM/yyyy");
                        // The stored number must match an item in dlGioiTinh, or setting
                        // SelectedValue throws.
                        dlGioiTinh.SelectedValue = giangvien.GioiTinh.ToString();
                        txtDiaChi.Text = giangvien.DiaChi;
                        txtEmail.Text = giangvien.Email;
                        txtDienThoai.Text = giangvien.DienThoai;
                        txtMaGiangVien.Text = giangvien.MaGiangVien;
                    }
                }
                else
                {
                    GstGetMess("Bạn không thể sửa giảng viên vì những lý do sau: <br/> " + checksua + " Vui lòng kiểm tra lại!", "");
                }
            }
            else if (e.CommandName.Equals("del"))
            {
                var giangvien = _db.tblGiangViens.Where(x => x.ID == new Guid(id)).FirstOrDefault();

                string check = CheckXoa(id);
                if (check =="")
                {
                    // A missing row is skipped, but SubmitChanges still runs and success is still
                    // reported.
                    if (giangvien != null) _db.tblGiangViens.DeleteOnSubmit(giangvien);
                    _db.SubmitChanges();
                    GstGetMess("Xóa thành công.", "");
                    btnNhapMoi_Click(sender, e);
                    // Re-runs page 1 and puts the paging buttons back in their first-page state
                    // after the reset.
                    btnTimKiem_Click(sender, e);
                }
                else
                {
                    GstGetMess("Bạn không thể xóa thông tin giảng viên vì những lý do sau: <br/> " + check + " Vui lòng kiểm tra lại!", "");
                }
            }
        }



        private void Search(int page)
        {
            var idLoc = GetDrop(dlGiangVienLoc);
            // idLoc is sent as a query parameter, so the Guid.Empty test becomes part of the SQL
            // filter.
            var lstGiangVien = _db.tblGiangViens.Where(x => idLoc == Guid.Empty || x.ID == idLoc).Skip((page - 1) * PageSize).Take(PageSize).ToList();
            GV.DataSource = lstGiangVien;
            GV.DataBind();
        }

        private void LoadGiangVienLoc()
        {
            // Every row becomes one item, with HoTen shown and ID as the value.
            var lstGiangVien = _db.tblGiangViens.Select(x => x).Distinct();
            dlGiangVienLoc.DataSource = lstGiangVien;
            dlGiangVienLoc.DataValueField = "ID";
            dlGiangVienLoc.DataTextField = "HoTen";
            dlGiangVienLoc.DataBind();
            // Inserted after DataBind, because binding replaces the item list.
            dlGiangVienLoc.Items.Insert(0, new ListItem("--Chọn giảng viên--", ""));
            dlGiangVienLoc.SelectedIndex = 0;
        }

        /// <summary>
        /// Callers treat a non-empty result as the reasons the delete is refused.
        /// </summary>
        private string CheckXoa(string id)
        {
            string mess = "";
            return mess;
        }
        /// <summary>
        /// Starts a new search at page 1 and disables the backward buttons.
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
        protected void btnNext_Click(object sender, EventArgs e)
        {

            // CurrentPage is 1 on every request, so the real page comes from hdPage.
            CurrentPage = int.Parse(hdPage.Value);
            CurrentPage = CurrentPage + 1;
            Search(CurrentPage);
            // An empty page means the previous page was the last one. Next is disabled, but the
            // incremented number is still stored: with two pages, Next from page 2 shows an empty
            // page 3, and Previous then returns to 2.
            if(GV.Rows.Count.Equals(0))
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
        protected void btnPre_Click(object sender, EventArgs e)
        {
            CurrentPage = int.Parse(hdPage.Value);

            // On page 1 nothing is re-queried; only the button states change.
            if (CurrentPage > 1)
            {
                CurrentPage = CurrentPage - 1;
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
