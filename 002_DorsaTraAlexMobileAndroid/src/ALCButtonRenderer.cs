/*
 * Declares an empty public class with no members in this namespace.
 */
namespace DorsaTra.AlexMobile.Android
{
	public class ALCButtonRenderer
	{
	}
}
