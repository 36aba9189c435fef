using System;
using System.Collections;
using System.Windows.Forms;

namespace Employment
{
	/// <summary>
	/// Sorts ListView items by the text of one column, compared with the current culture. A missing
	/// sub-item counts as "".
	/// </summary>
	public class ListViewItemComparer : IComparer
	{
		private int column;
		private bool ascending;

		/// <summary>
		/// Column 0, ascending.
		/// </summary>
		public ListViewItemComparer() : this(0, true)
		{
		}

		public ListViewItemComparer(int column, bool ascending)
		{
			this.column = column;
			this.ascending = ascending;
		}

		public int Compare(object x, object y)
		{
			int result = String.Compare(ColumnText((ListViewItem)x), ColumnText((ListViewItem)y), StringComparison.CurrentCulture);
			return ascending ? result : -result;
		}

		private string ColumnText(ListViewItem item)
		{
			if (column < 0 || column >= item.SubItems.Count)
				return "";
			return item.SubItems[column].Text;
		}
	}
}
