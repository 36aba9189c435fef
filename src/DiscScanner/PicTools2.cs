/*
 * Converts between Bitmap objects and jagged int arrays addressed [x][y], and transforms those
 * arrays: brightness thresholding into byte masks, 4- and 8-way flood fills, rotation, shifting,
 * cutting, rescaling, unrolling a ring into a straight strip and painting masks back as colour
 * bitmaps. Bitmaps enter through BitmapToVector, which reads raw 32-bit pixel words row by row,
 * and VectorToArray, which regroups them into columns; ArrayToVector and VectorToBitmap run the
 * reverse path. Most methods take width from the outer length and height from column 0, so columns
 * must be equally long and the array non-empty. ArcCutAuto chains ArcCut, MaxBrightness and
 * ToWorkPlace, and MaxBrightness itself relies on ToWorkPlace and flood_fill8.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Runtime.InteropServices;

namespace DiscScanner
{
	/// <summary>
	/// Поможем разобрать картинку перед преобразованием
	/// </summary>
	public class PicTools2
	{
		public PicTools2()
		{
		}
		
		/// <summary> Create Jagged (Two-Dask) Array of Int32 </summary>
		public static int[][] JaggedArrayOfInt32(int width, int height)
		{
			// Each of the width inner arrays is one column of height zeroed entries, which is the
			// [x][y] layout the rest of the class uses.
			int[][] array = new int[width][];
			for (int i = 0; i < width; i++) {
				array[i] = new int[height];
			}
			return array;
		}
		
		/// <summary> Create Jagged (Two-Dask) Array of Byte </summary>
		public static byte[][] JaggedArrayOfByte(int width, int height)
		{
			// Same column-first layout as the Int32 version, with zeroed bytes.
			byte[][] array = new byte[width][];
			for (int i = 0; i < width; i++) {
				array[i] = new byte[height];
			}
			return array;
		}
		
		/// <summary> Convert Vector to Array </summary>
		public static int[][] VectorToArray(int[] vector, int width, int height)
		{
			int[][] array = JaggedArrayOfInt32(width, height);
			for (int i = 0; i < width; i++) {
				for (int j = 0; j < height; j++) {
					// The vector is row-major, so pixel (i, j) sits at j*width+i; with width 3,
					// pixel (2, 1) comes from index 5. The vector must hold at least width*height
					// entries.
					array[i][j] = vector[j * width + i];
				}
			}
			return array;
		}
		/// <summary> Convert Array to Vector </summary>
		public static int[] ArrayToVector(int[][] array)
		{
			// Width comes from the outer length and height from column 0, so an empty outer array
			// throws IndexOutOfRangeException here.
			int width = array.GetLength(0);
			int height = array[0].GetLength(0);
			int[] vector = new int[width * height];
			for (int i = 0, sz = vector.Length; i < sz; i++) {
				// Walks the vector in row-major order and reads the matching column: with width 3,
				// index 5 gives i % width = 2 and i / width = 1, the inverse of VectorToArray.
				vector[i] = array[i % width][i / width];
			}
			return vector;
		}
		
		/// <summary> Copy Byte Arrays </summary>
		public static byte[][] Copy(byte[][] array)
		{
			int width = array.GetLength(0);
			int height = array[0].GetLength(0);
			// The new array has the source's width and column-0 height and every value is copied,
			// so later edits to either array leave the other unchanged.
			byte[][] dst = JaggedArrayOfByte(width, height);
			for (int i = 0; i < width; i++) {
				for (int j = 0; j < height; j++) {
					dst[i][j] = array[i][j];
				}
			}
			return dst;
		}
		/// <summary> Copy Int32 Arrays </summary>
		public static int[][] Copy(int[][] array)
		{
			int width = array.GetLength(0);
			int height = array[0].GetLength(0);
			// Same deep copy as the byte overload, for Int32 values.
			int[][] dst = JaggedArrayOfInt32(width, height);
			for (int i = 0; i < width; i++) {
				for (int j = 0; j < height; j++) {
					dst[i][j] = array[i][j];
				}
			}
			return dst;
		}
		
		/// <summary> Copy Byte Arrays </summary>
		public static void Copy(byte[][] src, byte[][] dst)
		{
			// Only the source's extent is copied; dst must be at least that large in both
			// directions, and anything beyond it keeps its old values.
			int width = src.GetLength(0);
			int height = src[0].GetLength(0);
			for (int i = 0; i < width; i++) {
				for (int j = 0; j < height; j++) {
					dst[i][j] = src[i][j];
				}
			}
		}
		
		/// <summary> Copy Byte Arrays With Shift </summary>
		public static void Copy(byte[][] src, byte[][] dst, int left, int top)
		{
			// Places src with its corner at (left, top) in dst; dst must reach left+width columns
			// and top+height rows, or the write throws IndexOutOfRangeException, and a negative
			// shift throws the same way.
			int width = src.GetLength(0);
			int height = src[0].GetLength(0);
			for (int i = 0; i < width; i++) {
				for (int j = 0; j < height; j++) {
					dst[i+left][j+top] = src[i][j];
				}
			}
		}
		
		/// <summary> Copy Int32 Arrays </summary>
		public static void Copy(int[][] src, int[][] dst)
		{
			int width = src.GetLength(0);
			int height = src[0].GetLength(0);
			for (int i = 0; i < width; i++) {
				for (int j = 0; j < height; j++) {
					dst[i][j] = src[i][j];
				}
			}
		}
		
		/// <summary> Copy Int32 Arrays With Shift</summary>
		public static void Copy(int[][] src, int[][] dst, int left, int top)
		{
			int width = src.GetLength(0);
			int height = src[0].GetLength(0);
			for (int i = 0; i < width; i++) {
				for (int j = 0; j < height; j++) {
					dst[i+left][j+top] = src[i][j];
				}
			}
		}

		/// <summary> Convert Bitmap instance to two-dark-array </summary>
		public static int[][] BitmapToArray(Bitmap bitmap)
		{
			// Reads the raw pixel words, then regroups them from rows into [x][y] columns.
			return VectorToArray(BitmapToVector(bitmap), bitmap.Width, bitmap.Height);
		}
		/// <summary> Convert two-dark-array to Bitmap instance </summary>
		public static Bitmap ArrayToBitmap(int[][] array)
		{
			int width = array.GetLength(0);
			int height = array[0].GetLength(0);
			// Flattens the columns back to row-major order before writing them into a new 32bppRgb
			// bitmap.
			return VectorToBitmap(ArrayToVector(array), width, height);
		}
		/// <summary> Convert Bitmap instance to vector </summary>
		public static int[] BitmapToVector(Bitmap bitmap)
		{
			int width = bitmap.Width;
			int height = bitmap.Height;
			// The lock uses the bitmap's own format but Marshal.Copy takes width*height 32-bit
			// words from Scan0, so the values are pixels only for a 32-bit-per-pixel format, whose
			// rows are width*4 bytes with no padding.
			System.Drawing.Imaging.BitmapData data = bitmap.LockBits(new Rectangle(0, 0, width, height), System.Drawing.Imaging.ImageLockMode.ReadOnly, bitmap.PixelFormat);
			int[] vector = new int[width * height];
			Marshal.Copy(data.Scan0, vector, 0, vector.Length);
			// The words are already copied into the managed vector, so the bitmap can be unlocked
			// before returning; it stays owned by the caller.
			bitmap.UnlockBits(data);
			return vector;
		}
		/// <summary> Convert vector to Bitmap instance </summary>
		public static Bitmap VectorToBitmap(int[] vector, int width, int height)
		{
			// Format32bppRgb ignores the top byte of each word, so alpha bits in the vector have
			// no visible effect.
			Bitmap bitmap = new Bitmap(width, height, System.Drawing.Imaging.PixelFormat.Format32bppRgb);
			System.Drawing.Imaging.BitmapData data = bitmap.LockBits(new Rectangle(0, 0, width, height), System.Drawing.Imaging.ImageLockMode.WriteOnly, bitmap.PixelFormat);
			// The vector should hold exactly width*height words in row-major order, the same order
			// BitmapToVector reads.
			Marshal.Copy(vector, 0, data.Scan0, vector.Length);
			bitmap.UnlockBits(data);
			return bitmap;
		}

		/// <summary> Сalculate the brightness of the color </summary>
		public static int CalcBrightness(int value)
		{
			// The top byte is masked off, so the alpha or unused channel never changes the result;
			// the low byte is blue, as in a 32-bit bitmap.
			int data = value & 0x0FFFFFF;
			int r = (data >> 16) & 0xFF;
			int g = (data >> 8) & 0xFF;
			int b = (data) & 0xFF;
			// A weighted root of squared channels whose weights sum to 1, so the result runs
			// 0..255: pure white gives 255 and pure red (r 255) gives (int)(sqrt(0.241)*255) =
			// 125.
			return (int)Math.Sqrt(0.241 * r * r + 0.691 * g * g + 0.068 * b * b);
		}

		public static int AutoBrightness(int[][] array)
		{
			int width = array.GetLength(0);
			int height = array[0].GetLength(0);
			// Histogram of brightness in buckets of 5; values 0..255 only ever fill buckets 0..51.
			int[] litesdata = new int[0x100];
			for (int k = 0; k < litesdata.Length; k++) {
				litesdata[k] = 0;
			}
			
			for (int i = 0; i < width; i++) {
				for (int j = 0; j < height; j++) {
					int v = CalcBrightness(array[i][j]);
					litesdata[v / 5]++;
				}
			}
			
			int max = 0;
			int mx = 0;
			// The peak search starts at bucket 1, so the darkest bucket (brightness 0..4) is never
			// chosen; on a tie the lower bucket wins, because only a strictly larger count
			// replaces max.
			for (int i = 1; i < litesdata.Length; i++) {
				if (litesdata[i] > max) {
					max = litesdata[i];
					mx = i;
				}
			}
			// Walks from the peak toward darker buckets until one holds fewer than a tenth of the
			// peak count. Example: peak 1000 at bucket 40, buckets 39..36 above 100 and bucket 35
			// at 80 stop the walk at mx 35, so 80 is returned.
			for (; mx >= 0; mx--) {
				if (litesdata[mx] < max / 10) break;
			}
			// If the walk passes bucket 0, mx is -1 and 260 is returned; passing the result to
			// ToWorkPlace as BRIGHTNESS makes its cut-off k equal mx*5.
			return 255-mx*5;
		}

		/// <summary> Find brightness basing to the noise </summary>
		public static int MaxBrightness(int[][] ARRAY, int BRIGHTNESS)
		{
			int width = ARRAY.GetLength(0);
			int height = ARRAY[0].GetLength(0);
			int BESTBRIGHTNESS = BRIGHTNESS;
			int min = int.MaxValue;
			// Tries each level from BRIGHTNESS up to 74; a start of 75 or more skips the loop and
			// returns BRIGHTNESS unchanged. A higher level lowers ToWorkPlace's cut-off, so fewer
			// pixels become 0.
			for (int br = BRIGHTNESS; br < 75; br++) {
				byte[][] workplace = ToWorkPlace(ARRAY, br);
				int pixelnum = 0;
				for (int x = 0; x < width; x++) {
					for (int y = 0; y < height; y++) {
						// Each zero pixel not yet reached by an earlier fill seeds an 8-way fill
						// to 5; num counts the seed, so num < 2 means an isolated single dark
						// pixel, which is added to pixelnum.
						if (workplace[x][y] == 0) {
							int num;
							flood_fill8(workplace, width, height, x, y, (byte)5, out num);
							if (num < 2) {
								pixelnum += num;
								flood_fill8(workplace, width, height, x, y, (byte)3, out num);
							}
						}
					}
				}
				if (pixelnum < min) {
					min = pixelnum;
					BESTBRIGHTNESS = br;
				}
				// Stops once the count climbs above four thirds of the best so far, in integer
				// arithmetic. Example: counts 30, 25, 40 set min 25, then 40 > 33 ends the search;
				// with min 0, any nonzero count stops it.
				if (pixelnum > min * 4 / 3) break;
			}
			return BESTBRIGHTNESS;
		}

		/// <summary> Filter Brightness </summary>
		public static byte[][] ToWorkPlace(int[][] array, int BRIGHTNESS)
		{
			return ToWorkPlace(array, BRIGHTNESS, false, 255);
		}
		/// <summary> Filter Brightness </summary>
		public static byte[][] ToWorkPlace(int[][] array, int BRIGHTNESS, bool WHITEBACKGROUNDCOMPENSATION, int BRIGHTNESSBACKGROUND)
		{
			// A pixel becomes 1 when k <= brightness <= BRIGHTNESSBACKGROUND and 0 otherwise.
			// Example: BRIGHTNESS 55 gives k 200, so white (255) is 1 and pure red (125) is 0.
			int k = 255-BRIGHTNESS;
			// Without compensation the upper bound is 255, which no brightness exceeds, so only
			// the lower cut applies.
			if (!WHITEBACKGROUNDCOMPENSATION) BRIGHTNESSBACKGROUND = 255;
			int width = array.GetLength(0);
			int height = array[0].GetLength(0);
			byte[][] dst = JaggedArrayOfByte(width, height);
			for (int x = 0; x < width; x++)
			{
				for (int y = 0; y < height; y++)
				{
					int v = CalcBrightness(array[x][y]);
					if (v < k || v > BRIGHTNESSBACKGROUND){
						dst[x][y] = 0;
					}else{
						dst[x][y] = 1;
					}
				}
			}
			return dst;
		}

		/// <summary> Convert two-dark-array to Bitmap instance </summary>
		public static Bitmap ToBitmap(byte[][] array)
		{
			int width = array.GetLength(0);
			int height = array[0].GetLength(0);
			int[] vector = new int[width * height];
			for (int i = 0; i < vector.Length; i++)
			{
				// Index i walks the pixels row by row, so i % width and i / width give the column
				// and row; a code matched by no case leaves its pixel 0, which renders black.
				switch (array[i % width][i / width])
				{
					case Shaping2.BLACK:
						vector[i] = 0;
						break;
					case Shaping2.WHITE:
						vector[i] = 16777215;
						break;
					case Shaping2.GRAY:
						vector[i] = 8947848;
						break;
					case Shaping2.RED:
						vector[i] = 16711680;
						break;
					case Shaping2.GREEN:
						vector[i] = 65280;
						break;
					case Shaping2.BLUE:
						vector[i] = 255;
						break;
					case Shaping2.YELLOW:
						vector[i] = 16776960;
						break;
					case Shaping2.ORANGE:
						vector[i] = 12624000;
						break;
					case Shaping2.PINK:
						vector[i] = 16756912;
						break;
					case Shaping2.CYAN:
						vector[i] = 65535;
						break;
						
					case Shaping2.COLOR_REST:
						// ToArgb also fills the top alpha byte, which the 32bppRgb bitmap does not
						// use.
						vector[i] = Color.DarkSeaGreen.ToArgb();
						break;
					case Shaping2.COLOR_DRIVE:
						vector[i] = Color.Tomato.ToArgb();
						break;
					case Shaping2.COLOR_WORK:
						vector[i] = Color.CornflowerBlue.ToArgb();
						break;
					case Shaping2.COLOR_AVIABILITY:
						vector[i] = Color.Yellow.ToArgb();
						break;
				}
			}

			return VectorToBitmap(vector, width, height);
		}

		/// <summary> Convert two-dark-array to Bitmap instance with two masked colors </summary>
		public static Bitmap ToBitmap(byte[][] array, byte[][] defarray, int color1, int color2)
		{
			int width = array.GetLength(0);
			int height = array[0].GetLength(0);
			int[] vector = new int[width * height];
			for (int i = 0; i < vector.Length; i++)
			{
				int x = i % width;
				int y = i / width;
				// Pixels holding neither masked code are drawn from array; pixels holding color1
				// or color2 come from array only at even i and from defarray at odd i. As i runs
				// row by row, an even width such as 4 gives alternating columns and an odd width a
				// checkerboard.
				if (array[x][y] != color1 && array[x][y] != color2 || array[x][y] == color1 && i % 2 == 0 || array[x][y] == color2 && i % 2 == 0)
				{
					switch (array[i % width][i / width])
					{
						case Shaping2.BLACK:
							vector[i] = 0;
							break;
						case Shaping2.WHITE:
							vector[i] = 16777215;
							break;
						case Shaping2.GRAY:
							vector[i] = 8947848;
							break;
						case Shaping2.RED:
							vector[i] = 16711680;
							break;
						case Shaping2.GREEN:
							vector[i] = 65280;
							break;
						case Shaping2.BLUE:
							vector[i] = 255;
							break;
						case Shaping2.YELLOW:
							vector[i] = 16776960;
							break;
						case Shaping2.ORANGE:
							vector[i] = 12624000;
							break;
						case Shaping2.PINK:
							vector[i] = 16756912;
							break;
						case Shaping2.CYAN:
							vector[i] = 65535;
							break;
					}
				}
				else
				{
					// Only black and white are mapped from defarray; any other code there leaves
					// the pixel 0.
					switch (defarray[i % width][i / width])
					{
						case Shaping2.BLACK:
							vector[i] = 0;
							break;
						case Shaping2.WHITE:
							vector[i] = 16777215;
							break;
					}
				}
			}

			return VectorToBitmap(vector, width, height);
		}

		/// <summary> Rotate Matrix </summary>
		public static int[][] Rotate(int[][] array, double angle)
		{
			// Only the outer length is read, so the input is treated as a width-by-width square
			// and every column must hold at least width entries.
			int width = array.GetLength(0);
			int[][] newData = JaggedArrayOfInt32(width, width);
			int r = width / 2;
			int r2 = r*r;
			int x;
			// dx and dy measure each pixel's centre from the point (r, r), starting at 0.5 - r;
			// with width 100, r is 50 and column 0 sits at dx -49.5.
			double dx = 0.5 - r;
			int y;
			for (x = 0; x < width; x++, dx++) {
				double dx2 = dx*dx;
				int[] column = newData[x];
				double dy = 0.5 - r;
				for (y = 0; y < width; y++, dy++) {
					double dy2 = dy*dy;
					double R2 = dx2+dy2;
					// Only destination pixels strictly inside radius r are filled; corners and
					// samples that round outside the square stay 0.
					if (R2 < r2) {
						double R = Math.Sqrt(R2);
						// The source point lies at the destination angle minus angle, so the
						// content turns by +angle in the Atan2 sense of x and y.
						double b = Math.Atan2(dy, dx) - angle;
						int newX = (int)Math.Round(r + R*Math.Cos(b), System.MidpointRounding.AwayFromZero);
						int newY = (int)Math.Round(r + R*Math.Sin(b), System.MidpointRounding.AwayFromZero);
						if (newX >= 0 && newX < width && newY >= 0 && newY < width) {
							column[y] = array[newX][newY];
						}
					}
				}
			}
			return newData;
		}
		
		/// <summary> Move Matrix </summary>
		public static int[][] Move(int[][] array, int dx, int dy)
		{
			int width = array.GetLength(0);
			int height = array[0].GetLength(0);
			int[][] newData = JaggedArrayOfInt32(width, height);
			for (int x = 0; x < width; x++) {
				for (int y = 0; y < height; y++) {
					// Each destination pixel reads from (x - dx, y - dy), so the picture moves by
					// (+dx, +dy); with dx 2, columns 0 and 1 stay 0 and column 2 receives source
					// column 0.
					int xx = x - dx;
					int yy = y - dy;
					if (xx >= 0 && xx < width && yy >= 0 && yy < height) {
						newData[x][y] = array[xx][yy];
					}
				}
			}
			return newData;
		}
		
		/// <summary> 4-way flood fill a working space </summary>
		public static void flood_fill4(byte[][] array, int width, int height, int x, int y, byte floodTo)
		{
			int number, minx, miny, maxx, maxy, num_minx, num_miny, num_maxx, num_maxy;
			// The shorter overloads call the full version and discard the extra results.
			flood_fill4(array, width, height, x, y, floodTo, out number, out minx, out miny, out maxx, out maxy, out num_minx, out num_miny, out num_maxx, out num_maxy);
		}
		
		/// <summary> 4-way flood fill a working space </summary>
		public static void flood_fill4(byte[][] array, int width, int height, int x, int y, byte floodTo, out int number)
		{
			int minx, miny, maxx, maxy, num_minx, num_miny, num_maxx, num_maxy;
			flood_fill4(array, width, height, x, y, floodTo, out number, out minx, out miny, out maxx, out maxy, out num_minx, out num_miny, out num_maxx, out num_maxy);
		}
		
		/// <summary> 4-way flood fill a working space </summary>
		public static void flood_fill4(byte[][] array, int width, int height, int x, int y, byte floodTo, out int number, out int minx, out int miny, out int maxx, out int maxy)
		{
			int num_minx, num_miny, num_maxx, num_maxy;
			flood_fill4(array, width, height, x, y, floodTo, out number, out minx, out miny, out maxx, out maxy, out num_minx, out num_miny, out num_maxx, out num_maxy);
		}
		
		/// <summary> 4-way flood fill a working space </summary>
		public static void flood_fill4(byte[][] array, int width, int height, int x, int y, byte floodTo, out int number, out int minx, out int miny, out int maxx, out int maxy, out int num_minx, out int num_miny, out int num_maxx, out int num_maxy)
		{
			// The seed's original value defines the region; x and y are not range-checked, so they
			// must lie inside the array.
			byte _where_from = array[x][y];
			array[x][y] = floodTo;
			number = 1;
			maxx = x;
			minx = x;
			maxy = y;
			miny = y;
			
			// Each num_ counter holds how many region pixels lie on the matching extreme column or
			// row, and restarts at 1 whenever a new extreme is found.
			num_minx = 1;
			num_miny = 1;
			num_maxx = 1;
			num_maxy = 1;

			Point[] neighbours = new Point[4]{
				new Point(0, -1),
				new Point(-1, 0),
				new Point(+1, 0),
				new Point(0, +1)
			};
			
			// Breadth-first queue; a pixel is recoloured when it is queued, so it no longer
			// matches _where_from and is queued only once.
			LinkedList<Point> points = new LinkedList<Point>();

			// When the seed already holds floodTo nothing is filled, and the results describe the
			// seed alone: number 1 and all bounds at (x, y).
			if (_where_from != floodTo)
			{
				points.AddLast(new Point(x, y));
				
				while (points.Count > 0)
				{
					Point point = points.First.Value;
					points.RemoveFirst();
					foreach (Point offset in neighbours)
					{
						Point p = new Point(point.X+offset.X, point.Y+offset.Y);
						if (p.X >= 0 && p.Y >= 0 && p.X < width && p.Y < height && array[p.X][p.Y] == _where_from)
						{
							points.AddLast(p);
							array[p.X][p.Y] = floodTo;
							number++;
							
							// Example: a horizontal run (2,5), (3,5), (4,5) seeded at (3,5) ends
							// with minx 2, maxx 4, num_minx and num_maxx 1, and miny = maxy = 5
							// with num_miny = num_maxy = 3.
							if (p.X > maxx) {
								maxx = p.X;
								num_maxx = 1;
							}else if (p.X == maxx){
								num_maxx++;
							}
							if (p.X < minx) {
								minx = p.X;
								num_minx = 1;
							}else if (p.X == minx){
								num_minx++;
							}
							if (p.Y > maxy) {
								maxy = p.Y;
								num_maxy = 1;
							}else if (p.Y == maxy){
								num_maxy++;
							}
							if (p.Y < miny) {
								miny = p.Y;
								num_miny = 1;
							}else if (p.Y == miny){
								num_miny++;
							}
						}
					}
				}
			}
		}

		/// <summary> 8-way flood fill a working space </summary>
		public static void flood_fill8(byte[][] array, int width, int height, int x, int y, byte floodTo)
		{
			int number, minx, miny, maxx, maxy, avgdx, avgdy, devdx, devdy;
			flood_fill8(array, width, height, x, y, floodTo, out number, out minx, out miny, out maxx, out maxy, out avgdx, out avgdy, out devdx, out devdy);
		}
		
		/// <summary> 8-way flood fill a working space </summary>
		public static void flood_fill8(byte[][] array, int width, int height, int x, int y, byte floodTo, out int number)
		{
			int minx, miny, maxx, maxy, avgdx, avgdy, devdx, devdy;
			flood_fill8(array, width, height, x, y, floodTo, out number, out minx, out miny, out maxx, out maxy, out avgdx, out avgdy, out devdx, out devdy);
		}
		
		/// <summary> 8-way flood fill a working space </summary>
		public static void flood_fill8(byte[][] array, int width, int height, int x, int y, byte floodTo, out int number, out int minx, out int miny, out int maxx, out int maxy)
		{
			int avgdx, avgdy, devdx, devdy;
			flood_fill8(array, width, height, x, y, floodTo, out number, out minx, out miny, out maxx, out maxy, out avgdx, out avgdy, out devdx, out devdy);
		}
		
		/// <summary> 8-way flood fill a working space </summary>
		public static void flood_fill8(byte[][] array, int width, int height, int x, int y, byte floodTo, out int number, out int minx, out int miny, out int maxx, out int maxy, out int avgdx, out int avgdy, out int devdx, out int devdy)
		{
			// Same breadth-first fill as flood_fill4, but diagonal neighbours join the region too,
			// so pixels touching only at a corner are filled together.
			byte _where_from = array[x][y];
			array[x][y] = floodTo;
			number = 1;
			maxx = x;
			minx = x;
			maxy = y;
			miny = y;
			avgdx = 1;
			avgdy = 1;
			devdx = 0;
			devdy = 0;

			Point[] neighbours = new Point[8]{
				new Point(-1, -1),
				new Point(+0, -1),
				new Point(+1, -1),
				new Point(-1, +0),
				new Point(+1, +0),
				new Point(-1, +1),
				new Point(+0, +1),
				new Point(+1, +1)
			};

			LinkedList<Point> points = new LinkedList<Point>();

			if (_where_from != floodTo)
			{
				points.AddLast(new Point(x, y));
				
				while (points.Count > 0)
				{
					Point point = points.First.Value;
					points.RemoveFirst();
					foreach (Point offset in neighbours)
					{
						Point p = new Point(point.X+offset.X, point.Y+offset.Y);
						if (p.X >= 0 && p.Y >= 0 && p.X < width && p.Y < height && array[p.X][p.Y] == _where_from)
						{
							points.AddLast(p);
							array[p.X][p.Y] = floodTo;
							number++;
							if (p.X > maxx){
								maxx = p.X;
							}
							if (p.X < minx) {
								minx = p.X;
							}
							if (p.Y > maxy) {
								maxy = p.Y;
							}
							if (p.Y < miny) {
								miny = p.Y;
							}
						}
					}
				}
			}
		}
		
		/// <summary> Calculate Trimming </summary>
		private static void Trimming(int[] data, int[] num, int limit)
		{
			// Zeroes the first and last nonzero entries, then the leading and trailing runs up to
			// the first entry above limit from each end. Example with limit 5: [0,3,9,2,8,1]
			// becomes [0,0,9,2,8,0]; if no entry exceeds limit, every entry ends 0.
			for (int i = 0; i < data.Length; i++) {
				if (data[i] != 0) {
					data[i] = 0;
					break;
				}
			}
			for (int i = data.Length - 1; i >= 0; i--) {
				if (data[i] != 0) {
					data[i] = 0;
					break;
				}
			}
			for (int i = 0; i < data.Length; i++) {
				if (data[i] > limit) {
					break;
				}
				data[i] = 0;
			}
			for (int i = data.Length - 1; i >= 0; i--) {
				if (data[i] > limit) {
					break;
				}
				data[i] = 0;
			}
		}
		
		/// <summary> Calculate Average </summary>
		private static double Average(int[] data)
		{
			double num = 0;
			double sum = 0;
			for (int i = 0; i < data.Length; i++) {
				int val = data[i];
				// Only positive entries count, so zeros act as empty slots; with none, 0 is
				// returned.
				if (val > 0) {
					sum += val;
					num++;
				}
			}
			if (num>0) return sum/num; else return 0; // no data
		}
		
		/// <summary> Calculate Deviation </summary>
		private static double Deviation(int[] data, double avg)
		{
			double num = 0;
			double sum = 0;
			for (int i = 0; i < data.Length; i++) {
				int val = data[i];
				if (val > 0) {
					// Population standard deviation of the positive entries about avg, with fewer
					// than two such entries giving 0. Example: [0,2,4] with avg 3 gives
					// sqrt((1+1)/2) = 1.
					sum += (val - avg)*(val - avg);
					num++;
				}
			}
			if (num>1) return Math.Sqrt(sum/num); else return 0; // no data
		}
		
		/// <summary> Correct Picture Size from dpi to dpi </summary>
		public static byte[][] Calibrate(byte[][] array, double QX, double QY)
		{
			int width = array.GetLength(0);
			int height = array[0].GetLength(0);
			// Nearest-neighbour rescale: each output pixel copies the source pixel at round(x/QX),
			// round(y/QY). Example: width 10 and QX 1.5 give 15 columns, and column 14 reads
			// 14/1.5 = 9.33, so source column 9.
			int width2 = (int)Math.Round(width*QX, MidpointRounding.AwayFromZero);
			int height2 = (int)Math.Round(height*QY, MidpointRounding.AwayFromZero);
			byte[][] dst = JaggedArrayOfByte(width2, height2);
			for (int x = 0; x < width2; x++) {
				for (int y = 0; y < height2; y++) {
					// For QX > 2 the last column rounds to width, so it is held at width-1.
					int xx = Math.Min((int)Math.Round(x / QX, MidpointRounding.AwayFromZero), width - 1);
					int yy = Math.Min((int)Math.Round(y / QY, MidpointRounding.AwayFromZero), height - 1);
					dst[x][y] = array[xx][yy];
				}
			}
			return dst;
		}
		
		/// <summary> Corrected Picture Cut</summary>
		public static int[][] CorrectedCut(int[][] array, Shaping2.DiscPosition dp, double QX, double QY, int SIZE)
		{
			int width = array.GetLength(0);
			int height = array[0].GetLength(0);
			int[][] dst = JaggedArrayOfInt32(SIZE, SIZE);
			// left and top place the SIZE-square window so that its centre maps to the centre of
			// dp's box. Example: dp.left 100, dp.right 300, SIZE 400 and QX 2 give left 200 - 100
			// = 100, and output column 200 reads source column 200.
			int left = (int)Math.Round((dp.right+dp.left)/2d-SIZE/QX/2, MidpointRounding.AwayFromZero);
			int top = (int)Math.Round((dp.bottom+dp.top)/2d-SIZE/QY/2, MidpointRounding.AwayFromZero);
			for (int x = 0; x < SIZE; x++) {
				for (int y = 0; y < SIZE; y++) {
					int xx = (int)Math.Round(x/QX + left, MidpointRounding.AwayFromZero);
					int yy = (int)Math.Round(y/QY + top, MidpointRounding.AwayFromZero);
					// Samples falling outside the source stay 0.
					if (xx >= 0 && yy >= 0 && xx < width && yy < height) {
						dst[x][y] = array[xx][yy];
					}
				}
			}
			return dst;
		}
		
		/// <summary> Picture Cut </summary>
		public static int[][] Cut(int[][] array, int left, int top, int width, int height)
		{
			int width2 = array.GetLength(0);
			int height2 = array[0].GetLength(0);
			int[][] newData = JaggedArrayOfInt32(width, height);
			// width and height here are the output size and width2 and height2 the source's; cells
			// outside the source stay 0, so left and top may be negative.
			for (int x = 0, xx = left; x < width; x++, xx++) {
				for (int y = 0, yy = top; y < height; y++, yy++) {
					if (xx >= 0 && yy >= 0 && xx < width2 && yy < height2) {
						newData[x][y] = array[xx][yy];
					}
				}
			}
			return newData;
		}
		
		/// <summary> Picture arc Cut with filter brightness </summary>
		public static byte[][] ArcCut(int[][] array, int R1, int R2, double Angle, int DISKBRIGHTNESS)
		{
			int[][] td = ArcCut(array, R1, R2, Angle);
			return ToWorkPlace(td, DISKBRIGHTNESS);
		}
		
		/// <summary> Picture arc Cut with Auto filter brightness </summary>
		public static byte[][] ArcCutAuto(int[][] array, int R1, int R2, double Angle, int DISKBRIGHTNESS)
		{
			int[][] td = ArcCut(array, R1, R2, Angle);
			// MaxBrightness starts its search at DISKBRIGHTNESS, and the level used is the integer
			// mean of the two; with 40 and 50 it is 45. The strip is then rebuilt and thresholded
			// at that level.
			int b = MaxBrightness(td, DISKBRIGHTNESS);
			b = (DISKBRIGHTNESS + b)/2;
			return ArcCut(array, R1, R2, Angle, b);
		}
		
		/// <summary> Picture arc Cut </summary>
		public static int[][] ArcCut(int[][] array, int R1, int R2, double Angle){
			int width = array.GetLength(0);
			int height = array[0].GetLength(0);
			int Xc = width / 2;
			int Yc = height / 2;
			// 2*(R1+R2) is even, so the integer halving is exact and LX is the rounded
			// circumference at the mean radius: R1 600 and R2 700 give round(1300*pi) = 4084
			// columns and LY 100 rows.
			int LX = (int)Math.Round(2 * (R1+R2)/2 * Math.PI, MidpointRounding.AwayFromZero);
			int LY = R2 - R1;
			while (Angle < -Math.PI) Angle += 2*Math.PI;
			while (Angle >= Math.PI) Angle -= 2*Math.PI;
			// Angle now lies in [-pi, pi), so Shift is within about half a strip either way; Angle
			// pi/2 with LX 4084 gives 1021.
			int Shift = (int)Math.Round(Angle / (2 * Math.PI) * LX, MidpointRounding.AwayFromZero);
			int[][] newData = JaggedArrayOfInt32(LX, LY);
			for (int x = 0; x < LX; x++)
			{
				// Column x stands for angle -pi + 2*pi*x/LX about the image centre and row y for
				// radius R2 - y, so row 0 is the outer edge and the last row is radius R1 + 1.
				double Angle2 = -Math.PI + 2*Math.PI/LX * x;
				for (int y = 0; y < LY; y++)
				{
					double R = R2 - y;
					int newX = Xc + (int)Math.Round(R * Math.Cos(Angle2), MidpointRounding.AwayFromZero);
					int newY = Yc + (int)Math.Round(R * Math.Sin(Angle2), MidpointRounding.AwayFromZero);
					// Because Shift is at most about half of LX in size, one addition or
					// subtraction of LX brings pos back into range.
					int pos = x + Shift; if (pos < 0) pos += LX; if (pos >= LX) pos -= LX;
					// newX and newY are not range-checked, so a circle of radius R2 around the
					// centre must fit inside the image.
					newData[pos][y] = array[newX][newY];
				}
			}
			return newData;
		}
		
		/// <summary> Remove Picture Color Background </summary>
		public static void BlackBkg(int[][] array)
		{
			int width = array.GetLength(0);
			int height = array[0].GetLength(0);
			int xc = width / 2;
			int yc = height / 2;
			int L = 726;
			int L2 = L*L;
			for (int x = 0; x < width; x++) {
				int dx2 = (x - xc)*(x - xc);
				for (int y = 0; y < height; y++) {
					int dy2 = (y - yc)*(y - yc);
					// Pixels strictly farther than L from (width/2, height/2) are set to 0; those
					// at exactly L are kept.
					if (dx2 + dy2 > L2) {
						//А вы кто такие? Идите прочь...
						array[x][y] = 0;
					}
				}
			}
		}

		/// <summary> Change picture size </summary>
		public static Bitmap ResizeToDpi300Rgb32(Bitmap SrcBitmap, int ResX, int ResY)
		{
			//resX,resY are Resolution of Bitmap
			//11811 : dots per metre at 300 dpi
			float Magnification_X = ResX / 11811f;
			float Magnification_Y = ResY / 11811f;
			// The scale works out to 11811/ResX: 23622 dots per metre gives magnification 2 and
			// halves the width, and the int cast truncates the new size.
			int DstWidth = (int)(SrcBitmap.Width / Magnification_X);
			int DstHeight = (int)(SrcBitmap.Height / Magnification_Y);
			return ResizeToPixelFormat(SrcBitmap, DstWidth, DstHeight, System.Drawing.Imaging.PixelFormat.Format32bppRgb);
		}

		/// <summary> Set pixel format </summary>
		public static Bitmap ResizeToPixelFormat(Bitmap SrcBitmap, int DstWidth, int DstHeight, System.Drawing.Imaging.PixelFormat DstPixelFormat)
		{
			Bitmap DstBitmap = new Bitmap(DstWidth, DstHeight, DstPixelFormat);
			using (Graphics graphics = Graphics.FromImage(DstBitmap))
			{
				// Nearest-neighbour interpolation copies source pixels without blending; the
				// returned bitmap is new and owned by the caller, and SrcBitmap is left as it was.
				graphics.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.NearestNeighbor;
				graphics.DrawImage(SrcBitmap, 0, 0, DstWidth, DstHeight);
			}
			return DstBitmap;
		}
		
		/// <summary> Looking for circular center  </summary>
		public static ArrayList DiskCenterCircle()
		{
			int r = 4;
			int R = Shaping2.RadiusCenter;
			int r2 = R - r;
			int xc = R;
			int yc = R;
			int LX = R+R+1;
			ArrayList Center = new ArrayList();
			using (Bitmap bmp = new Bitmap(LX, LX, System.Drawing.Imaging.PixelFormat.Format32bppRgb)){
				using (Graphics g = Graphics.FromImage(bmp)) {
					g.Clear(Color.White);
					// A black disc of radius R under a red disc of radius R - 4 leaves only a
					// black ring about 4 pixels wide on white, and FindColor then lists that
					// ring's pixels as offsets from the centre (R, R).
					g.DrawEllipse(Pens.Black, xc-R, yc-R, 2*R, 2*R);
					g.FillEllipse(Brushes.Black, xc-R, yc-R, 2*R, 2*R);
					g.DrawEllipse(Pens.Red, xc-r2, yc-r2, 2*r2, 2*r2);
					g.FillEllipse(Brushes.Red, xc-r2, yc-r2, 2*r2, 2*r2);
					g.DrawImage(bmp, 0, 0);
				}
				FindColor(ref Center, bmp, Color.Black, R, R);
			}
			return Center;
		}
		
		/// <summary> Looking for circular Outer  </summary>
		public static ArrayList DiskOuterRing()
		{
			int r = 3;
			int R = Shaping2.RadiusDisk;
			int R2 = R + r;
			int xc = R2;
			int yc = R2;
			int LX = R2+R2+1;
			ArrayList Ring = new ArrayList();
			using (Bitmap bmp = new Bitmap(LX, LX, System.Drawing.Imaging.PixelFormat.Format32bppRgb))
			{
				using (Graphics g = Graphics.FromImage(bmp))
				{
					g.Clear(Color.White);
					// A black disc of radius R + 3 under a red disc of radius R leaves black only
					// in the ring just outside radius R.
					g.DrawEllipse(Pens.Black, xc-R2, yc-R2, 2*R2, 2*R2);
					g.FillEllipse(Brushes.Black, xc-R2, yc-R2, 2*R2, 2*R2);
					g.DrawEllipse(Pens.Red, xc-R, yc-R, 2*R, 2*R);
					g.FillEllipse(Brushes.Red, xc-R, yc-R, 2*R, 2*R);
					g.DrawImage(bmp, 0, 0);
				}
				FindColor(ref Ring, bmp, Color.Black, R2, R2);
			}
			return Ring;
		}
		
		private static void FindColor(ref ArrayList list, Bitmap bitmap, Color color, int dx, int dy)
		{
			Color searchColor = Color.Black;
			int searchValue = searchColor.R << 16 + Color.Black.G << 8 + Color.Black.B;
			int[][] array = BitmapToArray(bitmap);
			int width = array.GetLength(0);
			int height = array[0].GetLength(0);
			for (int x = 0; x < width; x++)
			{
				for (int y = 0; y < height; y++)
				{
					// The top byte is masked off, so a pixel matches on its colour channels alone.
					if ((array[x][y] & 0xffffff) == searchValue)
					{
						// Points are stored relative to (dx, dy) in column order; Convert.ToInt16
						// throws OverflowException for offsets outside the short range.
						list.Add(new MyPoint(Convert.ToInt16(x-dx), Convert.ToInt16(y-dy)));
					}
				}
			}
		}
		
		/// <summary> Combine two bitmap </summary>
		public static void CombineBitmap(Bitmap bitmap1, Bitmap bitmap2, out Bitmap bitmap)
		{
			bitmap = null;
			int[][] array1 = BitmapToArray(bitmap1);
			int[][] array2 = BitmapToArray(bitmap2);
			int width1 = array1.GetLength(0);
			int height1 = array1[0].GetLength(0);
			int width2 = array2.GetLength(0);
			int height2 = array2[0].GetLength(0);
			int width = width1 + width2;
			// The result is wide enough for both images side by side and as tall as the taller
			// one; the area under the shorter image stays 0, which renders black.
			int height = Math.Max(height1, height2);
			int[][] array = JaggedArrayOfInt32(width, height);
			Copy(array1, array, 0, 0);
			// bitmap2 starts at column width1, just right of bitmap1.
			Copy(array2, array, width1, 0);
			bitmap = ArrayToBitmap(array);
		}
		
		/// <summary> Sever bitmap </summary>
		public static void SeverBitmap(Bitmap bitmap, out Bitmap bitmap1, out Bitmap bitmap2)
		{
			int[][] array = BitmapToArray(bitmap);
			int width = array.GetLength(0);
			int height = array[0].GetLength(0);
			// Both halves are width/2 wide, so with an odd width such as 5 the halves cover
			// columns 0-1 and 2-3, and column 4 is in neither.
			int[][] array1 = Cut(array, 0, 0, width/2, height);
			int[][] array2 = Cut(array, width/2, 0, width/2, height);
			bitmap1 = ArrayToBitmap(array1);
			bitmap2 = ArrayToBitmap(array2);
		}

		/// <summary> One Point </summary>
		public class MyPoint
		{
			public short X;
			public short Y;

			public MyPoint(short x, short y)
			{
				X = x;
				Y = y;
			}
		}
	}
}
