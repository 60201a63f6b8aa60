// Stand-in for DevExpress.XtraEditors popup forms and the calendar (DevExpress not served): the drop-down windows
// that editors open, as plain forms, and the calendar shown in a date editor's drop-down (a MonthCalendar).
using System.Windows.Forms;

namespace DevExpress.XtraEditors
{
    /// <summary>The panel that holds a drop-down's content.</summary>
    public class PopupContainerControl : PanelControl { }
}

namespace DevExpress.XtraEditors.Popup
{
    /// <summary>A combo box's open list: the highlighted item is the combo's current index while it is dropped down.</summary>
    public class ComboBoxPopupListBoxForm : Form
    {
        private readonly ComboBox combo;
        internal ComboBoxPopupListBoxForm(ComboBox combo) { this.combo = combo; }
        public int SelectedItemIndex => combo.SelectedIndex;
    }

    /// <summary>A checked combo's open list; its content is a PopupContainerControl holding a CheckedListBoxControl.</summary>
    public class CheckedPopupContainerForm : Form { }

    /// <summary>A date editor's drop-down, with its calendar.</summary>
    public class PopupDateEditForm : Form
    {
        public PopupDateEditForm() { Controls.Add(Calendar); }
        public PopupCalendarControl Calendar { get; } = new PopupCalendarControl { Dock = DockStyle.Fill };
    }

    public class PopupCalendarControl : MonthCalendar
    {
        /// <summary>What lies under the point: a day, the title, or nothing.</summary>
        public Calendar.CalendarHitInfo GetHitInfo(MouseEventArgs e)
        {
            var hit = HitTest(e.Location);
            var type = hit.HitArea == HitArea.Date ? Calendar.CalendarHitInfoType.Cell
                : hit.HitArea == HitArea.TitleMonth || hit.HitArea == HitArea.TitleYear || hit.HitArea == HitArea.TitleBackground ? Calendar.CalendarHitInfoType.Caption
                : Calendar.CalendarHitInfoType.Unknown;
            return new Calendar.CalendarHitInfo(type);
        }
    }
}

namespace DevExpress.XtraEditors.Calendar
{
    public enum CalendarHitInfoType { Unknown, Cell, Caption, ApplyButton, Clear, Today }

    public class CalendarHitInfo
    {
        public CalendarHitInfo(CalendarHitInfoType hitTest) { HitTest = hitTest; }
        public CalendarHitInfoType HitTest { get; }
    }
}
