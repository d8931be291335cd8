// Stands in for XamForms.Controls.Droid (the calendar control's Android renderers): Init has nothing to register on the headless platform.
namespace XamForms.Controls.Droid
{
    public static class Calendar
    {
        public static void Init()
        {
        }
    }
}
