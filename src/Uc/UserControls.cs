using System.Web.UI;

namespace WebsiteCheDoDinhDuong.Uc
{
    // Site1.Master.designer.cs declares fields of these controls; nothing calls a member of them.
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
