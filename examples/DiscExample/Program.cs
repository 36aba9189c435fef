/*
 * Runs the DiscScanner pipeline end to end on a page it draws itself. The page becomes a pixel
 * array with a derived brightness threshold, and the first disc found is cut out. Its rotation is
 * found from the compass ring and the centre-hole ring, and must be known before the disc is
 * turned. The event and kilometre rings are cut from the turned copy. A DiscDATA record built from
 * these is saved, read back from the folder and printed as XML.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using DiscScanner;

namespace DiscExample
{
	/// <summary>
	/// Draws a scanned page with one disc on it, finds the disc, its rotation, its activity events
	/// and kilometres, stores the record in a folder, reads it back and prints its XML export.
	/// </summary>
	static class Program
	{
		/// <summary>
		/// Half the page side in pixels, so (C, C) is the page centre, where the disc and every
		/// mark are drawn.
		/// </summary>
		const int C = 850;

		static void Main()
		{
			string folder = Path.Combine(Path.GetTempPath(), "DiscExample") + Path.DirectorySeparatorChar;
			if (Directory.Exists(folder))
				Directory.Delete(folder, true);
			ArrayList events;
			int km;
			double angle;
			using (Bitmap page = DrawPage())
			{
				int[][] data = PicTools2.BitmapToArray(page);
				int brightness = PicTools2.AutoBrightness(data);
				byte[][] marked;
				ArrayList discs;
				Shaping2.SearchDiskOnBlackPicture(PicTools2.ToWorkPlace(data, brightness), out marked, out discs);
				Console.WriteLine("Discs found: " + discs.Count);
				// discs[0] needs at least one disc found; an empty list throws here.
				int[][] disc = PicTools2.CorrectedCut(data, (Shaping2.DiscPosition)discs[0], 1, 1, Shaping2.SizeDisk);
				byte[][] compass = PicTools2.ArcCut(disc, Shaping2.R1_COMPASS, Shaping2.R2_COMPASS, 0, brightness);
				byte[][] hole = PicTools2.ArcCut(disc, 10, Shaping2.RadiusCenter, 0, brightness);
				Shaping2.SearchAngle(ref compass, ref hole, out angle);
				Console.WriteLine("00:00 lies at " + Math.Round(angle * 180 / Math.PI) + " degrees");
				// Turned so that 00:00 comes to the start of every unrolled ring.
				int[][] turned = PicTools2.Rotate(disc, -Math.PI - angle);
				Shaping2.SearchWorkPlaceZoneOnDisk(PicTools2.ArcCut(turned, Shaping2.R1_EVENT, Shaping2.R2_EVENT, 0, brightness), out events);
				Shaping2.SearchKilometerZoneOnDisk(PicTools2.ArcCut(turned, Shaping2.R1_KM, Shaping2.R2_KM, 0, brightness), out km);
				// Multiplying before dividing keeps integer precision; e.g. SizeDisk 600 and
				// PercentCenter 20 give side 120 and offset (600 - 120) / 2 = 240, which centres
				// the square.
				int side = Shaping2.SizeDisk * Shaping2.PercentCenter / 100;
				using (Bitmap front = PicTools2.ArrayToBitmap(turned))
				using (Bitmap center = PicTools2.ArrayToBitmap(PicTools2.Cut(turned, (Shaping2.SizeDisk - side) / 2, (Shaping2.SizeDisk - side) / 2, side, side)))
				using (Bitmap speed = PicTools2.ArrayToBitmap(PicTools2.ArcCut(turned, Shaping2.R1_SPEED, Shaping2.R2_SPEED, 0)))
				{
					DiscDATA record = new DiscDATA("EXAMPLE", folder, "example", DateTime.Now.ToString("yyyy-MM-dd HH:mm"),
						front, null, center, speed, events, false, km, new ArrayList(), angle);
					record.driver_name = "Anna Kovacs";
					record.start_date = DateTime.Today.AddDays(-1);
					record.start_time = record.start_date.AddHours(5);
					record.finish_date = record.start_date;
					// Saved inside the using block, because the three bitmaps are disposed when it
					// ends.
					record.SaveToFile(false);
				}
			}
			DiscDATA read = new DiscDATA(folder, true, new DataDiscScanner(folder, new Country()));
			Console.WriteLine("Record in " + folder + ": " + read.events1.Count + " events, " + read.Kilometer + " km");
			Console.Write(read.ToXML("T1", "example", false));
		}

		/// <summary>
		/// A white disc on a black page: a compass mark over the half turn from 00:00 (drawn at 40
		/// degrees), driving 06:00-10:00 and 13:00-16:00, work 10:00-11:00, six 5 km odometer ticks.
		/// </summary>
		static Bitmap DrawPage()
		{
			Bitmap page = new Bitmap(2 * C, 2 * C, PixelFormat.Format32bppRgb);
			using (Graphics g = Graphics.FromImage(page))
			{
				g.Clear(Color.Black);
				g.FillEllipse(Brushes.White, C - Shaping2.SizeDisk / 2, C - Shaping2.SizeDisk / 2, Shaping2.SizeDisk, Shaping2.SizeDisk);
				// Angles are degrees clockwise from the x axis, 15 per hour from 00:00 at 40, so
				// 06:00 is 40 + 90 = 130.
				Arc(g, 8, 703, 40, 180);
				Arc(g, 31, 359.5f, 40 + 6 * 15, 4 * 15);
				Arc(g, 20, 354, 40 + 10 * 15, 15);
				Arc(g, 31, 359.5f, 40 + 13 * 15, 3 * 15);
				using (Pen pen = new Pen(Color.Black, 3))
					for (int k = 0; k < 6; k++)
					{
						// Six ticks at 50, 62, ..., 110 degrees, each running radially from 272 to
						// 311 pixels.
						double a = (50 + k * 12) * Math.PI / 180;
						g.DrawLine(pen, (float)(C + 272 * Math.Cos(a)), (float)(C + 272 * Math.Sin(a)), (float)(C + 311 * Math.Cos(a)), (float)(C + 311 * Math.Sin(a)));
					}
			}
			return page;
		}

		/// <summary>
		/// The pen is centred on the radius, so a width of 31 at radius 359.5 covers about 344 to
		/// 375.
		/// </summary>
		static void Arc(Graphics g, float width, float radius, float start, float sweep)
		{
			using (Pen pen = new Pen(Color.Black, width))
				g.DrawArc(pen, C - radius, C - radius, 2 * radius, 2 * radius, start, sweep);
		}
	}
}
