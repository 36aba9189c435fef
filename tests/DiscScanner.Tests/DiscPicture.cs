using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;

namespace DiscScanner.Tests
{
	/// <summary>
	/// Draws a scanned page with one disc on it: a compass mark over the half turn that starts at
	/// 00:00, activity bands on the activity ring (the wider the band, the busier the driver),
	/// odometer ticks of 5 km each, and spokes round the centre hole as printing.
	/// </summary>
	static class DiscPicture
	{
		public const int Page = 1700;
		public const int Centre = 850;
		/// <summary>Image angle of 00:00 in degrees, clockwise from the +x axis.</summary>
		public const float Midnight = 40f;
		public const int Ticks = 7;

		public static readonly (int from, int to, Shaping2.EventTypes type)[] Day = {
			(360, 600, Shaping2.EventTypes.Drive),
			(600, 660, Shaping2.EventTypes.Work),
			(660, 720, Shaping2.EventTypes.Aviability),
			(780, 960, Shaping2.EventTypes.Drive),
		};

		public static Bitmap Draw(bool blackPage)
		{
			Bitmap page = new Bitmap(Page, Page, PixelFormat.Format32bppRgb);
			using (Graphics g = Graphics.FromImage(page))
			{
				g.Clear(blackPage ? Color.Black : Color.White);
				g.FillEllipse(Brushes.White, Centre - 726, Centre - 726, 1452, 1452);
				for (int deg = 0; deg < 360; deg += 5)
					Line(g, 4, deg, 100, 260);
				for (int k = 0; k < Ticks; k++)
					Line(g, 3, Midnight + 10 + k * 12, 272, 311);
				Arc(g, 8, 703, Midnight, 180);
				foreach (var a in Day)
				{
					// The trace reaches from radius 344 up to 355, 364 or 375.
					int outer = a.type == Shaping2.EventTypes.Drive ? 375 : a.type == Shaping2.EventTypes.Work ? 364 : 355;
					Arc(g, outer - 344, (outer + 344) / 2f, Midnight + a.from / 4f, (a.to - a.from) / 4f);
				}
			}
			return page;
		}

		static void Arc(Graphics g, float width, float radius, float start, float sweep)
		{
			using (Pen pen = new Pen(Color.Black, width))
				g.DrawArc(pen, Centre - radius, Centre - radius, 2 * radius, 2 * radius, start, sweep);
		}

		static void Line(Graphics g, float width, float deg, float r1, float r2)
		{
			double a = deg * Math.PI / 180;
			using (Pen pen = new Pen(Color.Black, width))
				g.DrawLine(pen, (float)(Centre + r1 * Math.Cos(a)), (float)(Centre + r1 * Math.Sin(a)),
					(float)(Centre + r2 * Math.Cos(a)), (float)(Centre + r2 * Math.Sin(a)));
		}

		/// <summary>
		/// An unrolled ring, white, with black bands over columns from..to-1 and rows top..bottom-1.
		/// </summary>
		public static byte[][] Strip(int width, int height, params (int from, int to, int top, int bottom)[] bands)
		{
			byte[][] strip = PicTools2.JaggedArrayOfByte(width, height);
			for (int i = 0; i < width; i++)
				for (int j = 0; j < height; j++)
					strip[i][j] = Shaping2.WHITE;
			foreach (var b in bands)
				for (int i = b.from; i < b.to; i++)
					for (int j = b.top; j < b.bottom; j++)
						strip[i][j] = Shaping2.BLACK;
			return strip;
		}
	}
}
