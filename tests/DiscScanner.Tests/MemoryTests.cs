/*
 * Checks DataDiscScanner's memory of drivers, vehicles, places and trailers, which a new instance
 * on the same folder reads back, and the type-ahead lists it fills for the form's text boxes. Also
 * covers Country's fixed ids and names, and ClassStringResources' lookup of resource strings with
 * its fallbacks.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace DiscScanner.Tests
{
	public class MemoryTests
	{
		/// <summary>
		/// The text box name picks the list: textBoxDriverName gives names, textBoxVehicle2 plates,
		/// textBoxFinishLocation3 places and textBoxTrailer1 trailers; items come back as their
		/// shown text.
		/// </summary>
		static string[] Offer(DataDiscScanner data, string box, string text)
		{
			using (ListBox list = new ListBox())
			{
				data.FillListBox(box, text, list);
				return list.Items.Cast<object>().Select(o => o.ToString()).ToArray();
			}
		}

		[Fact]
		public void DriversVehiclesPlacesAndTrailersAreRememberedAndOffered()
		{
			string dir = DiscDataTests.TempDir();
			DataDiscScanner data = new DataDiscScanner(dir, new Country());
			// The id is stored without the spaces and semicolon, as D1.
			data.AddDriver(" D1; ", "Janos Kovacs");
			data.AddVehicle("ABC-123");
			data.AddLocation("Wien", 1);
			data.AddTrailer("TR1");

			// A new instance on the same folder sees what the first one added.
			DataDiscScanner again = new DataDiscScanner(dir, new Country());
			Assert.Equal("D1", again.GetDriverId("Janos Kovacs"));
			Assert.True(again.IsVehicle("ABC-123"));
			Assert.Equal(1, again.GetCountryIdByLocation("Wien"));
			Assert.Equal(new[] { "Janos Kovacs" }, Offer(again, "textBoxDriverName", "kov"));
			Assert.Equal(new[] { "ABC-123" }, Offer(again, "textBoxVehicle2", "abc"));
			Assert.Equal(new[] { "Wien" }, Offer(again, "textBoxFinishLocation3", "w"));
			// Empty text still matches, offering TR1.
			Assert.Equal(new[] { "TR1" }, Offer(again, "textBoxTrailer1", ""));
			using (ListBox list = new ListBox())
			{
				// The two-argument overload lists places with their country name, Austria being id
				// 1.
				again.FillListBox("location", list);
				Assert.Equal("Wien (Austria)", list.Items[0].ToString());
				again.DeleteLocation(list.Items[0]);
			}
			// Both deletions are written through, as a third instance finds no places or trailers.
			again.DeleteTrailer("TR1");
			DataDiscScanner third = new DataDiscScanner(dir, new Country());
			Assert.Empty(third.listLocation);
			Assert.Empty(third.listTrailer);
		}

		[Fact]
		public void TypeAheadMatchesAnyWordUntilTheTextHasASpace()
		{
			DataDiscScanner data = new DataDiscScanner(DiscDataTests.TempDir(), new Country());
			data.AddDriver("D1", "Janos Kovacs");
			data.AddDriver("D2", "Kovacs Bela");
			data.AddDriver("D3", "Kovacs Bela");
			// Case is ignored and any word may match at its start; the two Kovacs Bela entries are
			// offered once.
			Assert.Equal(new[] { "Janos Kovacs", "Kovacs Bela" }, Offer(data, "textBoxDriverName", "KOV"));
			// Once the text holds a space it must match the start of the whole name.
			Assert.Equal(new[] { "Kovacs Bela" }, Offer(data, "textBoxDriverName", "kovacs b"));
			// nos sits inside Janos, not at a word start, so nothing matches.
			Assert.Empty(Offer(data, "textBoxDriverName", "nos"));
		}

		[Fact]
		public void SimilarPlatesIgnoreCaseAndSeparatorsAndPlacesAreKeptOnce()
		{
			DataDiscScanner data = new DataDiscScanner(DiscDataTests.TempDir(), new Country());
			data.AddVehicle("ab-12/3");
			// Similarity ignores case and the separators -, /, space and _, while IsVehicle wants
			// the exact plate.
			Assert.True(data.IsSimilarVehicle("AB 12_3"));
			Assert.False(data.IsVehicle("AB 12_3"));
			data.AddLocation("Wien", 1);
			data.AddLocation(" Wien ", 1);
			data.AddLocation("Wien", 13);
			data.AddLocation(" ; ", 1);
			// Of the four adds, two remain as entries.
			Assert.Equal(2, data.listLocation.Count);
			// Graz was never added and gives 255.
			Assert.Equal(255, data.GetCountryIdByLocation("Graz"));
		}

		[Fact]
		public void CountriesHaveStoredIdsAndFillAComboBoxByName()
		{
			Country country = new Country();
			// Ids are fixed per country, not positions in the list: Austria is 1 but sits at index
			// 4.
			Assert.Equal(24, country.GetId("Hungary"));
			Assert.Equal("Germany", country.GetName(13));
			using (ComboBox box = new ComboBox())
			{
				country.FillComboBox(box);
				// The combo box starts with an empty entry, then the names in alphabetical order.
				Assert.Equal("", box.Items[0]);
				Assert.Equal("Albania", box.Items[1]);
				Assert.Equal(1, country.GetId("Austria"));
				Assert.Equal("Austria", box.Items[4]);
			}
		}

		[Fact]
		public void UnknownCountriesGiveNoCountry()
		{
			Country country = new Country();
			// Name lookup is case-sensitive; an unknown name gives NOCOUNTRY and an unknown id an
			// empty name.
			Assert.Equal(Country.NOCOUNTRY, country.GetId("hungary"));
			Assert.Equal(Country.NOCOUNTRY, country.GetId(""));
			Assert.Equal("", country.GetName(999));
			Assert.Equal("", country.GetName(Country.NOCOUNTRY));
		}

		[Fact]
		public void StringsComeFromTheResources()
		{
			ClassStringResources res = new ClassStringResources("DiscScanner");
			Assert.Equal("Everybody", res.GetString(res.EVERYBODY));
			Assert.Equal("Sick leave", res.GetString(res.HOLIDAYTYPE_BETEG));
			// A missing key comes back wrapped in asterisks.
			Assert.Equal("*NO_SUCH_KEY*", res.GetString("NO_SUCH_KEY"));
			// Every public string field of ClassStringResources must resolve to non-empty text;
			// the field name labels a failure.
			foreach (var field in typeof(ClassStringResources).GetFields().Where(f => f.FieldType == typeof(string)))
				Assert.False(string.IsNullOrEmpty(res.GetString((string)field.GetValue(res))), field.Name);
		}

		[Fact]
		public void WithoutTheResourceAStringIsItsKey()
		{
			ClassStringResources res = new ClassStringResources("Nowhere");
			// With no resource found, GetString returns the key itself.
			Assert.Equal("GROUPS", res.GetString(res.GROUPS));
		}
	}
}
