using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Linq;
using Xunit;

namespace DiscScanner.Tests
{
	public class ImageToolsTests
	{
		static Bitmap Filled(int width, int height, Color color)
		{
			Bitmap bitmap = new Bitmap(width, height, PixelFormat.Format32bppRgb);
			using (Graphics g = Graphics.FromImage(bitmap))
				g.Clear(color);
			return bitmap;
		}

		static int Rgb(Bitmap bitmap, int x, int y)
		{
			return bitmap.GetPixel(x, y).ToArgb() & 0xFFFFFF;
		}

		[Fact]
		public void ImageToolsTurnMoveCutAndJoinPictures()
		{
			// White, with a dark mark right of the centre.
			int[][] a = PicTools2.JaggedArrayOfInt32(41, 41);
			for (int x = 0; x < 41; x++)
				for (int y = 0; y < 41; y++)
					a[x][y] = x >= 30 && x < 34 && y >= 19 && y < 23 ? 7 : 0xFFFFFF;
			// A quarter turn brings the mark right of the centre below it.
			int[][] turned = PicTools2.Rotate(a, Math.PI / 2);
			Assert.Equal(7, turned[20][31]);
			Assert.Equal(0xFFFFFF, turned[31][20]);
			// Move shifts the content, Cut takes a window; what comes from outside is 0.
			Assert.Equal(7, PicTools2.Move(a, -10, 5)[21][25]);
			Assert.Equal(0, PicTools2.Move(a, -10, 5)[40][0]);
			int[][] window = PicTools2.Cut(a, 28, -2, 4, 25);
			Assert.Equal(7, window[3][22]);
			Assert.Equal(0, window[3][0]);
			// The ring of radii 10..20 unrolls to round(2 * 15 * PI) = 94 columns and 10 rows; the
			// mark lies at angle 0, in the middle column, on rows 7 to 9 (radius 13 to 11).
			byte[][] ring = PicTools2.ArcCut(a, 10, 20, 0, 60);
			Assert.Equal(94, ring.Length);
			Assert.Equal(0, ring[47][8]);
			Assert.Equal(1, ring[47][5]);
			Assert.Equal(ring.Select(c => c[8]), PicTools2.ArcCutAuto(a, 10, 20, 0, 60).Select(c => c[8]));
			// Two sides are joined side by side and split again in the middle.
			using (Bitmap front = Filled(30, 40, Color.Red))
			using (Bitmap back = Filled(30, 20, Color.Blue))
			{
				Bitmap both, left, right;
				PicTools2.CombineBitmap(front, back, out both);
				Assert.Equal(new Size(60, 40), both.Size);
				Assert.Equal(0x0000FF, Rgb(both, 45, 10));
				Assert.Equal(0, Rgb(both, 45, 30));
				PicTools2.SeverBitmap(both, out left, out right);
				Assert.Equal(0xFF0000, Rgb(left, 29, 39));
				Assert.Equal(0x0000FF, Rgb(right, 0, 0));
				// 600 dpi (23622 dots a metre) comes down to 300 dpi at half the size.
				Assert.Equal(new Size(30, 20), PicTools2.ResizeToDpi300Rgb32(both, 23622, 23622).Size);
			}
			// Work place codes draw in their colours, unknown codes black.
			byte[][] codes = PicTools2.JaggedArrayOfByte(3, 1);
			codes[0][0] = Shaping2.WHITE;
			codes[1][0] = Shaping2.COLOR_DRIVE;
			codes[2][0] = 99;
			using (Bitmap shown = PicTools2.ToBitmap(codes))
				Assert.Equal(new[] { 0xFFFFFF, Color.Tomato.ToArgb() & 0xFFFFFF, 0 }, new[] { Rgb(shown, 0, 0), Rgb(shown, 1, 0), Rgb(shown, 2, 0) });
		}

		[Fact]
		public void BlackBkgClearsEverythingBeyond726PixelsFromTheCentre()
		{
			int[][] row = PicTools2.JaggedArrayOfInt32(1460, 1);
			foreach (int[] c in row)
				c[0] = 1;
			PicTools2.BlackBkg(row);
			// The centre is column 730: 726 away stays, 727 away goes.
			Assert.Equal(new[] { 0, 1, 1, 0 }, new[] { row[3][0], row[4][0], row[1456][0], row[1457][0] });
		}

		[Fact]
		public void ArcCutTurnsTheStripByWholeColumnsAndSeverDropsAnOddColumn()
		{
			int[][] a = PicTools2.JaggedArrayOfInt32(41, 41);
			for (int x = 0; x < 41; x++)
				for (int y = 0; y < 41; y++)
					a[x][y] = x * 41 + y;
			int[][] plain = PicTools2.ArcCut(a, 10, 20, 0);
			// A quarter turn is round(94 / 4) = 24 columns; a turn past PI wraps first.
			int[][] turned = PicTools2.ArcCut(a, 10, 20, Math.PI / 2);
			int[][] wrapped = PicTools2.ArcCut(a, 10, 20, Math.PI / 2 + 4 * Math.PI);
			for (int x = 0; x < 94; x++)
			{
				Assert.Equal(plain[x], turned[(x + 24) % 94]);
				Assert.Equal(turned[x], wrapped[x]);
			}
			using (Bitmap odd = Filled(7, 2, Color.White))
			{
				Bitmap left, right;
				PicTools2.SeverBitmap(odd, out left, out right);
				Assert.Equal(new[] { 3, 3 }, new[] { left.Width, right.Width });
			}
		}
	}
}
