using System;
using System.Collections;

namespace Employment
{
	/// <summary>
	/// One posting entry (a BEGIN or an END) as the server sends it, times in local time. The
	/// _overall copies start equal to time, pos and creator; the month clipping of
	/// CreateDelegacyLines changes only them.
	/// </summary>
	public class DelegacyInfoItem
	{
		public int Delegacy_id;
		public string Delegacy_card_id;
		public DateTime Delegacy_time;
		public string Delegacy_begin_end_type;
		public string Delegacy_begin_end_pos;
		public string Delegacy_source_type;
		public string Delegacy_licenseplate;
		public string Delegacy_creator;
		public DateTime Delegacy_created;
		public int Delegacy_deleted;

		public DateTime Delegacy_time_overall;
		public string Delegacy_begin_end_pos_overall;
		public string Delegacy_creator_overall;

		public DelegacyInfoItem(int id, string card_id, DateTime time, string begin_end_type, string begin_end_pos, string source_type, string licenseplate, string creator, DateTime created, int deleted)
		{
			Delegacy_id = id;
			Delegacy_card_id = card_id;
			Delegacy_time = time;
			Delegacy_begin_end_type = begin_end_type;
			Delegacy_begin_end_pos = begin_end_pos;
			Delegacy_source_type = source_type;
			Delegacy_licenseplate = licenseplate;
			Delegacy_creator = creator;
			Delegacy_created = created;
			Delegacy_deleted = deleted;

			Delegacy_time_overall = time;
			Delegacy_begin_end_pos_overall = begin_end_pos;
			Delegacy_creator_overall = creator;
		}
	}

	/// <summary>
	/// A begin and the end that closes it. Visible_overall is true until the month clipping hides
	/// the line from the overall view.
	/// </summary>
	public class DelegacyInfoLine
	{
		public DelegacyInfoItem ItemBegin;
		public DelegacyInfoItem ItemEnd;
		public bool Visible_overall = true;

		public DelegacyInfoLine(DelegacyInfoItem ItemBegin, DelegacyInfoItem ItemEnd)
		{
			this.ItemBegin = ItemBegin;
			this.ItemEnd = ItemEnd;
		}
	}

	/// <summary>
	/// Orders DelegacyInfoItem by time. At equal times an END comes before a BEGIN, so a period
	/// that ends when the next begins keeps its END next to its own BEGIN; then by id.
	/// </summary>
	public class DelegacyComparerClass : IComparer
	{
		public int Compare(object x, object y)
		{
			DelegacyInfoItem a = (DelegacyInfoItem)x;
			DelegacyInfoItem b = (DelegacyInfoItem)y;
			int result = DateTime.Compare(a.Delegacy_time, b.Delegacy_time);
			if (result != 0)
				return result;
			result = TypeRank(a.Delegacy_begin_end_type).CompareTo(TypeRank(b.Delegacy_begin_end_type));
			if (result != 0)
				return result;
			return a.Delegacy_id.CompareTo(b.Delegacy_id);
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
}
