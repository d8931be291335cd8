/*
 * Android date picker renderer that keeps the base element-change handling unchanged and only
 * writes a console line afterwards.
 */
using System;

using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;

namespace DorsaTra.AlexMobile.Android
{
    public class CalendarDatePickerRenderer : DatePickerRenderer
    {
        
        protected override void OnElementChanged(ElementChangedEventArgs<DatePicker> e)
        {
            base.OnElementChanged(e);

            System.Console.WriteLine("Event Overriden!");

        }

    }
}
