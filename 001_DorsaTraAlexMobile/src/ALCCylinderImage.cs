using Xamarin.Forms;

namespace DorsaTra.AlexMobile
{
	/// <summary>
	/// Image that carries a fill percentage plus full and empty cylinder sources; nothing in this
	/// class itself draws from them.
	/// </summary>
	public class ALCCylinderImage : Image
	{
		/// <summary>
		/// Cylinders initial filled Percentage
		/// </summary>
		/// <value>The cylinder fill percentage.</value>
		public int ALC_CylinderFillCapacity
		{
			get;
			set;
		}

		/// <summary>
		/// Image represent the full cylinder.
		/// </summary>
		/// <value>The full cylinder source.</value>
		public ImageSource ALC_FullCylinderSource
		{
			get;
			set;
		}

		/// <summary>
		/// Image represent the 'empty' cylinder.
		/// </summary>
		/// <value>The empty cylinder source.</value>
		public ImageSource ALC_EmptyCylinderSource
		{
			get;
			set;
		}
	}
}
