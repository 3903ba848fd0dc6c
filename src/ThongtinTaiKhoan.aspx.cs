/*
 * Shows the logged-in user's course registrations and followed teachers in two grids and lets the
 * user cancel either. Both loaders find the account from Session["IDND"] and bind a
 * stored-procedure result by its IDNguoiDung; with no matching account the grids stay unbound.
 * Each row command deletes the row whose GUID is the command argument and then reloads only its
 * own grid.
 */
using System;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace BigSchool
{
    public partial class ThongtinTaiKhoan : System.Web.UI.Page
    {
        BigSchoolDBDataContext _db = new BigSchoolDBDataContext();
        protected void Page_Load(object sender, EventArgs e)
        {
            // Grids are bound only on first load; after a row command, each handler rebinds its
            // own grid.
            if (IsPostBack) return;
            LoadDK();
            LoadTD();
        }

        private void LoadTD()
        {
           
            var ds = _db.tblTaiKhoans.Where(x => x.TaiKhoan == Convert.ToString(Session["IDND"])).FirstOrDefault();
            if (ds != null)
            {
                GVTD.DataSource = _db.sp_SanhsachTheoDoi(ds.IDNguoiDung);
                GVTD.DataBind();
            }
        }
        private void LoadDK()
        {

            var ds = _db.tblTaiKhoans.Where(x => x.TaiKhoan == Convert.ToString(Session["IDND"])).FirstOrDefault();
            if (ds != null)
            {
                GVDK.DataSource = _db.sp_SanhsachDangKy(ds.IDNguoiDung);
                GVDK.DataBind();
            }
        }

        private void GstGetMess(string gstMess, string gstLink)
        {
            if (gstLink == "")
            {
                // Shows only an alert when no link is given. Both branches use the same script
                // key, so only one message is registered per request.
                ScriptManager.RegisterClientScriptBlock(this, this.GetType(), " ", "alert('" + gstMess + "')", true);

            }
            else
            {
                ScriptManager.RegisterClientScriptBlock(this, this.GetType(), " ", "alert('" + gstMess + "');window.location.href='" + gstLink + "'", true);
            }

        }

      
        protected void GVTD_RowCommand(object sender, GridViewCommandEventArgs e)
        {
            var id = e.CommandArgument.ToString();
            // new Guid throws on an argument that is not a GUID; when no row matches, nothing is
            // deleted and no message appears.
            var ds = _db.tblTheoDoiGiangViens.Where(x => x.ID == new Guid(id)).FirstOrDefault();
            if (ds != null)
            {
                _db.tblTheoDoiGiangViens.DeleteOnSubmit(ds);
                _db.SubmitChanges();
                GstGetMess("Bỏ theo dõi thành công", "");
                LoadTD();
            }
        }

        protected void GVDK_RowCommand(object sender, GridViewCommandEventArgs e)
        {
            var id = e.CommandArgument.ToString();
            var ds = _db.tblDangKies.Where(x => x.ID == new Guid(id)).FirstOrDefault();
            if (ds != null)
            {
                _db.tblDangKies.DeleteOnSubmit(ds);
                _db.SubmitChanges();
                GstGetMess("Hủy đăng ký thành công", "");
                LoadDK();
            }
        }
    }
}
