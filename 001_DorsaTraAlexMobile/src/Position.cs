using System;

namespace DorsaTra.AlexMobile
{
	/// <summary>
	/// A GPS fix as IGeolocator and IApp return it.
	/// </summary>
	public class Position
	{
		public double Latitude { get; set; }
		public double Longitude { get; set; }
	}

	public class PositionEventArgs : EventArgs
	{
		public PositionEventArgs(Position position)
		{
			Position = position;
		}

		public Position Position { get; private set; }
	}

	public class PositionErrorEventArgs : EventArgs
	{
		public PositionErrorEventArgs(GeolocationError error)
		{
			Error = error;
		}

		public GeolocationError Error { get; private set; }
	}
}
