/*
 * Lists teachers and lets a logged-in student follow one, which adds a row to
 * tblTheoDoiGiangViens. The dropdown of teacher names is filled first so that its selected name
 * can filter the grid, and the search button filters again by the current selection. Following
 * looks up the account by the session name and refuses duplicates.
 */
using System;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace BigSchool
{
    public partial class TheoDoiGiangVien : System.Web.UI.Page
    {
        BigSchoolDBDataContext _db = new BigSchoolDBDataContext();
        protected void Page_Load(object sender, EventArgs e)
        {
            if (IsPostBack) return;
            LoadGiangVienLoc();
            // Must run after LoadGiangVienLoc, because the filter reads the dropdown's selected
            // name, which is the first name once the list is bound.
            LoadGiangVien();
        }

        private void LoadGiangVien()
        {
            // Contains matches substrings, so selecting a name also lists teachers whose names
            // include it.
            var dsGiangVien = _db.tblGiangViens.Where(x => x.HoTen.Contains(dlGiangVien.SelectedValue)).OrderBy(x => x.HoTen).ToList();
            GV.DataSource = dsGiangVien;
            GV.DataBind();

        }
        private void LoadGiangVienLoc()
        {
            var dsGiangVien = _db.tblGiangViens.OrderBy(x => x.HoTen).Distinct().ToList();
            dlGiangVien.DataSource = dsGiangVien;
            dlGiangVien.DataValueField = "HoTen";
            dlGiangVien.DataTextField = "HoTen";
            dlGiangVien.DataBind();
        }
        protected void GV_RowCommand(object sender, GridViewCommandEventArgs e)
        {
            var id = e.CommandArgument.ToString();
            if (e.CommandName.Equals("dangky"))
            {
                if (Convert.ToString(Session["IDND"]) == "")
                {
                    GstGetMess("Bạn chưa đăng nhập", "");
                    return;
                }
                var nd = _db.tblTaiKhoans.Where(x => x.TaiKhoan == Session["IDND"].ToString()).FirstOrDefault();
                if (nd !=null)
                {
                    // The command argument must be a GUID string; a student who already follows
                    // this teacher gets a message and no second row.
                    int checkTheoDoi = _db.tblTheoDoiGiangViens.Where(x => x.IDHocVien == nd.IDNguoiDung && x.IDGiangVien ==new Guid(id)).Count();
                    if (checkTheoDoi > 0)
                    {
                        GstGetMess("Bạn đã theo dõi giảng viên này", "");
                        return;
                    }
                    tblTheoDoiGiangVien theodoi = new tblTheoDoiGiangVien();
                    theodoi.ID = Guid.NewGuid();
                    theodoi.IDGiangVien = new Guid(id);
                    theodoi.IDHocVien = nd.IDNguoiDung;
                    _db.tblTheoDoiGiangViens.InsertOnSubmit(theodoi);
                    _db.SubmitChanges();
                    GstGetMess("Theo dõi thành công", "");
                }
            }
        }
        private void GstGetMess(string gstMess, string gstLink)
        {
            // An empty link only shows an alert; otherwise the alert is followed by navigation to
            // the link.
            if (gstLink == "")
            {
                ScriptManager.RegisterClientScriptBlock(this, this.GetType(), " ", "alert('" + gstMess + "')", true);

            }
            else
            {
                ScriptManager.RegisterClientScriptBlock(this, this.GetType(), " ", "alert('" + gstMess + "');window.location.href='" + gstLink + "'", true);
            }

        }

        protected void btnTimKiem_Click(object sender, EventArgs e)
        {
            LoadGiangVien();
        }
    }
}
