// Stand-in for the AjaxControlToolkit package, which no registry here serves. The pages only
// declare fields of these two extenders and call none of their members, so they are bare controls.
using System.Web.UI;

namespace AjaxControlToolkit
{
    public class CalendarExtender : Control
    {
    }

    public class FilteredTextBoxExtender : Control
    {
    }
}
