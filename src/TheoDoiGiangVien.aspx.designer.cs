namespace BigSchool {
    public partial class TheoDoiGiangVien {
        
        /// <summary>
        /// up5 control.
        /// </summary>
        protected global::System.Web.UI.UpdatePanel up5;
        
        /// <summary>
        /// pnTimKiem control.
        /// </summary>
        protected global::System.Web.UI.WebControls.Panel pnTimKiem;
        
        /// <summary>
        /// dlGiangVien control.
        /// </summary>
        protected global::System.Web.UI.WebControls.DropDownList dlGiangVien;
        
        /// <summary>
        /// btnTimKiem control.
        /// </summary>
        protected global::System.Web.UI.WebControls.Button btnTimKiem;
        
        /// <summary>
        /// GV control.
        /// </summary>
        protected global::System.Web.UI.WebControls.GridView GV;
        
        /// <summary>
        /// hdID control.
        /// </summary>
        protected global::System.Web.UI.WebControls.HiddenField hdID;
        
        /// <summary>
        /// hdChiTiet control.
        /// </summary>
        protected global::System.Web.UI.WebControls.HiddenField hdChiTiet;
        
        /// <summary>
        /// hdPage control.
        /// </summary>
        protected global::System.Web.UI.WebControls.HiddenField hdPage;
        
        /// <summary>
        /// hdQuanLy control.
        /// </summary>
        protected global::System.Web.UI.WebControls.HiddenField hdQuanLy;
    }
}
