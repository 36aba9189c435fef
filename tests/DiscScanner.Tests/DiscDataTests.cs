/*
 * Checks DiscDATA, the record of one scanned disc, against the files and XML it writes and reads.
 * Scanned builds a record the way a scan does, in a fresh temp folder, and Memory supplies the
 * driver list that turns names into ids on reading. The tests cover the current and an older
 * binary layout, angle matching of marks across the 0/2π wrap, the undo stack of edited events,
 * and the XML export and import with its date limits. Times are compared as UTC strings built with
 * the machine's own zone, so the tests hold in any zone.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using Xunit;

namespace DiscScanner.Tests
{
	public class DiscDataTests
	{
		/// <summary>
		/// A past day, so dates built from it stay under the today-plus-three ceiling that SetByXML
		/// puts on finish_date.
		/// </summary>
		static readonly DateTime Day = DateTime.Today.AddDays(-10);

		/// <summary>A new empty folder, its path ending in the separator.</summary>
		internal static string TempDir()
		{
			// The N format gives 32 hex digits without hyphens, so each call makes a new folder;
			// the trailing separator lets callers append file names directly, as with dir +
			// "data.bin".
			string dir = Path.Combine(Path.GetTempPath(), "discscanner-" + Guid.NewGuid().ToString("N")) + Path.DirectorySeparatorChar;
			Directory.CreateDirectory(dir);
			return dir;
		}

		static Shaping2.DiskEvent Event(Shaping2.EventTypes type, int minute)
		{
			// Lets tests speak in minutes of the day: 360 is 06:00 and 600 is 10:00.
			return new Shaping2.DiskEvent(type, DateTools.MyMinuteToAngle(minute));
		}

		static Bitmap Picture(int width, int height)
		{
			Bitmap bitmap = new Bitmap(width, height, PixelFormat.Format32bppRgb);
			using (Graphics g = Graphics.FromImage(bitmap))
				g.Clear(Color.White);
			return bitmap;
		}

		/// <summary>A record as a scan makes it, from a drive 06:00 to 10:00.</summary>
		static DiscDATA Scanned(string path)
		{
			// Built with a detected Drive at 06:00 and Rest at 10:00 and Kilometer 35, which the
			// first test reads back; the bitmaps are disposed once the constructor returns.
			using (Bitmap front = Picture(30, 40))
			using (Bitmap center = Picture(20, 20))
			using (Bitmap speed = Picture(50, 10))
				return new DiscDATA("SCAN", path, "IMG1", "scanned", front, null, center, speed,
					new ArrayList { Event(Shaping2.EventTypes.Drive, 360), Event(Shaping2.EventTypes.Rest, 600) },
					false, 35, new ArrayList(), 0.7);
		}

		static DataDiscScanner Memory(string dir)
		{
			// D1 and D10 are the ids the reads in these tests resolve the names Anna Kovacs and
			// Bela Nagy to.
			DataDiscScanner data = new DataDiscScanner(dir, new Country());
			data.AddDriver("D1", "Anna Kovacs");
			data.AddDriver("D10", "Bela Nagy");
			return data;
		}

		[Fact]
		public void ARecordFromAScanIsSavedAndReadBack()
		{
			string dir = TempDir();
			DataDiscScanner data = Memory(dir);
			DiscDATA record = Scanned(dir + "disc" + Path.DirectorySeparatorChar);
			// Construction alone already writes data_v11.bin and four PNGs into the record's
			// folder; the names are sorted before comparing.
			Assert.Equal(new[] { "data_v11.bin", "image_center.png", "image_icon.png", "image_rotate.png", "image_speed.png" },
				Directory.GetFiles(record.SavingPath).Select(Path.GetFileName).OrderBy(n => n));
			record.driver_name = "Anna Kovacs";
			record.ZOOMIMG = 3;
			record.ZOOMSPEED = 0;
			record.overspeeds.Add(new Shaping2.Overspeed(0.1, 0.2, 90, 101, 95));
			record.SaveToFile(false);
			// The read below finds duplex true, so adding the back side is itself written to disk.
			using (Bitmap back = Picture(30, 40))
				record.AddBackSide(back);

			DiscDATA read = new DiscDATA(record.SavingPath, true, data);
			// driver_id D1 is looked up from the name rather than set, and a ZOOMSPEED saved as 0
			// reads back as 1.
			Assert.Equal(new object[] { "D1", "IMG1", "SCAN", 35, true, 3, 1 },
				new object[] { read.driver_id, read.image_id, read.Source, read.Kilometer, read.duplex, read.ZOOMIMG, read.ZOOMSPEED });
			Assert.Equal(record.events2, read.events2);
			Assert.Equal(record.overspeeds, read.overspeeds);
			// The two sides were stored side by side and come back apart.
			Assert.Equal(new Size(60, 40), read.bitmaprotate_original.Size);
			// 60×40 is the joined picture kept as original, the 30×40 back side is split from it,
			// and the icon comes out 104×104 from a 30×40 side.
			Assert.Equal(new Size(30, 40), read.bitmaprotate_backside.Size);
			Assert.Equal(new Size(104, 104), read.bitmapicon_frontside.Size);
		}

		[Fact]
		public void AnOlderDataFileIsReadWithTheFieldsOfItsVersionAndTheNewestFileWins()
		{
			string dir = TempDir();
			DataDiscScanner data = Memory(dir);
			// Writes data.bin by hand in an older layout: BinaryWriter strings are
			// length-prefixed, the three dates are ticks, then six locations, six country ids,
			// thirteen more strings and the lists.
			using (BinaryWriter w = new BinaryWriter(File.Create(dir + "data.bin")))
			{
				w.Write("D9");
				w.Write("Bela Nagy");
				w.Write(true);
				w.Write(Day.Ticks);
				w.Write(Day.AddHours(7.5).Ticks);
				w.Write(Day.AddDays(1).Ticks);
				foreach (string s in new[] { "Wien", "", "", "Graz", "", "" })
					w.Write(s);
				foreach (int country in new[] { 1, 255, 255, 1, 255, 255 })
					w.Write(country);
				foreach (string s in new[] { "ABC123", "", "", "TR1", "", "", "1000", "", "", "1350", "", "", "old" })
					w.Write(s);
				// An event list of one: the count, then a Drive type and its angle.
				w.Write(1);
				w.Write((int)Shaping2.EventTypes.Drive);
				w.Write(0.5);
				w.Write(0);
				w.Write(0);
				w.Write(0);
				w.Write(10);
				w.Write(20);
				w.Write(true);
				// A list of one border mark whose country, 13, the assert reads back.
				w.Write(1);
				w.Write(0.25);
				w.Write(13);
				w.Write(0);
			}
			// Only data.bin exists here, so the record is read from it.
			DiscDATA old = new DiscDATA(dir, false, data);
			// The driver id comes from the driver memory, not from the file.
			Assert.Equal(new object[] { "D10", true, Day.AddHours(7.5), "Graz", "TR1", "1350", "old", 0, "", 1, 1, 13 },
				new object[] { old.driver_id, old.crew, old.start_time, old.finish_location1, old.trailer1, old.finish_odometer1,
					old.remarks, old.Kilometer, old.Source, old.ZOOMIMG, old.events1.Count, ((DiscDATA.stBorder)old.listBorder[0]).country });
			Assert.Empty(old.listFine);
			Assert.Empty(old.listShift);

			// With data_v11.bin copied beside data.bin the read takes the newer file, as Source
			// SCAN shows.
			File.Copy(Scanned(TempDir()).SavingPath + "data_v11.bin", dir + "data_v11.bin");
			Assert.Equal("SCAN", new DiscDATA(dir, false, data).Source);
		}

		[Fact]
		public void MarksAreFoundAndDeletedWithinOneDegreeAlsoAcrossTheWrap()
		{
			DiscDATA record = Scanned(TempDir());
			record.AddBorder(0.5, 13);
			record.AddBorder(2 * Math.PI - 0.001, 24);
			// One degree is about 0.0175 rad: 0.51 lies 0.01 from the mark at 0.5 and is found,
			// 0.52 lies 0.02 away and gives 0.
			Assert.Equal(13, record.FindBorder(0.51));
			Assert.Equal(0, record.FindBorder(0.52));
			// 0.005 and 2π − 0.001 are 0.006 apart across the wrap, so the second mark is found.
			Assert.Equal(24, record.FindBorder(0.005));
			record.DelBorder(0.005);
			// DelBorder used the same wrapped match, leaving only the mark at 0.5.
			Assert.Single(record.listBorder);
			record.AddFerry(-3.14);
			// -3.14 and 3.14 differ by 6.28, about 0.003 short of a full turn, so they count as
			// the same angle.
			record.DelFerry(3.14);
			Assert.Empty(record.listFerry);
			record.AddSpecificCondition(1.0, "FERRY_BEGIN");
			// A different condition name at the same angle deletes nothing; 1.01 with the matching
			// name does.
			record.DelSpecificCondition(1.0, "OUT_OF_SCOPE_BEGIN");
			Assert.Single(record.listSpecificCondition);
			record.DelSpecificCondition(1.01, "FERRY_BEGIN");
			Assert.Empty(record.listSpecificCondition);
			// One shift per condition; deleting ignores the angle and hands the shift back.
			Assert.True(record.AddShift(1.0, "START"));
			Assert.False(record.AddShift(2.0, "START"));
			DiscDATA.stShift shift;
			Assert.True(record.DelShift(3.0, "START", out shift));
			Assert.Equal(1.0, shift.angle);
			// The only START shift is gone, so a second delete finds none.
			Assert.False(record.DelShift(1.0, "START", out shift));
		}

		[Fact]
		public void UndoRestoresTheLastSnapshotAndReloadGoesBackToTheDetectedEvents()
		{
			DiscDATA record = Scanned(TempDir());
			// A snapshot of the two detected events, then one of three after adding a Work event.
			record.SaveEvents();
			record.events2.Add(Event(Shaping2.EventTypes.Work, 700));
			record.SaveEvents();
			record.events2.Clear();
			// Undo restores the newest snapshot, three events; the next undo restores the first,
			// which equals events1.
			record.UndoEvents();
			Assert.Equal(3, record.events2.Count);
			record.UndoEvents();
			Assert.Equal(record.events1, record.events2);
			record.events2.Clear();
			// With no snapshot left, undo leaves events2 as it is, here empty.
			record.UndoEvents();
			Assert.Empty(record.events2);
			record.SaveEvents();
			// ReloadEvents copies events1 back and drops the snapshot just saved.
			record.ReloadEvents();
			Assert.Equal(record.events1, record.events2);
			Assert.Empty(record.undo);
		}

		static string Utc(DateTime local)
		{
			// Expected export times are built from local times with the machine's own zone, so the
			// asserts hold in any zone.
			return TimeZoneInfo.ConvertTimeToUtc(local).ToString("yyyy-MM-dd HH:mm:ss");
		}

		[Fact]
		public void TheXmlExportCarriesTheRecordAndSetByXmlReadsItBack()
		{
			DiscDATA record = Scanned(TempDir());
			// The ampersand must come out as &amp; in the XML.
			record.driver_name = "Kovacs & Co";
			record.start_date = Day;
			record.start_time = Day.AddHours(8);
			record.finish_date = Day.AddDays(1);
			record.start_country1 = 24;
			record.finish_country1 = 24;
			record.finish_country2 = 13;
			// A newline and the CDATA end marker ]]> in remarks must survive the round trip
			// intact.
			record.remarks = "late" + Environment.NewLine + "x]]>y";
			// A border at 08:00 in country 13, matched below at 08:00 on the start day.
			record.AddBorder(DateTools.MyMinuteToAngle(480), 13);
			record.listFine.Add(new DiscDATA.stFine(7));
			string xml = record.ToXML("T1", "user", false);
			// Events before the start time fall on the finish day.
			Assert.Contains("<driver_name>Kovacs &amp; Co</driver_name>", xml);
			Assert.Contains("<time>06:00</time>", xml);
			// 06:00 is before the 08:00 start, so it is dated on the finish day; 10:00 keeps the
			// start day.
			Assert.Contains("<time>" + Utc(Day.AddDays(1).AddHours(6)) + "</time>", xml);
			Assert.Contains("<time>" + Utc(Day.AddHours(10)) + "</time>", xml);
			// Carriage returns are dropped so the multi-line match holds whichever newline the
			// writer uses; the indentation is part of the expected text.
			Assert.Contains("<time>" + Utc(Day.AddHours(8)) + "</time>\n            <country>13</country>", xml.Replace("\r", ""));
			Assert.Contains("<type>finish</type>\n            <time>" + Utc(Day.AddHours(10)) + "</time>\n            <country>13</country>", xml.Replace("\r", ""));

			string dir = TempDir();
			DiscDATA other = Scanned(dir);
			// SetByXML writes to disk: a new record read from dir carries the imported values.
			other.SetByXML(xml);
			DiscDATA read = new DiscDATA(dir, false, new DataDiscScanner(dir, new Country()));
			Assert.Equal(new object[] { "Kovacs & Co", Day, Day.AddHours(8), Day.AddDays(1), 13, record.remarks, 7 },
				new object[] { read.driver_name, read.start_date, read.start_time, read.finish_date, read.finish_country2, read.remarks, ((DiscDATA.stFine)read.listFine[0]).code });
		}

		[Fact]
		public void SetByXmlClampsDatesAndABadNumberStopsBeforeSaving()
		{
			string dir = TempDir();
			DiscDATA record = Scanned(dir);
			// 1990 lies before MyAetrDate.BaseDate, so both start fields become BaseDate; a finish
			// thirty days ahead becomes three days from today.
			record.SetByXML("<disk><start_date>1990-01-01</start_date><start_time>08:00:00</start_time><finish_date>"
				+ DateTime.Today.AddDays(30).ToString("yyyy-MM-dd") + "</finish_date></disk>");
			Assert.Equal(new[] { myshared.MyAetrDate.BaseDate, myshared.MyAetrDate.BaseDate, DateTime.Today.AddDays(3) },
				new[] { record.start_date, record.start_time, record.finish_date });
			// crew x is not a boolean; the throw comes before saving, so the driver name on disk
			// stays empty.
			Assert.Throws<FormatException>(() => record.SetByXML("<disk><driver_name>Changed</driver_name><crew>x</crew></disk>"));
			Assert.Equal("", new DiscDATA(dir, false, new DataDiscScanner(dir, new Country())).driver_name);
		}

		[Fact]
		public void RawExportsOnlyTheHeaderAndAnEmptyChartIsAWholeDayOfRest()
		{
			DiscDATA record = Scanned(TempDir());
			// Raw export writes only the header, without the automatic events.
			Assert.DoesNotContain("<events_automatic>", record.ToXML("T1", "user", true));
			record.empty = true;
			record.start_date = Day;
			// An empty chart exports as rest from 00:00 to 23:59 on the start day, the end being
			// one minute before the next midnight.
			string xml = record.ToXML("T1", "user", false);
			Assert.Contains("<empty>1</empty>", xml);
			Assert.Contains("<time>00:00</time>", xml);
			Assert.Contains("<time>23:59</time>", xml);
			Assert.Contains("<time>" + Utc(Day.AddDays(1).AddMinutes(-1)) + "</time>", xml);
		}
	}
}
