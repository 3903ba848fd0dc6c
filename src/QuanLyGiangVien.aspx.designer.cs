namespace BigSchool
{
    public partial class QuanLyGiangVien
    {
        protected global::System.Web.UI.UpdatePanel UpdatePanel1;
        protected global::System.Web.UI.WebControls.TextBox txtMaGiangVien;
        protected global::System.Web.UI.WebControls.TextBox txtHoTen;
        protected global::System.Web.UI.WebControls.TextBox txtNgaySinh;
        protected global::AjaxControlToolkit.CalendarExtender CalendarExtender1;
        protected global::AjaxControlToolkit.FilteredTextBoxExtender FilteredTextBoxExtender1;
        protected global::System.Web.UI.WebControls.DropDownList dlGioiTinh;
        protected global::System.Web.UI.WebControls.TextBox txtEmail;
        protected global::System.Web.UI.WebControls.RegularExpressionValidator regEmail;
        protected global::System.Web.UI.WebControls.TextBox txtDienThoai;
        protected global::AjaxControlToolkit.FilteredTextBoxExtender FilteredTextBoxExtender2;
        protected global::System.Web.UI.WebControls.TextBox txtDiaChi;
        protected global::System.Web.UI.WebControls.Button btnLuu;
        protected global::System.Web.UI.WebControls.Button btnNhapMoi;
        protected global::System.Web.UI.WebControls.DropDownList dlGiangVienLoc;
        protected global::System.Web.UI.WebControls.Button btnTimKiem;
        protected global::System.Web.UI.WebControls.GridView GV;
        protected global::System.Web.UI.WebControls.Button btnFirst;
        protected global::System.Web.UI.WebControls.Button btnPre;
        protected global::System.Web.UI.WebControls.Button btnNext;
        protected global::System.Web.UI.WebControls.HiddenField hdID;
        protected global::System.Web.UI.WebControls.HiddenField hdPage;
    }
}
