using System;

namespace myshared
{
	/// <summary>
	/// Date limits of disc records.
	/// </summary>
	public static class MyAetrDate
	{
		/// <summary>
		/// The earliest date a disc record holds: the default of its dates, and the floor that
		/// DiscDATA.SetByXML clamps earlier dates to.
		/// </summary>
		public static readonly DateTime BaseDate = new DateTime(2000, 1, 1);
	}
}
