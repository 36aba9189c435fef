using System;
using System.Collections;
using System.Drawing;
using System.Linq;
using Xunit;

namespace DiscScanner.Tests
{
	public class ScanTests
	{
		static readonly Shaping2.DiscPosition Drawn = new Shaping2.DiscPosition(124, 124, 1575, 1575);

		static int[][] Scan(bool blackPage, out int brightness)
		{
			using (Bitmap page = DiscPicture.Draw(blackPage))
			{
				int[][] data = PicTools2.BitmapToArray(page);
				brightness = PicTools2.AutoBrightness(data);
				return data;
			}
		}

		/// <summary>The cut disc turned so that 00:00 lies at the start of every strip.</summary>
		static int[][] TurnedDisc(out int brightness)
		{
			int[][] disc = PicTools2.CorrectedCut(Scan(true, out brightness), Drawn, 1, 1, Shaping2.SizeDisk);
			return PicTools2.Rotate(disc, -Math.PI - DiscPicture.Midnight * Math.PI / 180);
		}

		static string Events(byte[][] strip)
		{
			ArrayList events;
			Shaping2.SearchWorkPlaceZoneOnDisk(strip, out events);
			return string.Join(" ", events.Cast<Shaping2.DiskEvent>().Select(e => e.Type + "@" + DateTools.MyAngleToMinute(e.Angle)));
		}

		[Fact]
		public void FindsTheDiscOnABlackAndOnAWhitePage()
		{
			int brightness, avg;
			byte[][] marked;
			ArrayList discs;
			foreach (bool black in new[] { true, false })
			{
				int[][] data = Scan(black, out brightness);
				byte[][] work = PicTools2.ToWorkPlace(data, brightness);
				Assert.Equal(black, Shaping2.CheckBlackBackgroung(work));
				Assert.Equal(black, Shaping2.CheckBlackBackgroungByCorner(data, brightness, out avg));
				if (black)
					Shaping2.SearchDiskOnBlackPicture(work, out marked, out discs);
				else
					Shaping2.SearchDiskOnWhitePicture(work, out marked, out discs);
				Shaping2.DiscPosition d = (Shaping2.DiscPosition)Assert.Single(discs);
				Assert.InRange(d.left, 122, 126);
				Assert.InRange(d.bottom, 1573, 1577);
				// The disc cut out of the page has the page in its corners and the disc inside.
				int[][] disc = PicTools2.CorrectedCut(data, d, 1, 1, Shaping2.SizeDisk);
				Assert.Equal(Shaping2.SizeDisk, disc.Length);
				Assert.Equal(black ? 0 : 1, PicTools2.ToWorkPlace(disc, brightness)[2][2]);
				Assert.Equal(1, PicTools2.ToWorkPlace(disc, brightness)[726][726]);
			}
		}

		[Fact]
		public void FindsTheRotationFromTheCompassMark()
		{
			int brightness;
			int[][] disc = PicTools2.CorrectedCut(Scan(true, out brightness), Drawn, 1, 1, Shaping2.SizeDisk);
			byte[][] compass = PicTools2.ArcCut(disc, Shaping2.R1_COMPASS, Shaping2.R2_COMPASS, 0, brightness);
			byte[][] hole = PicTools2.ArcCut(disc, 10, Shaping2.RadiusCenter, 0, brightness);
			double angle;
			Assert.True(Shaping2.SearchAngle(ref compass, ref hole, out angle));
			Assert.InRange(angle * 180 / Math.PI, DiscPicture.Midnight - 1, DiscPicture.Midnight + 1);
		}

		[Fact]
		public void ReadsTheActivityEvents()
		{
			int brightness;
			byte[][] ring = PicTools2.ArcCut(TurnedDisc(out brightness), Shaping2.R1_EVENT, Shaping2.R2_EVENT, 0, brightness);
			Assert.Equal("Drive@360 Work@600 Aviability@660 Rest@720 Drive@780 Rest@960", Events(ring));
		}

		[Fact]
		public void CountsTheKilometres()
		{
			int brightness, km;
			byte[][] ring = PicTools2.ArcCut(TurnedDisc(out brightness), Shaping2.R1_KM, Shaping2.R2_KM, 0, brightness);
			Shaping2.SearchKilometerZoneOnDisk(ring, out km);
			Assert.Equal(5 * DiscPicture.Ticks, km);
		}

		[Fact]
		public void OnlyWhiteRegionsOfDiscSizeAreDiscs()
		{
			// A white disc of radius 600 covers about 1,131,000 pixels, under the 1,550,000 limit.
			byte[][] work = PicTools2.JaggedArrayOfByte(1700, 1700);
			for (int x = 0; x < 1700; x++)
				for (int y = 0; y < 1700; y++)
					if ((x - 850) * (x - 850) + (y - 850) * (y - 850) < 600 * 600)
						work[x][y] = Shaping2.WHITE;
			byte[][] marked;
			ArrayList discs;
			Shaping2.SearchDiskOnBlackPicture(work, out marked, out discs);
			Assert.Empty(discs);
		}

