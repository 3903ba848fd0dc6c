namespace BigSchool {
    public partial class ThongtinTaiKhoan {
        
        /// <summary>
        /// pnTimKiem control.
        /// </summary>
        protected global::System.Web.UI.WebControls.Panel pnTimKiem;
        
        /// <summary>
        /// GVDK control.
        /// </summary>
        protected global::System.Web.UI.WebControls.GridView GVDK;
        
        /// <summary>
        /// GVTD control.
        /// </summary>
        protected global::System.Web.UI.WebControls.GridView GVTD;
    }
}
