using System;

namespace Employment
{
	/// <summary>
	/// One stretch of driving or rest that labelFillEventsFromGps_Click builds from the GPS positions. Idopont is
	/// its start and IdopontEnd its end; Tipus is "DRIVING" or "REST".
	/// </summary>
	public class GpsEvent
	{
		public DateTime Idopont;
		public DateTime IdopontEnd;
		public string Tipus;

		/// <summary>
		/// IdopontEnd starts at Idopont.
		/// </summary>
		public GpsEvent(DateTime Idopont, string Tipus)
		{
			this.Idopont = Idopont;
			this.IdopontEnd = Idopont;
			this.Tipus = Tipus;
		}
	}
}