		[Fact]
		public void ConversionsThresholdAndScaleThePicture()
		{
			int[][] grey = PicTools2.JaggedArrayOfInt32(4, 1);
			int[] levels = { 150, 200, 230, 240 };
			for (int i = 0; i < 4; i++)
				grey[i][0] = levels[i] * 0x010101;
			Assert.Equal(new byte[] { 0, 1, 1, 1 }, PicTools2.ToWorkPlace(grey, 60).Select(c => c[0]));
			Assert.Equal(new byte[] { 0, 1, 1, 0 }, PicTools2.ToWorkPlace(grey, 60, true, 235).Select(c => c[0]));
			// Calibrate scales to another resolution; CorrectedCut takes the window back from the
			// unscaled picture, one source pixel per 1/Q.
			byte[][] half = PicTools2.Calibrate(PicTools2.ToWorkPlace(grey, 60), 0.5, 1);
			Assert.Equal(new byte[] { 0, 1 }, half.Select(c => c[0]));
			// Over twice the size the last column still takes the last source column.
			Assert.Equal(1, PicTools2.Calibrate(PicTools2.ToWorkPlace(grey, 60), 3, 1)[11][0]);
			// The low byte is blue: red (brightness 125) passes a threshold that blue (66) does not.
			int[][] colours = { new[] { 0xFF0000 }, new[] { 0x0000FF } };
			Assert.Equal(new byte[] { 1, 0 }, PicTools2.ToWorkPlace(colours, 140).Select(c => c[0]));
			int[][] plane = PicTools2.JaggedArrayOfInt32(8, 8);
			for (int x = 0; x < 8; x++)
				for (int y = 0; y < 8; y++)
					plane[x][y] = x * 10 + y;
			int[][] cut = PicTools2.CorrectedCut(plane, new Shaping2.DiscPosition(2, 2, 5, 5), 0.5, 0.5, 2);
			Assert.Equal(new[] { 22, 24, 42, 44 }, cut.SelectMany(c => c));
		}

		[Fact]
		public void SineAndCosineTakeWholeTurnsOff()
		{
			foreach (double x in new[] { 4 * Math.PI, -4 * Math.PI, 3.5 * Math.PI, -3.5 * Math.PI })
			{
				Assert.Equal(Math.Sin(x), MathLanvano.Sin(x), 2);
				Assert.Equal(Math.Cos(x), MathLanvano.Cos(x), 2);
			}
		}

		[Fact]
		public void TheRotationNeedsTwoEdgesHalfATurnApart()
		{
			byte[][] hole = PicTools2.JaggedArrayOfByte(1000, 24);
			foreach (byte[] column in hole)
				for (int j = 0; j < 24; j++)
					column[j] = Shaping2.GRAY;
			double angle;
			// A mark over a quarter turn fails every try, and the strip stays as it was.
			byte[][] compass = DiscPicture.Strip(1000, 24, (100, 350, 8, 16));
			Assert.False(Shaping2.SearchAngle(ref compass, ref hole, out angle));
			Assert.Equal(DiscPicture.Strip(1000, 24, (100, 350, 8, 16)), compass);
			// Over half a turn it succeeds at the mark's start and marks the strip.
			compass = DiscPicture.Strip(1000, 24, (250, 750, 8, 16));
			Assert.True(Shaping2.SearchAngle(ref compass, ref hole, out angle));
			Assert.Equal(-Math.PI / 2, angle, 2);
			Assert.Contains(compass, c => c.Contains((byte)Shaping2.RED));
		}

		[Fact]
		public void OneColumnGlitchesAreSmoothedButNotDrivingAndRestMovesOffATakenMinute()
		{
			// Three columns a minute: a work band with a one-column gap, then a single column of
			// driving followed by rest in the same minute.
			byte[][] strip = DiscPicture.Strip(4320, 48, (1800, 1890, 30, 48), (1891, 1980, 30, 48), (2400, 2401, 18, 48));
			Assert.Equal("Work@600 Rest@660 Drive@800 Rest@801", Events(strip));
		}

		[Fact]
		public void ASmallBlobLowOnTheRingIsTheOdometerLine()
		{
			// Rows 33 to 47 are removed as the odometer line; from row 31 the blob reads as work.
			Assert.Equal("", Events(DiscPicture.Strip(1440, 48, (300, 310, 33, 48))));
			Assert.Equal("Work@300 Rest@310", Events(DiscPicture.Strip(1440, 48, (300, 310, 31, 48))));
		}

		[Fact]
		public void ShortOdometerMarksAreCountedOnlyWhenTheFirstCountLooksThin()
		{
			// Five marks over 15 counted rows and three over 13. The first pass (14 rows) counts
			// 25 km at 15 rows a mark, under 16, so the looser pass (12 rows) counts all eight.
			var marks = Enumerable.Range(0, 8).Select(k => (100 + k * 50, 103 + k * 50, 0, k < 5 ? 27 : 25)).ToArray();
			int km;
			Shaping2.SearchKilometerZoneOnDisk(DiscPicture.Strip(1000, 43, marks), out km);
			Assert.Equal(40, km);
			// Full-height marks give 19 rows a mark, so the first count stands.
			for (int k = 0; k < 5; k++)
				marks[k].Item4 = 43;
			Shaping2.SearchKilometerZoneOnDisk(DiscPicture.Strip(1000, 43, marks), out km);
			Assert.Equal(25, km);
			// A wide mark is counted once: its short rows end the wait only once each.
			Shaping2.SearchKilometerZoneOnDisk(DiscPicture.Strip(1000, 43, (100, 108, 0, 27)), out km);
			Assert.Equal(5, km);
		}
	}
}
