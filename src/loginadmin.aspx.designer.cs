namespace BigSchool
{
    public partial class LoginAdmin
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected global::System.Web.UI.UpdatePanel UpdatePanel1;
        protected global::System.Web.UI.WebControls.TextBox txtUserName;
        protected global::System.Web.UI.WebControls.TextBox txtPassword;
        protected global::System.Web.UI.WebControls.Button btnDangNhap;
        protected global::System.Web.UI.WebControls.TextBox txtEmail;
        protected global::System.Web.UI.WebControls.Button btnGui;
        protected global::System.Web.UI.WebControls.HiddenField SoLuong;
        protected global::System.Web.UI.WebControls.HiddenField hdUserName;
    }
}
