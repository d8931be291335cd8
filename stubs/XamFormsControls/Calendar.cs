// Stand-in for the XamForms.Controls package's Calendar view: a date chooser that the host clicks through ClickDate.
using System;
using Xamarin.Forms;

namespace XamForms.Controls
{
    public class DateTimeEventArgs : EventArgs
    {
        public DateTime DateTime { get; set; }
    }

    public class Calendar : View
    {
        public DateTime? MinDate { get; set; }

        public DateTime? SelectedDate { get; set; }

        public event EventHandler<DateTimeEventArgs> DateClicked;

        // A click on a day of the calendar; days before MinDate are disabled and ignore it.
        public void ClickDate(DateTime date)
        {
            if (MinDate.HasValue && date.Date < MinDate.Value.Date)
                return;
            SelectedDate = date.Date;
            DateClicked?.Invoke(this, new DateTimeEventArgs { DateTime = date.Date });
        }
    }
}
