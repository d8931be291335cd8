/*
 * A StackLayout subclass whose only addition is the settable integer dictionaryTag.
 */
using Xamarin.Forms;



namespace DorsaTra.AlexMobile
{
	public class ExtendedStackLayout:StackLayout
	{
		public int dictionaryTag { get; set; }

		public ExtendedStackLayout ()
		{
		 }

	}

}
