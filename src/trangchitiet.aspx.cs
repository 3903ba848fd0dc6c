/*
 * Shows one course, chosen by the request's ID value and joined with its lecturer's name, in a
 * repeater, and registers the logged-in user for it. Registration finds the account by the session
 * username, stops on an existing registration, otherwise inserts a row, and reports each result
 * through a browser alert.
 */
using System;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace BigSchool
{
    public partial class trangchitiet : System.Web.UI.Page
    {
        /// <summary>
        /// Shared by the details load and the registration click within one request.
        /// </summary>
        BigSchoolDBDataContext _db = new BigSchoolDBDataContext();
        protected void Page_Load(object sender, EventArgs e)
        {
            // Runs on every request, postbacks included, so the details are rebound before the
            // click handler runs.
            LoadchiTiet();
        }
        void LoadchiTiet()
        {
            // ID must be a GUID string or the Guid constructor throws.
            Guid id = new Guid(Request["ID"]);
            // Inner join: a course with no matching lecturer returns no rows.
            var ct = (from x in _db.tblKhoaHocs join p in _db.tblGiangViens on x.IDGiangVien equals p.ID
                      where x.ID==id 
                      select new
                      {
                          x.ID,
                          x.ChuDe,
                     x.NoiDung,
                     x.KinhPhi,
                     x.NgayTao,
                     x.DiaDiem,
                     x.TuNgay,
                     x.DenNgay,
                     p.HoTen,

                      }).ToList();
            // With no rows the repeater is left unbound.
            if (ct.Count() > 0)
            {
                 rptChiTiet.DataSource=ct;
                rptChiTiet.DataBind();
            }
        }
        /// <summary>
        /// Every alert uses the same script key and type, so only the first one registered in a
        /// request runs.
        /// </summary>
        void GstGetMess(String gstMess, String gstLink)
        {
            if (gstLink == "")
            {
                ScriptManager.RegisterClientScriptBlock(this, GetType(), " ", "alert('" + gstMess + "')", true);
            }
            else
                ScriptManager.RegisterClientScriptBlock(this, GetType(), " ", "alert('" + gstMess + "');window.location.href='" + gstLink + "'", true);
        }
        protected void btnDangKy_Click(object sender, EventArgs e)
        {
            Guid id = new Guid(Request["ID"]);
            // A missing or empty session value counts as not logged in.
            if (Session["IDND"] == null || Session["IDND"].ToString() == "")
            {
                GstGetMess("Bạn chưa đăng nhập", "");
                return;
            }
            // Tìm username trong table tblTaiKhoan
            tblTaiKhoan nd = _db.tblTaiKhoans.Where(x => x.TaiKhoan == Session["IDND"].ToString()).FirstOrDefault();
            // Nếu tìm thấy

            if (nd != null)
            {
                // Any existing row for this user and course means a duplicate.
                int dem = _db.tblDangKies.Where(x => x.IDHocVien == nd.IDNguoiDung && x.IDKhoaHoc == id).Count();
                if (dem > 0)
                {
                    // thì báo bạn đã đăng ký môn
                    GstGetMess("Bạn đã đăng ký khóa học này", "");
                    return;
                }
                //Nếu không thì đăng ký
                        tblDangKy dangky = new tblDangKy();
                        dangky.ID = Guid.NewGuid();
                        dangky.IDKhoaHoc = id;
                        dangky.IDHocVien = nd.IDNguoiDung;
                        dangky.NgayTao = DateTime.Now;

                // The insert is only queued until SubmitChanges writes it.
                _db.tblDangKies.InsertOnSubmit(dangky);
                        _db.SubmitChanges();
                // thông báo đăng ký thành công
                 GstGetMess("Đăng ký thành công","");
            }
        }

        
    }
}
