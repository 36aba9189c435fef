using System;
using System.Collections;

namespace Employment
{
	/// <summary>
	/// One entry of the work time by country (a BEGIN or an END of a stay), times in local time and
	/// the activity times in seconds. The _overall copies start equal to time, pos and creator; the
	/// month clipping of CreateDeutschlandLinesByCountry changes only them.
	/// </summary>
	public class DeutschlandInfoItem
	{
		public int Deutschland_id;
		public string Deutschland_card_id;
		public DateTime Deutschland_time;
		public string Deutschland_begin_end_type;
		public string Deutschland_begin_end_pos;
		public string Deutschland_source_type;
		public string Deutschland_licenseplate;
		public int Deutschland_driving;
		public int Deutschland_work;
		public int Deutschland_longwork;
		public int Deutschland_availability;
		public int Deutschland_countdown;
		public string Deutschland_creator;
		public DateTime Deutschland_created;
		public int Deutschland_deleted;

		public DateTime Deutschland_time_overall;
		public string Deutschland_begin_end_pos_overall;
		public string Deutschland_creator_overall;

		public DeutschlandInfoItem(int id, string card_id, DateTime time, string begin_end_type, string begin_end_pos, string source_type, string licenseplate, int driving, int work, int longwork, int availability, int countdown, string creator, DateTime created, int deleted)
		{
			Deutschland_id = id;
			Deutschland_card_id = card_id;
			Deutschland_time = time;
			Deutschland_begin_end_type = begin_end_type;
			Deutschland_begin_end_pos = begin_end_pos;
			Deutschland_source_type = source_type;
			Deutschland_licenseplate = licenseplate;
			Deutschland_driving = driving;
			Deutschland_work = work;
			Deutschland_longwork = longwork;
			Deutschland_availability = availability;
			Deutschland_countdown = countdown;
			Deutschland_creator = creator;
			Deutschland_created = created;
			Deutschland_deleted = deleted;

			Deutschland_time_overall = time;
			Deutschland_begin_end_pos_overall = begin_end_pos;
			Deutschland_creator_overall = creator;
		}
	}

	/// <summary>
	/// An entry into a country and the exit that closes it. Visible_overall is true until the
	/// month clipping hides the line from the overall view.
	/// </summary>
	public class DeutschlandInfoLine
	{
		public DeutschlandInfoItem ItemBegin;
		public DeutschlandInfoItem ItemEnd;
		public bool Visible_overall = true;

		public DeutschlandInfoLine(DeutschlandInfoItem ItemBegin, DeutschlandInfoItem ItemEnd)
		{
			this.ItemBegin = ItemBegin;
			this.ItemEnd = ItemEnd;
		}
	}

	/// <summary>
	/// Orders DeutschlandInfoItem by time. At equal times an END comes before a BEGIN, so leaving
	/// one country and entering the next at the same moment keep their order; then by id.
	/// </summary>
	public class DeutschlandComparerClass : IComparer
	{
		public int Compare(object x, object y)
		{
			DeutschlandInfoItem a = (DeutschlandInfoItem)x;
			DeutschlandInfoItem b = (DeutschlandInfoItem)y;
			int result = DateTime.Compare(a.Deutschland_time, b.Deutschland_time);
			if (result != 0)
				return result;
			result = TypeRank(a.Deutschland_begin_end_type).CompareTo(TypeRank(b.Deutschland_begin_end_type));
			if (result != 0)
				return result;
			return a.Deutschland_id.CompareTo(b.Deutschland_id);
		}

		/// <summary>
		/// END 0, BEGIN 1, anything else 2.
		/// </summary>
		private static int TypeRank(string begin_end_type)
		{
			if (begin_end_type == "END") return 0;
			if (begin_end_type == "BEGIN") return 1;
			return 2;
		}
	}

	/// <summary>
	/// One loading read by LoadLoadingsFromFile: the normalised licence plate and its time.
	/// </summary>
	public class infoLoading
	{
		public string licenseplate;
		public DateTime timestamp;

		public infoLoading(string licenseplate, DateTime timestamp)
		{
			this.licenseplate = licenseplate;
			this.timestamp = timestamp;
		}
	}
}
