namespace BigSchool {
    
    
    public partial class QuanLyMenu {
        protected global::System.Web.UI.UpdatePanel UpdatePanel1;
        protected global::System.Web.UI.WebControls.TextBox txtTenMenu;
        protected global::System.Web.UI.WebControls.ImageButton img;
        protected global::System.Web.UI.WebControls.DropDownList dlParentID;
        protected global::System.Web.UI.WebControls.TextBox txtLink;
        protected global::System.Web.UI.WebControls.TextBox txtViTri;
        protected global::System.Web.UI.WebControls.CheckBox ckTrangThai;
        protected global::System.Web.UI.WebControls.Button btnLuu;
        protected global::System.Web.UI.WebControls.Button btnNhapMoi;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl div1;
        protected global::System.Web.UI.WebControls.Label lbl1;
        protected global::System.Web.UI.WebControls.TextBox txtTenMenuLoc;
        protected global::System.Web.UI.WebControls.Label Label1;
        protected global::System.Web.UI.WebControls.Button btnTimKiem;
        protected global::System.Web.UI.WebControls.GridView GV;
        protected global::System.Web.UI.WebControls.Button btnFirst;
        protected global::System.Web.UI.WebControls.Button btnPre;
        protected global::System.Web.UI.WebControls.Button btnNext;
        protected global::System.Web.UI.WebControls.HiddenField hdID;
        protected global::System.Web.UI.WebControls.HiddenField hdPage;
    }
}
