/*
 * Holds a fixed table of country id/name pairs and converts between a name picked in a combo box
 * and its numeric id. The constructor fills the list once: first an empty-named entry for
 * NOCOUNTRY, then the countries in alphabetical name order, whose ids are not in list order.
 * FillComboBox copies the names into a combo box in list order, so a combo box index matches a
 * list position. GetId and GetName scan the list linearly and return the first match.
 */
using System.Collections;
using System.Windows.Forms;

namespace DiscScanner {
	public class Country {
		/// <summary>
		/// Id meaning "no country"; the first table entry pairs it with an empty name, and GetId
		/// returns it when no name matches.
		/// </summary>
		public const int NOCOUNTRY = 255;
		public struct stCountry {
			public int id;
			public string name;

			public stCountry (int id, string name) {
				this.id = id;
				this.name = name;
			}
		}
		/// <summary>
		/// Untyped list of boxed stCountry values; each read casts back and yields a copy, so
		/// changing a read entry does not change the list.
		/// </summary>
		private ArrayList listCountry = new ArrayList ();

		public Country () {
			// Added first so it becomes item 0 in the combo box, giving a blank choice.
			listCountry.Add (new stCountry (NOCOUNTRY, ""));
			// Entries follow name order, not id order; e.g. Austria has id 1 but comes after
			// Armenia with id 4.
			listCountry.Add (new stCountry (2, "Albania"));
			listCountry.Add (new stCountry (3, "Andorra"));
			listCountry.Add (new stCountry (4, "Armenia"));
			listCountry.Add (new stCountry (1, "Austria"));
			listCountry.Add (new stCountry (5, "Azerbaijan"));
			listCountry.Add (new stCountry (9, "Belarus"));
			listCountry.Add (new stCountry (6, "Belgium"));
			listCountry.Add (new stCountry (8, "Bosnia and Herzegovina"));
			listCountry.Add (new stCountry (7, "Bulgaria"));
			listCountry.Add (new stCountry (25, "Croatia"));
			listCountry.Add (new stCountry (11, "Cyprus"));
			listCountry.Add (new stCountry (12, "Czech Republic"));
			listCountry.Add (new stCountry (14, "Denmark"));
			listCountry.Add (new stCountry (16, "Estonia"));
			listCountry.Add (new stCountry (20, "Faeroe Islands"));
			listCountry.Add (new stCountry (18, "Finland"));
			listCountry.Add (new stCountry (17, "France"));
			listCountry.Add (new stCountry (22, "Georgia"));
			listCountry.Add (new stCountry (13, "Germany"));
			listCountry.Add (new stCountry (23, "Greece"));
			listCountry.Add (new stCountry (24, "Hungary"));
			listCountry.Add (new stCountry (28, "Iceland"));
			listCountry.Add (new stCountry (27, "Ireland"));
			listCountry.Add (new stCountry (26, "Italy"));
			listCountry.Add (new stCountry (29, "Kazakhstan"));
			listCountry.Add (new stCountry (32, "Latvia"));
			listCountry.Add (new stCountry (19, "Liechtenstein"));
			listCountry.Add (new stCountry (31, "Lithuania"));
			listCountry.Add (new stCountry (30, "Luxembourg"));
			listCountry.Add (new stCountry (36, "Macedonia"));
			listCountry.Add (new stCountry (33, "Malta"));
			listCountry.Add (new stCountry (34, "Monaco"));
			listCountry.Add (new stCountry (52, "Montenegro"));
			listCountry.Add (new stCountry (38, "Netherlands"));
			listCountry.Add (new stCountry (37, "Norway"));
			listCountry.Add (new stCountry (40, "Poland"));
			listCountry.Add (new stCountry (39, "Portugal"));
			listCountry.Add (new stCountry (35, "Republic of Moldova"));
			listCountry.Add (new stCountry (41, "Romania"));
			listCountry.Add (new stCountry (43, "Russian Federation"));
			listCountry.Add (new stCountry (42, "San Marino"));
			listCountry.Add (new stCountry (53, "Serbia"));
			listCountry.Add (new stCountry (45, "Slovakia"));
			listCountry.Add (new stCountry (46, "Slovenia"));
			listCountry.Add (new stCountry (15, "Spain"));
			listCountry.Add (new stCountry (44, "Sweden"));
			listCountry.Add (new stCountry (10, "Switzerland"));
			listCountry.Add (new stCountry (55, "Tajikistan"));
			listCountry.Add (new stCountry (48, "Turkey"));
			listCountry.Add (new stCountry (47, "Turkmenistan"));
			listCountry.Add (new stCountry (49, "Ukraine"));
			listCountry.Add (new stCountry (21, "United Kingdom"));
			listCountry.Add (new stCountry (54, "Uzbekistan"));
			listCountry.Add (new stCountry (50, "Vatican City"));
		}

		/// <summary>
		/// Clears existing items first, so repeated calls do not duplicate names; the blank entry
		/// always ends up as item 0.
		/// </summary>
		public void FillComboBox (ComboBox combobox) {
			combobox.Items.Clear ();
			for (int i = 0; i < listCountry.Count; i++) {
				stCountry country = (stCountry)listCountry [i];
				combobox.Items.Add (country.name);
			}
		}

		/// <summary>
		/// Exact, case-sensitive match, e.g. "Germany" gives 13 but "germany" gives NOCOUNTRY; an
		/// empty name matches the first entry and also gives NOCOUNTRY.
		/// </summary>
		public int GetId (string name) {
			for (int i = 0; i < listCountry.Count; i++) {
				stCountry country = (stCountry)listCountry [i];
				if (country.name == name) {
					return country.id;
				}
			}
			return NOCOUNTRY;
		}
		/// <summary>
		/// An id not in the table gives "", e.g. 13 gives "Germany" and 99 gives ""; NOCOUNTRY also
		/// gives "" because its entry has an empty name.
		/// </summary>
		public string GetName (int id) {
			for (int i = 0; i < listCountry.Count; i++) {
				stCountry country = (stCountry)listCountry [i];
				if (country.id == id) {
					return country.name;
				}
			}
			return "";
		}
	}
}
