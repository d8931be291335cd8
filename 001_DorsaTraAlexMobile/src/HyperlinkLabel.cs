/*
 * A Label subclass that adds no members or behavior of its own.
 */
using Xamarin.Forms;


namespace DorsaTra.AlexMobile
{
	public class HyperlinkLabel : Label 
	{




	}
}
