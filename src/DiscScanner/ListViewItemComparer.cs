/*
 * Sorts the terminal list view by the text of one column. The column and direction are static and
 * shared by every comparer instance, so a new comparer for the same column reverses the order,
 * while a new column starts ascending.
 */
using System.Collections;
using System.Windows.Forms;

namespace DiscScanner {
	public partial class FormTerminalIDs : Form {
		private static int col = -1;
		private static int direction = 1;
		private class ListViewItemComparer : IComparer {
			public ListViewItemComparer (int column) {
				if (FormTerminalIDs.col != column) {
					FormTerminalIDs.col = column;
					FormTerminalIDs.direction = 1;
				}
				else {
					FormTerminalIDs.direction *= -1;
				}
			}
			public int Compare (object x, object y) {
				// Direction 1 keeps string.Compare's order; -1 flips its sign.
				return string.Compare (((ListViewItem)x).SubItems [FormTerminalIDs.col].Text, ((ListViewItem)y).SubItems [FormTerminalIDs.col].Text) * FormTerminalIDs.direction;
			}
		}
	}
}
