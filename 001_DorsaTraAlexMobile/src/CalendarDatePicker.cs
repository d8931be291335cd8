/*
 * A DatePicker subclass that adds no members or behavior of its own.
 */
using Xamarin.Forms;

namespace DorsaTra.AlexMobile {
	public class CalendarDatePicker : DatePicker {

		public CalendarDatePicker () {
		}

	}
}
