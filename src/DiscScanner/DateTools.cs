using System;

namespace DiscScanner
{
	/// <summary>
	/// Minutes of the day and their place on the disc. The unrolled activity strip runs from -PI
	/// at 00:00 to PI at 24:00, so one minute is 2*PI/1440 radians.
	/// </summary>
	public static class DateTools
	{
		private const int MINUTESPERDAY = 1440;

		/// <summary>
		/// Minutes since midnight, e.g. 08:30 gives 510.
		/// </summary>
		public static int MyMinutesOfDate(DateTime date)
		{
			return date.Hour * 60 + date.Minute;
		}

		/// <summary>
		/// Minute of the day to disc angle. A minute outside 0..1439 wraps, so 1440 gives the
		/// angle of 00:00.
		/// </summary>
		public static double MyMinuteToAngle(int minute)
		{
			minute = ((minute % MINUTESPERDAY) + MINUTESPERDAY) % MINUTESPERDAY;
			return -Math.PI + 2 * Math.PI * minute / MINUTESPERDAY;
		}

		/// <summary>
		/// Disc angle to the nearest minute of the day; the inverse of MyMinuteToAngle. An angle
		/// beyond -PI..PI wraps, and PI itself gives 0.
		/// </summary>
		public static int MyAngleToMinute(double angle)
		{
			int minute = (int)Math.Round((angle + Math.PI) / (2 * Math.PI) * MINUTESPERDAY, MidpointRounding.AwayFromZero);
			return ((minute % MINUTESPERDAY) + MINUTESPERDAY) % MINUTESPERDAY;
		}

		/// <summary>
		/// Minute of the day as "HH:mm", e.g. 510 gives "08:30".
		/// </summary>
		public static string MyMinuteToString(int minute)
		{
			minute = ((minute % MINUTESPERDAY) + MINUTESPERDAY) % MINUTESPERDAY;
			return (minute / 60).ToString("00") + ":" + (minute % 60).ToString("00");
		}
	}
}
