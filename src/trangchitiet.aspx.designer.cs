namespace BigSchool
{
    public partial class trangchitiet
    {
        protected global::System.Web.UI.WebControls.Repeater rptChiTiet;

        protected global::System.Web.UI.WebControls.Button btnDangKy;
    }
}
