// Plain stand-ins for the site's own four user controls that Site1.Master.designer.cs declares fields of:
// nothing calls a member of them and Site1.Master does not place them, so they are empty.
using System.Web.UI;

namespace WebsiteCheDoDinhDuong.Uc
{
    public class CheDoFirst : UserControl
    {
    }

    public class CheDoList : UserControl
    {
    }

    public class uc_YTeCongCong : UserControl
    {
    }

    public class uc_Video : UserControl
    {
    }
}
