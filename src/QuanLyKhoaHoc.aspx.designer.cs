namespace BigSchool
{
    public partial class QuanLyKhoaHoc
    {
        protected global::System.Web.UI.UpdatePanel UpdatePanel1;
        protected global::System.Web.UI.WebControls.TextBox txtChuDe;
        protected global::System.Web.UI.WebControls.TextBox txtDiaDiem;
        protected global::System.Web.UI.WebControls.TextBox txtNoiDung;
        protected global::System.Web.UI.WebControls.TextBox txtKinhPhi;
        protected global::System.Web.UI.WebControls.DropDownList dlGiangVien;
        protected global::System.Web.UI.WebControls.TextBox txtNgayBatDau;
        protected global::AjaxControlToolkit.CalendarExtender CalendarExtender1;
        protected global::AjaxControlToolkit.FilteredTextBoxExtender FilteredTextBoxExtender1;
        protected global::System.Web.UI.WebControls.TextBox txtNgayKetThuc;
        protected global::AjaxControlToolkit.CalendarExtender CalendarExtender2;
        protected global::AjaxControlToolkit.FilteredTextBoxExtender FilteredTextBoxExtender3;
        protected global::System.Web.UI.WebControls.Button btnLuu;
        protected global::System.Web.UI.WebControls.Button btnNhapMoi;
        protected global::System.Web.UI.WebControls.DropDownList dlChuDe;
        protected global::System.Web.UI.WebControls.DropDownList dlGiangVienLoc;
        protected global::System.Web.UI.WebControls.DropDownList dlDiaDiem;
        protected global::System.Web.UI.WebControls.Button btnTimKiem;
        protected global::System.Web.UI.WebControls.GridView GV;
        protected global::System.Web.UI.WebControls.Button btnFirst;
        protected global::System.Web.UI.WebControls.Button btnPre;
        protected global::System.Web.UI.WebControls.Button btnNext;
        protected global::System.Web.UI.WebControls.HiddenField hdID;
        protected global::System.Web.UI.WebControls.HiddenField hdPage;
    }
}
