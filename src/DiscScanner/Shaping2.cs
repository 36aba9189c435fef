/*
 * Finds round charts in scanned images and reads them. It picks out disc regions, finds a disc's
 * rotation angle, and decodes activity events and kilometer counts, in steps of 5, from strips in
 * which each column stands for one angle. Images are jagged byte arrays indexed [x][y], holding
 * the color codes declared below. The search steps repaint pixels with those codes to mark what
 * they have classified, so several methods change the arrays they are given. Strip columns map to
 * angles as -π + 2π·i/WIDTH, and neighbour lookups wrap around horizontally. The static tNUMBAD
 * grid is filled by SearchDiskOnWhitePicture and read by ItemComparer, so that comparer only gives
 * a meaningful order during or after that search.
 */
using System;
using System.Collections;
using System.Drawing;

namespace DiscScanner
{
	/// <summary>
	/// Summary description for Shaping.
	/// </summary>
	public class Shaping2
	{
		/// <summary>
		/// Side of the square box given to each disc found on a white picture; the centre is placed
		/// 726 pixels, half of this side, from the box's left and top.
		/// </summary>
		public const int SizeDisk = 1452;
		/// <summary>
		/// Passed to Grouping as the largest distance, in pixels, at which a candidate centre pixel
		/// still joins an existing group.
		/// </summary>
		public const int OversizeDisk = 40;

		public const int RadiusDisk = 743;
		public const int RadiusCenter = 88;
		public const int PercentCenter = 70;

		public const int R1_COMPASS = 691;
		public const int R2_COMPASS = 715;

		public const int R1_EVENT = 345;
		public const int R2_EVENT = 393;

		public const int R1_KM = 270;
		public const int R2_KM = 313;

		public const int R1_SPEED = 400;
		public const int R2_SPEED = 700;

		/// <summary>
		/// Pixel codes stored in the image arrays. Input images carry BLACK and WHITE; the other
		/// values are written by the search steps to mark pixels, so every code must stay distinct
		/// from the others.
		/// </summary>
		public const int BLACK = 0;
		public const int WHITE = 1;
		public const int GRAY = 2;
		public const int RED = 3;
		public const int GREEN = 4;
		public const int BLUE = 5;
		public const int YELLOW = 6;
		public const int ORANGE = 20;
		public const int PINK = 7;
		public const int CYAN = 8;

		/// <summary>
		/// Per-column activity codes that SearchWorkPlaceZoneOnDisk writes into the top rows of a
		/// zone and then maps to EventTypes when it builds the event list.
		/// </summary>
		public const int COLOR_REST = 10;
		public const int COLOR_DRIVE = 11;
		public const int COLOR_WORK = 12;
		public const int COLOR_AVIABILITY = 13;

		/// <summary>
		/// Per-pixel score for candidate disc centres: the smaller of the black and white sample
		/// counts at a GREEN point, always below 60. It is allocated again on each
		/// SearchDiskOnWhitePicture call.
		/// </summary>
		private static int[][] tNUMBAD;

		/// <summary>
		/// Inclusive pixel bounds of one found disc; both disc searches return these sorted by top.
		/// </summary>
		public struct DiscPosition
		{
			public int left;
			public int top;
			public int right;
			public int bottom;
			public DiscPosition(int left, int top, int right, int bottom)
			{
				this.left = left;
				this.top = top;
				this.right = right;
				this.bottom = bottom;
			}
		}

		/// <summary>
		/// Start of one activity period: its type and the angle, in radians, of the column where it
		/// begins, snapped to a whole minute through DateTools.
		/// </summary>
		public struct DiskEvent
		{
			public EventTypes Type;
			public double Angle;
			public DiskEvent(EventTypes Type, double Angle)
			{
				this.Type = Type;
				this.Angle = Angle;
			}
		}

		public struct Overspeed
		{
			public double angle_begin;
			public double angle_end;
			public double speed_limit;
			public int speed_max;
			public int speed_avg;
			public Overspeed(double angle_begin, double angle_end, int speed_limit, int speed_max, int speed_avg)
			{
				this.angle_begin = angle_begin;
				this.angle_end = angle_end;
				this.speed_limit = speed_limit;
				this.speed_max = speed_max;
				this.speed_avg = speed_avg;
			}
		}

		/// <summary>
		/// Compares points by their value in tNUMBAD
		/// </summary>
		public class ItemComparer : IComparer
		{
			int IComparer.Compare(object item1, object item2)
			{
				Point p1 = (Point)item1;
				Point p2 = (Point)item2;
				// Ascending by score, so points with the fewest pixels of the minority color come
				// first; scores lie between 0 and 59, so the subtraction cannot overflow.
				return tNUMBAD[p1.X][p1.Y] - tNUMBAD[p2.X][p2.Y];
			}
		}

		/// <summary>
		/// Compares disc positions by top
		/// </summary>
		public class DiscPositionComparer : IComparer
		{
			int IComparer.Compare(object item1, object item2)
			{
				int top1 = ((DiscPosition)item1).top;
				int top2 = ((DiscPosition)item2).top;
				// Ascending by top edge, so discs come out in top-to-bottom order.
				return top1 - top2;
			}
		}

		/// <summary>
		/// Invalid is used for any column code that is not one of the four activity codes.
		/// </summary>
		public enum EventTypes
		{
			Invalid,
			Rest,
			Aviability,
			Work,
			Drive
		}

		/// <summary>
		/// Identifies disk
		/// Removes background
		/// </summary>
		public Shaping2() {}

		/// <summary>
		/// Returns true of black background otherwise returns false
		/// </summary>
		/// <param name="tWORKPLACE"></param>
		/// <returns></returns>
		public static bool CheckBlackBackgroung(byte[][] tWORKPLACE)
		{
			int WIDTH = tWORKPLACE.GetLength(0);
			int HEIGHT = tWORKPLACE[0].GetLength(0);
			int CountBrightness = 0;
			int i, j;
			for (i = 0; i < WIDTH; i++)
				for (j = 0; j < HEIGHT; j++)
				{
					if (tWORKPLACE[i][j] == 0)
						CountBrightness++;
				}

			// A background counts as black when more than 30% of all pixels equal 0 (BLACK); for
			// example 4,000 zero pixels out of 10,000 give 0.4 and true.
			int n = WIDTH * HEIGHT;
			double k = (double)CountBrightness / (double)n;
			return k > 0.3;
		}

		/// <summary>
		/// Returns true of black background otherwise returns false
		/// </summary>
		/// <param name="tWORKPLACE"></param>
		/// <returns></returns>
		public static bool CheckBlackBackgroungByCorner(int[][] tWORKPLACE, int PAGEBRIGHTNESS, out int AVGBRIGHTNESS)
		{
			// A sampled pixel is dark when its PicTools2.CalcBrightness value is below 255 minus
			// the page brightness.
			int PICBRIGHTNESS = 255 - PAGEBRIGHTNESS;
			int WIDTH = tWORKPLACE.GetLength(0);
			int HEIGHT = tWORKPLACE[0].GetLength(0);

			int TOTALCOUNT = 0;
			int BLACKCOUNT = 0;
			int SUMBRIGHTNESS_1 = 0;
			int SUMBRIGHTNESS_2 = 0;
			int SUMBRIGHTNESS_3 = 0;
			int SUMBRIGHTNESS_4 = 0;

			// Columns 100 to 399 are sampled from row 100 up to a bound that shrinks by one per
			// column, giving 300 + 299 + … + 1 = 45,150 samples per corner; the other three
			// corners use the same triangle mirrored.
			int SX = 100;
			int Y;

			int iii = 0;
			while (SX < 400)
			{
				for (Y = 100; Y < (400 - iii); Y++)
				{
					// Each corner is sampled as a triangle between 100 and 400 pixels from
					// the edges, so the disc itself is not sampled.
					int B = PicTools2.CalcBrightness(tWORKPLACE[Y][SX]);
					if (B < PICBRIGHTNESS)
						BLACKCOUNT++;

					SUMBRIGHTNESS_1 += B;
					TOTALCOUNT++;
				}
				SX++;
				iii++;
			}

			int CX = 100;
			int jjj = 0;
			while (CX < 400)
			{
				for (int X = (WIDTH - 400) + jjj; X < (WIDTH - 100); X++)
				{
					int B = PicTools2.CalcBrightness(tWORKPLACE[X][CX]);
					if (B < PICBRIGHTNESS)
						BLACKCOUNT++;

					SUMBRIGHTNESS_2 += B;
					TOTALCOUNT++;
				}
				CX++;
				jjj++;
			}

			int FY = HEIGHT - 1 - 100;
			int kkk = 0;
			while (FY > HEIGHT - 1 - 400)
			{
				for (int X = 100; X < (400 - kkk); X++)
				{
					int B = PicTools2.CalcBrightness(tWORKPLACE[X][FY]);
					if (B < PICBRIGHTNESS)
						BLACKCOUNT++;

					SUMBRIGHTNESS_3 += B;
					TOTALCOUNT++;
				}
				FY--;
				kkk++;
			}

			int EY = HEIGHT - 1 - 100;
			int lll = 0;
			while (EY > HEIGHT - 1 - 400)
			{
				for (int X1 = (WIDTH - 400) + lll; X1 < (WIDTH - 100); X1++)
				{
					int B = PicTools2.CalcBrightness(tWORKPLACE[X1][EY]);
					if (B < PICBRIGHTNESS)
						BLACKCOUNT++;

					SUMBRIGHTNESS_4 += B;
					TOTALCOUNT++;
				}
				EY--;
				lll++;
			}

			// The darkest corner decides: the smallest of the four brightness sums is divided by
			// the per-corner sample count (180,600 / 4 = 45,150), so one dark corner is enough to
			// report a black background.
			AVGBRIGHTNESS = System.Math.Min(
				System.Math.Min(SUMBRIGHTNESS_1, SUMBRIGHTNESS_2),
				System.Math.Min(SUMBRIGHTNESS_3, SUMBRIGHTNESS_4)) / (TOTALCOUNT/4);
			return AVGBRIGHTNESS < PICBRIGHTNESS;
		}

		/// <summary>
		/// White pixels are to replaced by black on this step
		/// Entry arrays are to be not changed
		/// </summary>
		/// <param name="tWORKPLACE"></param>
		/// <param name="tTMPWORKPLACE"></param>
		/// <param name="listDiscPosition"></param>
		public static void SearchDiskOnBlackPicture(byte[][] tWORKPLACE,
			out byte[][] tTMPWORKPLACE, out ArrayList listDiscPosition)
		{
			listDiscPosition = new ArrayList();
			int WIDTH = tWORKPLACE.GetLength(0);
			int HEIGHT = tWORKPLACE[0].GetLength(0);

			// Each WHITE input pixel stamps a WHITE square of up to 11x11 into a new array, so the
			// white area grows by 5 pixels and small gaps close. The input is only read; the scan
			// keeps 5 pixels from every edge so each stamp stays inside the array.
			tTMPWORKPLACE = PicTools2.JaggedArrayOfByte(WIDTH, HEIGHT);

			for (int i = 5; i < (WIDTH - 5); i++)
			{
				byte[] t1 = tWORKPLACE[i];
				for (int j = 5; j < (HEIGHT - 5); j++)
				{
					if (t1[j] == WHITE)
					{
						int i1, i2, j1, j2;
						// When the left neighbour is WHITE, its stamp already covered columns up
						// to i+4, so only column i+5 is written (i1 = i2 = i+5); the same holds
						// for rows with the upper neighbour. Otherwise the full span i-5..i+5 is
						// written.
						if ((i > 5) && (tWORKPLACE[i - 1][j] == WHITE))
						{ i1 = i + 5; i2 = i + 5; }
						else
						{ i1 = i - 5; i2 = i + 5; }
						if ((j > 5) && (tWORKPLACE[i][j - 1] == WHITE))
						{ j1 = j + 5; j2 = j + 5; }
						else
						{ j1 = j - 5; j2 = j + 5; }

						for (int ii = i1; ii <= i2; ii++)
						{
							byte[] t2 = tTMPWORKPLACE[ii];
							for (int jj = j1; jj <= j2; jj++)
								t2[jj] = WHITE;
						}
					}
				}
			}

			for (int i = 0; i < WIDTH; i++)
				for (int j = 0; j < HEIGHT; j++)
				{
					if (tTMPWORKPLACE[i][j] == WHITE)
					{
						int SQUARE, 
							MINI, MINJ, MAXI, MAXJ,
							NUMMINI, NUMMINJ, NUMMAXI, NUMMAXJ;

						// The region is refilled YELLOW on its first visit, so later scan
						// positions inside it no longer match WHITE and each region is measured
						// only once.
						PicTools2.flood_fill4(tTMPWORKPLACE, WIDTH, HEIGHT, i, j, YELLOW,
							out SQUARE, out MINI, out MINJ, out MAXI, out MAXJ,
							out NUMMINI, out NUMMINJ, out NUMMAXI, out NUMMAXJ);

						// Only white regions of 1,550,000 to 1,750,000 pixels are taken as discs.
						// A disc touching the image edge is rejected unless each of the four
						// edge counts is under 230.
						if ((SQUARE < 1550000) || (SQUARE > 1750000))
							PicTools2.flood_fill4(tTMPWORKPLACE, WIDTH, HEIGHT, i, j, GRAY);
						else
						{
							bool IsBad = false;
							if (MINI == 0) IsBad = true;
							if (MINJ == 0) IsBad = true;
							if (MAXI == (WIDTH - 1)) IsBad = true;
							if (MAXJ == (HEIGHT - 1)) IsBad = true;
							if ((IsBad) && (NUMMINI < 230) && (NUMMINJ < 230) &&
											(NUMMAXI < 230) && (NUMMAXJ < 230))
								IsBad = false;

							if (!IsBad)
								listDiscPosition.Add(new DiscPosition(MINI + 5, MINJ + 5, MAXI - 5, MAXJ - 5));
						}
					}
				}

			listDiscPosition.Sort(new DiscPositionComparer());
		}

		/// <summary>
		/// White pixels are to replaced by red or green on this step
		/// Entry arrays are to be not changed
		/// </summary>
		/// <param name="tDATA"></param>
		/// <param name="tDATACOLOR"></param>
		/// <param name="listDiscPosition"></param>
		public static void SearchDiskOnWhitePicture(byte[][] tDATA,
			out byte[][] tDATACOLOR, out ArrayList listDiscPosition)
		{
			listDiscPosition = new ArrayList();
			int WIDTH = tDATA.GetLength(0);
			int HEIGHT = tDATA[0].GetLength(0);

			// tDATA is only read from here on; every mark goes into tDATACOLOR.
			tDATACOLOR = PicTools2.Copy(tDATA);

			tNUMBAD = PicTools2.JaggedArrayOfInt32(WIDTH, HEIGHT);

			#region ZERO AREA - ПЕЕРИФЕРИЙНЫЕ ОБЛАСТИ НЕ ПОДЛЕЖАЩИЕ ОБРАБОТКЕ
			// Pixels within 655 of the left or top edge, and beyond WIDTH - 655 or HEIGHT - 655,
			// become GRAY, so only the inner area can stay BLACK or WHITE and reach the later
			// tests.
			int ZERO = 655;
			for (int i = 0; i < WIDTH; i++)
				for (int j = 0; j < HEIGHT; j++)
				{
					if (i < ZERO)
						tDATACOLOR[i][j] = GRAY;
					else
					if (j < ZERO)
						tDATACOLOR[i][j] = GRAY;
					else
					if (i > (WIDTH - ZERO))
						tDATACOLOR[i][j] = GRAY;
					else
					if (j > (HEIGHT - ZERO))
						tDATACOLOR[i][j] = GRAY;
				}
			#endregion ZERO AREA

			#region стираем в одной области и оставляем в другой
			#region Находим все квадраты 250x250, в которых нет черных ИЛИ нет белых пикселей
			// Builds a grid of 250x250 windows at a 50-pixel stride, centred in the image. For
			// example, WIDTH 3000 gives (3000 - 1310) / 250 + 1 = 7 and OX = (3000 - 1750) / 2 =
			// 625, then 31 window positions; the last one starts at 2125 and ends at 2374, which
			// is 625 + 7·250 - 1.
			int SX = ((WIDTH - 1486 + 176) / 250) + 1;
			int SY = ((HEIGHT - 1486 + 176) / 250) + 1;
			int OX = (WIDTH - SX * 250) / 2;
			int OY = (HEIGHT - SY * 250) / 2;
			SX = (SX - 1) * 5 + 1;
			SY = (SY - 1) * 5 + 1;

			for (int i = 0; i < SX; i++)
				for (int j = 0; j < SY; j++)
				{
					int X = OX + i * 50;
					int Y = OY + j * 50;

					int BLACKCOUNT = 0;
					int WHITECOUNT = 0;
					int MI = 0;
					int iX = X;
					// Counting stops early once both colors reach 1000. A window with fewer than
					// 1000 of either color is painted CYAN, which removes it from the later tests.
					while (MI < 250)
					{
						int MJ = 0;
						int iY = Y;
						while (MJ < 250)
						{
							if (tDATA[iX][iY] == BLACK)
								BLACKCOUNT++;
							else
								if (tDATA[iX][iY] == WHITE)
								WHITECOUNT++;
							MJ++;
							iY++;
						}
						if ((BLACKCOUNT >= 1000) && (WHITECOUNT >= 1000))
							break;
						MI++;
						iX++;
					}

					if ((BLACKCOUNT < 1000) || (WHITECOUNT < 1000))
					{
						int KI = 0;
						int kiX = X;
						while (KI < 250)
						{
							int KJ = 0;
							int kiY = Y;
							while (KJ < 250)
							{
								tDATACOLOR[kiX][kiY] = CYAN;
								KJ++;
								kiY++;
							}
							KI++;
							kiX++;
						}
					}
				}
			#endregion Не достаточно информации чтобы сделать вывод

			#region Собираем из квадратов 250x250 хате квадраты 50x50
			// Each 50x50 cell whose four corner pixels are still BLACK or WHITE in tDATACOLOR (not
			// GRAY or CYAN) is counted again at a threshold of 20 per color. Cells that fall short
			// are painted PINK, and only PINK pixels are tested as centres below.
			for (int i = 0; i < WIDTH - 50; i+=50)
				for (int j = 0; j < HEIGHT - 50; j+=50)
				{
					if ((tDATACOLOR[i][j] == BLACK) || (tDATACOLOR[i][j] == WHITE))
						if ((tDATACOLOR[i + 49][j] == BLACK) || (tDATACOLOR[i + 49][j] == WHITE))
							if ((tDATACOLOR[i][j + 49] == BLACK) || (tDATACOLOR[i][j + 49] == WHITE))
								if ((tDATACOLOR[i + 49][j + 49] == BLACK) || (tDATACOLOR[i + 49][j + 49] == WHITE))
								{
									int BLACKCOUNT = 0;
									int WHITECOUNT = 0;
									int MI = 0;
									int iX = i;
									while (MI < 50)
									{
										int MJ = 0;
										int iY = j;
										while (MJ < 50)
										{
											if (tDATA[iX][iY] == BLACK)
												BLACKCOUNT++;
											else
												if (tDATA[iX][iY] == WHITE)
												WHITECOUNT++;
											MJ++;
											iY++;
										}
										if ((BLACKCOUNT >= 20) && (WHITECOUNT >= 20))
											break;
										MI++;
										iX++;
									}

									if ((BLACKCOUNT < 20) || (WHITECOUNT < 20))
									{
										int KI = 0;
										int kiX = i;
										while (KI < 50)
										{
											int KJ = 0;
											int kiY = j;
											while (KJ < 50)
											{
												tDATACOLOR[kiX][kiY] = PINK;
												KJ++;
												kiY++;
											}
											KI++;
											kiX++;
										}
									}
								}
				}
			#endregion Не все квадраты 250*250 имеют полную инфу, поэтому оставшиеся хвостики просто заполняю этим цветом
			#endregion

			#region определить центры 50*50 квадратов - закодировать квадраты, в котрых есть и черные и белые области по краям квадрата
			// Both lists hold offsets from a centre pixel; they are used here to test candidates
			// and below to paint the found discs.
			ArrayList listMyPointFromCenter = PicTools2.DiskCenterCircle();
			ArrayList listMyPointFromOuterRing = PicTools2.DiskOuterRing();
			int CountCenter = listMyPointFromCenter.Count;
			int CountRing = listMyPointFromOuterRing.Count;

			for (int i = 0; i < WIDTH; i++)
				for (int j = 0; j < HEIGHT; j++)
				{
					if (tDATACOLOR[i][j] == PINK)
					{
						int BLACKCOUNT = 0;
						int WHITECOUNT = 0;
						// A PINK pixel becomes GREEN, with score min(black, white), when its
						// inner-circle offsets hit fewer than 60 of either color. It becomes
						// YELLOW if its outer-ring offsets, clipped to the image, also miss 60 of
						// either. Each loop stops early once both counts reach 60.
						for (int k = 0; k < CountCenter; k++)
						{
							int iX = i + ((PicTools2.MyPoint)listMyPointFromCenter[k]).X;
							int iY = j + ((PicTools2.MyPoint)listMyPointFromCenter[k]).Y;
							if (tDATA[iX][iY] == BLACK)
								BLACKCOUNT++;
							else
								if (tDATA[iX][iY] == WHITE)
								WHITECOUNT++;
							if ((BLACKCOUNT >= 60) && (WHITECOUNT >= 60))
								break;
						}

						if ((BLACKCOUNT < 60) || (WHITECOUNT < 60))
						{
							tDATACOLOR[i][j] = GREEN;
							tNUMBAD[i][j] = System.Math.Min(BLACKCOUNT, WHITECOUNT);
							BLACKCOUNT = 0;
							WHITECOUNT = 0;
							for (int k = 0; k < CountRing; k++)
							{
								int iX = i + ((PicTools2.MyPoint)listMyPointFromOuterRing[k]).X;
								int iY = j + ((PicTools2.MyPoint)listMyPointFromOuterRing[k]).Y;
								if ((iX >= 0) && (iX < WIDTH) && (iY >= 0) && (iY < HEIGHT))
								{
									if (tDATA[iX][iY] == BLACK)
										BLACKCOUNT++;
									else
										if (tDATA[iX][iY] == WHITE)
										WHITECOUNT++;
									if ((BLACKCOUNT >= 60) && (WHITECOUNT >= 60))
										break;
								}
							}

							if ((BLACKCOUNT < 60) || (WHITECOUNT < 60))
								tDATACOLOR[i][j] = YELLOW;
						}
					}
				}
			#endregion

			#region собрать желтые в группы
			// YELLOW pixels are gathered into groups of points within OversizeDisk of each group's
			// first point; each group yields one disc.
			ArrayList listGroups = new ArrayList();
			Grouping(tDATACOLOR, WIDTH, HEIGHT, YELLOW, OversizeDisk, ref listGroups);
			#endregion

			#region перекраси самые зеленые большие группы в красный для внесения в, на конце, общий массив DiscPosition - тем самым найдены центры диска
			// Each group is sorted by score. LIMIT is the largest score, or 5/4 of the
			// third-smallest when there are at least 3 points. The leading points up to LIMIT are
			// averaged into the centre. For example, scores 0, 2, 4, 9, 30 give LIMIT 4·5/4 = 5,
			// so the first three are averaged. The first point never exceeds LIMIT, so MCOUNT is
			// at least 1.
			for (int i = 0; i < listGroups.Count; i++)
			{
				ArrayList list = (ArrayList)listGroups[i];
				list.Sort(new ItemComparer());
				int count = list.Count;
				if (count > 0)
				{
					int X = ((Point)list[count - 1]).X;
					int Y = ((Point)list[count - 1]).Y;

					int LIMIT = tNUMBAD[X][Y];
					if (count >= 3)
					{
						X = ((Point)list[2]).X;
						Y = ((Point)list[2]).Y;
						LIMIT = (tNUMBAD[X][Y] * 5) / 4;
					}
					double MSUMX = 0;
					double MSUMY = 0;
					int MCOUNT = 0;
					for (int j = 0; j < count; j++)
					{
						X = ((Point)list[j]).X;
						Y = ((Point)list[j]).Y;
						int TEK = tNUMBAD[X][Y];
						if (TEK > LIMIT)
							break;
						MSUMX += X;
						MSUMY += Y;
						MCOUNT++;
					}
					int CENTERX = (int)System.Math.Round(MSUMX / MCOUNT, MidpointRounding.AwayFromZero);
					int CENTERY = (int)System.Math.Round(MSUMY / MCOUNT, MidpointRounding.AwayFromZero);
					tDATACOLOR[CENTERX][CENTERY] = RED;
					// The box spans SizeDisk pixels with the centre at offset 726, so RIGHT =
					// CENTERX + 725 and BOTTOM = CENTERY + 725.
					int LEFT = CENTERX - 726;
					int TOP = CENTERY - 726;
					int RIGHT = LEFT + SizeDisk - 1;
					int BOTTOM = TOP + SizeDisk - 1;
					listDiscPosition.Add(new DiscPosition(LEFT, TOP, RIGHT, BOTTOM));
				}
			}

			listDiscPosition.Sort(new DiscPositionComparer());
			#endregion

			#region Перекрасить диск в красный и синий цвет
			// Paints each found disc for display. The centre is recovered as left/top + 726, ring
			// offsets are painted RED where they fall inside the image, and centre offsets are
			// painted BLUE.
			for (int j = 0; j < listDiscPosition.Count; j++)
			{
				DiscPosition D = (DiscPosition)listDiscPosition[j];
				int LEFT = D.left + 726;
				int TOP = D.top + 726;
				for (int k = 0; k < CountRing; k++)
				{
					int CX = LEFT + ((PicTools2.MyPoint)listMyPointFromOuterRing[k]).X;
					int CY = TOP  + ((PicTools2.MyPoint)listMyPointFromOuterRing[k]).Y;
					if ((CX >= 0) && (CX < WIDTH) && (CY >= 0) && (CY < HEIGHT))
						tDATACOLOR[CX][CY] = RED;
				}
				for (int k = 0; k < CountCenter; k++)
				{
					int CX = LEFT + ((PicTools2.MyPoint)listMyPointFromCenter[k]).X;
					int CY = TOP  + ((PicTools2.MyPoint)listMyPointFromCenter[k]).Y;
					tDATACOLOR[CX][CY] = BLUE;
				}
			}
			#endregion
		}

		/// <summary>
		/// Groups arrays by distance
		/// </summary>
		/// <param name="tDATACOLOR"></param>
		/// <param name="WIDTH"></param>
		/// <param name="HEIGHT"></param>
		/// <param name="color"></param>
		/// <param name="distance"></param>
		/// <param name="ListGroups"></param>
		private static void Grouping(byte[][] tDATACOLOR, int WIDTH, int HEIGHT, byte color, int distance, ref ArrayList ListGroups)
		{
			// Scans column by column. Each pixel of the given color joins the group whose first
			// point is nearest (Euclidean distance, truncated to int) or starts a new group when
			// that distance exceeds the limit. Groups are compared only by their first member, and
			// ties keep the earlier group. For example, with a limit of 40 and a first point
			// (0,0), the pixel (30,20) is at distance 36 and joins, while (30,40) is at 50 and
			// starts a new group.
			for (int i = 0; i < WIDTH; i++)
				for (int j = 0; j < HEIGHT; j++)
				{
					if (tDATACOLOR[i][j] == color)
					{
						int best_group = -1;
						int best_distance = int.MaxValue;

						for (int k = 0; k < ListGroups.Count; k++)
						{
							ArrayList test_group = (ArrayList)ListGroups[k];
							int test_i = ((Point)test_group[0]).X;
							int test_j = ((Point)test_group[0]).Y;

							int test_distance = (int)System.Math.Sqrt(System.Math.Pow(i - test_i, 2) + System.Math.Pow(j - test_j, 2));
							if (test_distance < best_distance)
							{
								best_group = k;
								best_distance = test_distance;
							}
						}

						if (best_group == -1)
						{
							// With no groups yet, the new list is index 0.
							best_group = 0; ListGroups.Add(new ArrayList());
						}
						else
						if (best_distance > distance)
						{
							best_group = ListGroups.Count; ListGroups.Add(new ArrayList());
						}
						((ArrayList)ListGroups[best_group]).Add(new Point(i, j));
					}
				}
		}

		/// <summary>
		/// Searches angle of the first line by compar with four angles (averaging)
		/// </summary>
		/// <param name="tCOMPASSWORKPLACE"></param>
		/// <param name="angle"></param>
		/// <returns></returns>
		public static bool SearchAngle(ref byte[][] tCOMPASSWORKPLACE, ref byte[][] tHOLEWORKPLACE, out double angle)
		{
			// Tries SearchAngleTryDY with stripe heights 5, 4 and then 3, each time on
			// PicTools2.Copy of the compass image, because that method repaints its input; only a
			// successful try's result is written back. If all three fail, SearchAngleByCenter runs
			// on tHOLEWORKPLACE and repaints it directly.
			angle = 0;
			for (int DY = 5; DY >= 3; DY--)
			{
				byte[][] tWORKPLACE = PicTools2.Copy(tCOMPASSWORKPLACE);
				if (SearchAngleTryDY(DY, ref tWORKPLACE, out angle))
				{
					PicTools2.Copy(tWORKPLACE, tCOMPASSWORKPLACE);
					return true;
				}
			}
			return SearchAngleByCenter(ref tHOLEWORKPLACE, out angle);
		}

		/// <summary>
		/// Searches angle of the first line by compar with four angles (averaging)
		/// </summary>
		/// <param name="tWORKPLACE"></param>
		/// <param name="angle"></param>
		/// <returns></returns>
		private static bool SearchAngleByCenter(ref byte[][] tWORKPLACE, out double angle)
		{
			angle = 0;

			int WIDTH = tWORKPLACE.GetLength(0);
			int HEIGHT = tWORKPLACE[0].GetLength(0);

			// Black regions under 46,000 pixels become GRAY; larger ones stay YELLOW.
			for (int i = 0; i < WIDTH; i++)
				for (int j = 0; j < HEIGHT; j++)
					if (tWORKPLACE[i][j] == BLACK)
					{
						int SQUARE, minx, miny, maxx, maxy;
						PicTools2.flood_fill4(tWORKPLACE, WIDTH, HEIGHT, i, j, YELLOW, out SQUARE, out minx, out miny, out maxx, out maxy);

						if (SQUARE < 46000)
							PicTools2.flood_fill4(tWORKPLACE, WIDTH, HEIGHT, i, j, GRAY);
					}

			// For each column, counts YELLOW pixels from the bottom row upward, stopping once two
			// non-YELLOW pixels have been met.
			int[] tYELLOW = new int[WIDTH];
			for (int i = 0; i < WIDTH; i++)
			{
				tYELLOW[i] = 0;
				for (int j = HEIGHT - 1, j_0 = 0; (j >= 0) && (j_0 < 2); j--)
				{
					if (tWORKPLACE[i][j] == YELLOW)
						tYELLOW[i]++;
					else
						j_0++;
				}
			}

			// Sums a 28-column window (i-14 to i+13) that wraps at the ends. The last window whose
			// sum is at least 2000 and at least the best so far sets the angle, so ties go to the
			// later column. For example, WIDTH 3600 and i = 900 give -π + π/2 = -π/2.
			int MAXPIXEL = 2000;
			bool Founded = false;
			for (int i = 0; i < WIDTH; i++)
			{
				int SUMWHITE = 0;
				for (int j = i - 14; j < i + 14; j++)
				{
					if (j < 0)
						SUMWHITE += tYELLOW[j + WIDTH];
					else
					if (j >= WIDTH)
						SUMWHITE += tYELLOW[j - WIDTH];
					else
						SUMWHITE += tYELLOW[j];
				}

				if (SUMWHITE >= MAXPIXEL)
				{
					MAXPIXEL = SUMWHITE;
					angle = -System.Math.PI + System.Math.PI * 2.0 / WIDTH * i;
					Founded = true;
				}
			}

			if (Founded)
				return true;

			// Fallback when no window reached 2000: counts WHITE pixels from mid-height upward
			// until the first non-WHITE pixel.
			int[] tWHITE = new int[WIDTH];
			for (int i = 0; i < WIDTH; i++)
			{
				tWHITE[i] = 0;
				for (int j = HEIGHT / 2, j_0 = 0; (j >= 0) && (j_0 < 1); j--)
				{
					if (tWORKPLACE[i][j] == WHITE)
						tWHITE[i]++;
					else
						j_0++;
				}
			}

			// Column i enters the score three times: once at the start and once at the first step
			// of each loop. A score of at least 1000 is required.
			MAXPIXEL = 1000;
			Founded = false;
			for (int i = 0; i < WIDTH; i++)
			{
				int TEK = tWHITE[i];
				int MIN = tWHITE[i];
				// The 13 neighbours on each side are added, each capped at the smallest value seen
				// so far outward from i. The score therefore rewards a peak that falls off
				// steadily.
				for (int j = i; j >= (i - 13); j--)
				{
					int NEK;
					if (j < 0)
						NEK = tWHITE[j + WIDTH];
					else
						if (j >= WIDTH)
						NEK = tWHITE[j - WIDTH];
					else
						NEK = tWHITE[j];
					if (NEK > MIN) NEK = MIN;
					TEK += NEK;
					MIN = NEK;
				}
				MIN = tWHITE[i];
				for (int j = i; j <= (i + 13); j++)
				{
					int NEK;
					if (j < 0)
						NEK = tWHITE[j + WIDTH];
					else
						if (j >= WIDTH)
						NEK = tWHITE[j - WIDTH];
					else
						NEK = tWHITE[j];
					if (NEK > MIN) NEK = MIN;
					TEK += NEK;
					MIN = NEK;
				}

				if (TEK >= MAXPIXEL)
				{
					MAXPIXEL = TEK;
					angle = -System.Math.PI + System.Math.PI * 2.0 / WIDTH * i;
					Founded = true;
				}
			}

			return Founded;
		}

		/// <summary>
		/// Searches angle of the first line by compar with four angles (averaging)
		/// </summary>
		/// <param name="DY"></param>
		/// <param name="tWORKPLACE"></param>
		/// <param name="angle"></param>
		/// <returns></returns>
		public static bool SearchAngleTryDY(int DY, ref byte[][] tWORKPLACE, out double angle)
		{
			angle = 0;

			int WIDTH = tWORKPLACE.GetLength(0);
			int HEIGHT = tWORKPLACE[0].GetLength(0);

			// # DOUBLED MIN
			for (int i = 0; i < WIDTH; i++)
				for (int j = 0; j < HEIGHT; j++)
					if ((tWORKPLACE[i][j] == BLACK) && (tWORKPLACE[(i + 1) % WIDTH][j] != BLACK))
						tWORKPLACE[(i + 1) % WIDTH][j] = GRAY;
			for (int i = 0; i < WIDTH; i++)
				for (int j = 0; j < HEIGHT; j++)
					if (tWORKPLACE[i][j] == GRAY)
						tWORKPLACE[i][j] = BLACK;

			// # BLACK TO BE
			for (int i = 0; i < WIDTH; i++)
				for (int j = 0; j < HEIGHT; j++)
					if (tWORKPLACE[i][j] == BLACK)
					{
						int SQUARE, minx, miny, maxx, maxy;
						PicTools2.flood_fill4(tWORKPLACE, WIDTH, HEIGHT, i, j, YELLOW,
							out SQUARE, out minx, out miny, out maxx, out maxy);

						if (SQUARE < 200)
							PicTools2.flood_fill4(tWORKPLACE, WIDTH, HEIGHT, i, j, GRAY);
					}

			// # RED STRIPPE
			int DAVLENIE = 60 * DY * 90 / 100;
			for (int i = 0; i < WIDTH; i++)
				for (int j = 0; j < HEIGHT - DY; j++)
				{
					int COUNTYELLOW = 0;
					for (int ii = 0; ii < 60; ii++)
						for (int jj = 0; jj < DY; jj++)
						{
							int tx = (i + ii) % WIDTH;
							int ty = (j + jj);
							if ((tWORKPLACE[tx][ty] == YELLOW) || (tWORKPLACE[tx][ty] == RED))
								COUNTYELLOW++;
						}
					if (COUNTYELLOW > DAVLENIE)
						for (int ii = 0; ii < 60; ii++)
							for (int jj = 0; jj < DY; jj++)
							{
								int tx = (i + ii) % WIDTH;
								int ty = (j + jj);
								if (tWORKPLACE[tx][ty] == YELLOW)
									tWORKPLACE[tx][ty] = RED;
							}
				}
			
			// A column is marked when any of its pixels is RED; the marked columns are also shown
			// as RED in the bottom row.
			bool[] MARKED = new bool[WIDTH];
			for (int i = 0; i < WIDTH; i++)
				MARKED[i] = false;

			for (int i = 0; i < WIDTH; i++)
				for (int j = 0; j < HEIGHT; j++)
				{
					MARKED[i] |= (tWORKPLACE[i][j] == RED);
				}

			for (int i = 0; i < WIDTH; i++)
				if (MARKED[i])
				{
					tWORKPLACE[i][HEIGHT - 1] = RED;
				}

			// A start is a column whose next 60 columns, itself included, are all marked and whose
			// previous 60 are all unmarked, with wrapping; up to 16 starts are kept as angles.
			int countStart = 0;
			double[] angleStart = new double[16];
			for (int i1 = 0; (i1 < WIDTH) && (countStart < 16); i1++)
			{
				bool T1 = true;
				for (int j1 = 0; T1 && (j1 < 60); j1++)
				{
					int ii1 = (i1 + j1) % WIDTH;
					T1 &= MARKED[ii1];
				}

				bool T = true;
				for (int j = 0; T && (j < 60); j++)
				{
					int ii = (i1 - 1 - j + WIDTH) % WIDTH;
					T &= !MARKED[ii];
				}

				if (T1)
				{
					if (T)
					{
						angleStart[countStart] = -System.Math.PI + System.Math.PI * 2 / WIDTH * i1;
						countStart++;
					}
				}
			}

			// An end is the mirror case: 60 unmarked columns from here on and 60 marked columns
			// just before it.
			int countEnd = 0;
			double[] angleEnd = new double[16];
			for (int i = 0; (i < WIDTH) && (countEnd < 16); i++)
			{
				bool T1 = true;
				for (int j = 0; T1 && (j < 60); j++)
				{
					int ii = (i + j) % WIDTH;
					T1 &= !MARKED[ii];
				}

				bool T = true;
				for (int j = 0; T && (j < 60); j++)
				{
					int ii = (i - 1 - j + WIDTH) % WIDTH;
					T &= MARKED[ii];
				}

				if (T)
				{
					if (T1)
					{
						angleEnd[countEnd] = -System.Math.PI + System.Math.PI * 2 / WIDTH * i;
						countEnd++;
					}
				}
			}

			// This DY succeeds only when there are 1 to 4 starts and 1 to 4 ends.
			if (countStart == 0)
				return false;
			if (countEnd == 0)
				return false;
			if (countStart > 4)
				return false;
			if (countEnd > 4)
				return false;

			// Picks the start/end pair whose span is closest to half a turn, adding 2π to END when
			// it lies before START. The angle is START shifted by half of the span's excess over
			// π. For example, START 0.0 and END 3.2 give DIFF 0.058 and an angle of 0.029.
			double MIN_DIFF = System.Math.PI * 2;
			for (int i1 = 0; i1 < countStart; i1++)
			{
				double START = angleStart[i1];
				for (int i2 = 0; i2 < countEnd; i2++)
				{
					double END = angleEnd[i2];
					if (END < START)
						END += System.Math.PI * 2;
					double DIFF = System.Math.Abs(END - START - System.Math.PI);
					if (DIFF < MIN_DIFF)
					{
						MIN_DIFF = DIFF;
						angle = START + (END - START - System.Math.PI) / 2.0;
					}
				}
			}

			// A best mismatch over 2π/100 (about 0.063 rad) fails this DY.
			if (MIN_DIFF > (System.Math.PI * 2 / 100))
				return false;

			return true;
		}

		/// <summary>
		/// Searches events of the work place zone
		/// </summary>
		/// <param name="tDATAZONE"></param>
		/// <param name="listEVENTS"></param>
		public static void SearchWorkPlaceZoneOnDisk(byte[][] tDATAZONE, out ArrayList listEVENTS)
		{
			listEVENTS = new ArrayList();

			int WIDTH = tDATAZONE.GetLength(0);
			int HEIGHT = tDATAZONE[0].GetLength(0);

			#region Убрать линию счетчика километров + ушировать черный цвет + удалить маленькие области слева
			// A black region is removed (GRAY) when it has at most 300 pixels, touches the last
			// row and starts at row 32 or lower. Every other black region is filled RED and then
			// turned back to BLACK; the temporary RED stops the scan from refilling regions it has
			// already handled.
			for (int i = 0; i < WIDTH; i++)
				for (int j = 0; j < HEIGHT; j++)
					if (tDATAZONE[i][j] == BLACK)
					{
						byte Remove = GRAY;
						byte Over = RED;
						int SQUARE, minx, miny, maxx, maxy;
						PicTools2.flood_fill4(tDATAZONE, WIDTH, HEIGHT, i, j, Remove, out SQUARE, out minx, out miny, out maxx, out maxy);
						if ((SQUARE > 300) || (maxy != (HEIGHT - 1)) || (miny < 32))
							PicTools2.flood_fill4(tDATAZONE, WIDTH, HEIGHT, i, j, Over, out SQUARE, out minx, out miny, out maxx, out maxy);
					}

			for (int i = 0; i < WIDTH; i++)
				for (int j = 0; j < HEIGHT; j++)
					if (tDATAZONE[i][j] == RED)
						tDATAZONE[i][j] = BLACK;
			#endregion

			// In a copy, black is widened by 2 columns on each side (wrapping), so nearby strokes
			// in the same row merge before their regions are measured.
			byte[][] tTMPZONE = PicTools2.Copy(tDATAZONE);
	
			for (int i = 0; i < WIDTH; i++)
				for (int j = 0; j < HEIGHT; j++)
					if (tDATAZONE[i][j] == BLACK)
					{
						int i1 = i - 1;
						int i2 = i - 2;
						int i3 = i + 1;
						int i4 = i + 2;
						if (i1 < 0) i1 += WIDTH;
						if (i2 < 0) i2 += WIDTH;
						if (i3 >= WIDTH) i3 -= WIDTH;
						if (i4 >= WIDTH) i4 -= WIDTH;
						tTMPZONE[i1][j] = BLACK;
						tTMPZONE[i2][j] = BLACK;
						tTMPZONE[i3][j] = BLACK;
						tTMPZONE[i4][j] = BLACK;
					}

			#region Найти застывший лед
			// 8-connected regions in the copy are filled RED. Regions under 100 pixels, and those
			// matching either of the two size, width-to-height ratio (d2) and fill-ratio (d3)
			// patterns within the size caps, are refilled GRAY. For example, a 40x16 region of 300
			// pixels has d2 = 2.5 and is removed.
			for (int i = 0; i < WIDTH; i++)
				for (int j = 0; j < HEIGHT; j++)
					if (tTMPZONE[i][j] == BLACK)
					{
						byte Remove = GRAY;
						byte Over = RED;
						int SQUARE, minx, miny, maxx, maxy, avgdx, avgdy, devdx, devdy;
						PicTools2.flood_fill8(tTMPZONE, WIDTH, HEIGHT, i, j, Over, out SQUARE, out minx, out miny, out maxx, out maxy,
							out avgdx, out avgdy, out devdx, out devdy);
						double w = maxx - minx + 1;
						double h = maxy - miny + 1;
						double d2 = w / h;
						double d3 = SQUARE / (w * h);
						if (SQUARE < 100)
						{
							PicTools2.flood_fill8(tTMPZONE, WIDTH, HEIGHT, i, j, Remove);
						}
						else
						if ((SQUARE > 150) && (SQUARE < 400) && (d2 > 1.8) && (d2 < 3.4))
						{
							if ((w <= 45) && (h <= 20))
							{
								PicTools2.flood_fill8(tTMPZONE, WIDTH, HEIGHT, i, j, Remove);
							}
						}
						else
						if ((SQUARE > 250) && (SQUARE < 630) && (d2 > 1.0) && (d2 < 1.6) && (d3 < 0.92))
						{
							if ((w <= 30) && (h <= 26))
							{
								PicTools2.flood_fill8(tTMPZONE, WIDTH, HEIGHT, i, j, Remove);
							}
						}
					}
			#endregion

			#region Выборка оставшихся черных кужочков
			// Pixels that were BLACK before widening take their code from the copy: RED where
			// their region was kept, GRAY where it was removed.
			for (int i = 0; i < WIDTH; i++)
				for (int j = 0; j < HEIGHT; j++)
					if (tDATAZONE[i][j] == BLACK)
						tDATAZONE[i][j] = tTMPZONE[i][j];
			#endregion

			#region Область белой зоны "спокоен" встречается на окружности 72 раза -- находит 72 фрагмента где cтена 3*3 пиксела белая или одной из пикселей черная
			// A 3x3 window (wrapping horizontally) with 9 or 8 RED pixels, or 7 RED and at most
			// one YELLOW, has its non-RED pixels set to YELLOW, which closes small holes inside
			// strokes.
			int SIZEX = 3;
			int SIZEY = 3;
			for (int i = 0; i < WIDTH; i++)
				for (int j = 0; j + (SIZEY - 1) < HEIGHT; j++)
				{
					int REDCOUNT = 0;
					int YELLOWCOUNT = 0;

					for (int ii = 0; ii < SIZEX; ii++)
					{
						int iiii = i + ii;
						if (iiii >= WIDTH) iiii -= WIDTH;
						for (int jj = 0; jj < SIZEY; jj++)
						{
							int jjjj = j + jj;
							if (tDATAZONE[iiii][jjjj] == RED)
								REDCOUNT++;
							if (tDATAZONE[iiii][jjjj] == YELLOW)
								YELLOWCOUNT++;
						}
					}

					bool Needed = false;
					if (REDCOUNT == SIZEX * SIZEY)
						Needed = true;
					if (REDCOUNT == SIZEX * SIZEY - 1)
						Needed = true;
					if ((REDCOUNT == SIZEX * SIZEY - 2) && (YELLOWCOUNT == 1))
						Needed = true;
					if ((REDCOUNT == SIZEX * SIZEY - 2) && (YELLOWCOUNT == 0))
						Needed = true;

					if (Needed)
					{
						for (int ii = 0; ii < SIZEX; ii++)
						{
							int iiii = i + ii;
							if (iiii >= WIDTH) iiii -= WIDTH;
							for (int jj = 0; jj < SIZEY; jj++)
							{
								int jjjj = j + jj;
								if (tDATAZONE[iiii][jjjj] != RED)
									tDATAZONE[iiii][jjjj] = YELLOW;
							}
						}
					}
				}
			#endregion

			#region Найти все расстояния до последней границы снизу
			// Scans each column downward for runs of RED/YELLOW. A run replaces the chosen one
			// when it is at least 6 long and no shorter than the best so far, or when it is longer
			// than 8. tBORDER holds the row just after the chosen run (HEIGHT if the run reaches
			// the bottom) and tBORDER_W its length; both stay -1 when no run qualifies.
			int[] tBORDER = new int[WIDTH];
			int[] tBORDER_W = new int[WIDTH];
			for (int i = 0; i < WIDTH; i++)
			{
				int tek = -1;
				int max = -1;
				int white = 0;
				for (int j = 0; j < HEIGHT; j++)
					if ((tDATAZONE[i][j] == RED) || (tDATAZONE[i][j] == YELLOW))
					{
						white++;
					}
					else
					{
						if (((white >= max) && (white >= 6)) || (white > 8))
						{
							tek = j;
							max = white;
						}
						white = 0;
					}
				if (((white >= max) && (white >= 6)) || (white > 8))
				{
					tek = HEIGHT;
					max = white;
				}

				tBORDER[i] = tek;
				tBORDER_W[i] = max;
			}
			#endregion

			#region Для выравнивания сбитых границ
			// Splits the columns into 16 blocks of WIDTH/16 + 1 (the last one wraps). In a block
			// with more than 2 borders at row 28 or deeper, borders greater than the rounded mean
			// plus 2 are set to the mean. For example, 30, 31, 30 and 40 give a mean of 33, and 40
			// becomes 33.
			int BLOCKS = 16;
			int k = WIDTH / BLOCKS + 1;
			for (int i = 0; i < BLOCKS; i++)
			{
				int AVG = 0;
				int count = 0;
				for (int j = 0; j < k; j++)
				{
					int index = (i * k + j) % WIDTH;
					if (tBORDER[index] >= 28)
					{
						AVG += tBORDER[index];
						count++;
					}
				}

				if (count > 2)
				{
					AVG = (int)System.Math.Round((double)AVG / (double)count);

					for (int j = 0; j < k; j++)
					{
						int index = (i * k + j) % WIDTH;
						if (tBORDER[index] > AVG + 2)
							tBORDER[index] = AVG;
					}
				}
			}
			#endregion

			#region Для записм положения самой короткой линии - события
			// Shifts each column down by HEIGHT - border so the border lands on the bottom edge,
			// filling the rows freed at the top with WHITE. For example, HEIGHT 60 and border 45
			// move row 10 to row 25.
			for (int i = 0; i < WIDTH; i++)
			{
				int VALUE = tBORDER[i];
				if (VALUE != -1)
				{
					int BLACKHEIGHT = HEIGHT - VALUE;
					// Only a shift of at most 24 rows is applied, and one over 20 only if
					// the run is longer than 16. Other columns are left unshifted.
					if (((BLACKHEIGHT > 20) && (tBORDER_W[i] <= 16)) || (BLACKHEIGHT > 24))
						BLACKHEIGHT = 0;

					for (int j = HEIGHT - 1; j >= BLACKHEIGHT; j--)
						tDATAZONE[i][j] = tDATAZONE[i][j - BLACKHEIGHT];
					for (int j = BLACKHEIGHT - 1; j >= 0; j--)
						tDATAZONE[i][j] = WHITE;
				}
			}
			#endregion

			#region сделать плавные переходы
			// Looks at the bottom 28 rows, scanning upward and stopping after 3 consecutive
			// non-stroke pixels. The bottom 9 rows, the 9 above them and the next 9 are counted
			// separately. The highest band with enough stroke pixels wins: the top band gives
			// drive, the middle gives work, the bottom (7 or more) gives availability, and
			// otherwise rest. The code is written into the first rows of the column.
			for (int i = 0; i < WIDTH; i++)
			{
				int COUNT_COUNTBLACK = 0;
				int COUNT_COUNTGREEN = 0;
				int COUNT_COUNTORANGE = 0;

				int SUMW = 0;
				for (int j = HEIGHT - 1, j_0 = HEIGHT - 1 - 27; j >= j_0; j--)
				{
					if ((tDATAZONE[i][j] == RED) || (tDATAZONE[i][j] == YELLOW))
					{
						if (j > (j_0 + 9 + 9))
							COUNT_COUNTBLACK++;
						else
							if (j > (j_0 + 9))
							COUNT_COUNTGREEN++;
						else
							if (j > j_0)
							COUNT_COUNTORANGE++;
						SUMW = 0;
					}
					else
					{
						SUMW++;
						if (SUMW == 3)
							break;
					}
				}

				bool T1 = (COUNT_COUNTBLACK >= 7);
				bool T2 = (COUNT_COUNTGREEN >= 6);
				bool T3 = (COUNT_COUNTORANGE >= 6);

				byte ACTIVITY = COLOR_REST;

				if (T3)
					ACTIVITY = COLOR_DRIVE;
				else if (T2)
					ACTIVITY = COLOR_WORK;
				else if (T1)
					ACTIVITY = COLOR_AVIABILITY;

				tDATAZONE[i][0] = ACTIVITY;
				tDATAZONE[i][1] = ACTIVITY;
				tDATAZONE[i][2] = ACTIVITY;
				tDATAZONE[i][4] = ACTIVITY;
			}
			#endregion

			// Smooths single-column outliers in row 0. A column that is not drive and differs from
			// both neighbours takes their code when they agree, drive if either neighbour is
			// drive, and otherwise the left code. Columns change in place from left to right, so
			// the left neighbour may already be smoothed.
			for (int i = 0; i < WIDTH; i++)
			{
				int x1 = i;
				int xL = i - 1;
				int xR = i + 1;
				if (xL < 0) xL += WIDTH;
				if (xR >= WIDTH) xR -= WIDTH;

				byte S1 = tDATAZONE[x1][0];
				byte SL = tDATAZONE[xL][0];
				byte SR = tDATAZONE[xR][0];

				if ((S1 != COLOR_DRIVE) && (S1 != SL) && (S1 != SR))
				{
					if (SL == SR)
					{
						tDATAZONE[x1][0] = SL;
						tDATAZONE[x1][1] = SL;
						tDATAZONE[x1][2] = SL;
					}
					else
						if ((SL == COLOR_DRIVE) || (SR == COLOR_DRIVE))
					{
						tDATAZONE[x1][0] = COLOR_DRIVE;
						tDATAZONE[x1][1] = COLOR_DRIVE;
						tDATAZONE[x1][2] = COLOR_DRIVE;
					}
					else
					{
						tDATAZONE[x1][0] = SL;
						tDATAZONE[x1][1] = SL;
						tDATAZONE[x1][2] = SL;
					}
				}
			}

			#region Найти все события? записать в массив событий
			// Starting from the last column makes the comparison wrap, so a change at column 0 is
			// caught, and a strip with a single code throughout yields no events.
			byte old = tDATAZONE[WIDTH - 1][0];
			int oldminute = -1;
			for (int i = 0; i < WIDTH; i++)
			{
				byte tek = tDATAZONE[i][0];
				if (tek != old)
				{
					EventTypes event_type = EventTypes.Invalid;

					switch (tek)
					{
						case COLOR_REST: event_type = EventTypes.Rest; break;
						case COLOR_DRIVE: event_type = EventTypes.Drive; break;
						case COLOR_WORK: event_type = EventTypes.Work; break;
						case COLOR_AVIABILITY: event_type = EventTypes.Aviability; break;
					}

					// The column's angle is rounded to a minute through DateTools; a Rest event on
					// the same minute as the previous event is moved one minute later before being
					// converted back to an angle.
					double angle = (-System.Math.PI + 2 * System.Math.PI * i / WIDTH);
					int tekminute = DateTools.MyAngleToMinute(angle);
					if ((tekminute == oldminute) && (event_type == EventTypes.Rest))
						tekminute += 1;
					oldminute = tekminute;
					angle = DateTools.MyMinuteToAngle(tekminute);
					listEVENTS.Add(new DiskEvent(event_type, angle));
				}
				old = tek;
			}
			#endregion
		}

		public static void SearchSpeedZoneOnDisk(byte[][] tDATAZONE, ref ArrayList listOVERSPEED)
		{
		}

		/// <summary>
		/// Each count runs on PicTools2.Copy of the input with the black and white thresholds
		/// given; the marks of whichever count ran last are written back into tDATAZONE.
		/// </summary>
		public static void SearchKilometerZoneOnDisk(byte[][] tDATAZONE, out int KILOMETER)
		{
			int SUMNB;
			byte[][] tDATAZONE1 = PicTools2.Copy(tDATAZONE);
			SearchKilometerZoneOnDisk(tDATAZONE1, 14, 8, out KILOMETER, out SUMNB);

			if (KILOMETER >= 25)
			{
				// Confidence check: with fewer than 16 counted marks per 5 km on average, the
				// count is redone with the looser thresholds 12 and 10. For example, KILOMETER 30
				// and SUMNB 84 give 84 / 6 = 14, so it reruns. KILOMETER is at least 25 here, so
				// the divisor is never zero.
				if (SUMNB / (KILOMETER / 5) < 16)
				{
					tDATAZONE1 = PicTools2.Copy(tDATAZONE);
					SearchKilometerZoneOnDisk(tDATAZONE1, 12, 10, out KILOMETER, out SUMNB);
				}
			}

			PicTools2.Copy(tDATAZONE1, tDATAZONE);
		}

		/// <summary>
		/// Counts kilometer marks by walking the columns in two alternating phases: one counts rows
		/// that newly turn BLUE, the other counts rows that newly leave BLUE. KILOMETER grows by 5
		/// per completed black phase, and SUMNB is the total number of rows counted in those
		/// phases.
		/// </summary>
		private static void SearchKilometerZoneOnDisk(byte[][] tDATAZONE, int limNB, int limNW, out int KILOMETER, out int SUMNB)
		{
			KILOMETER = 0;
			SUMNB = 0;

			int WIDTH = tDATAZONE.GetLength(0);
			int HEIGHT = tDATAZONE[0].GetLength(0);

			byte[][] tTMPZONE = PicTools2.Copy(tDATAZONE);
	
			// In a copy, every BLACK pixel also blackens its four neighbours, wrapping
			// horizontally and clamping at the top and bottom rows.
			for (int i = 0; i < WIDTH; i++)
				for (int j = 0; j < HEIGHT; j++)
					if (tDATAZONE[i][j] == BLACK)
					{
						int i1 = i - 1;
						int i2 = i + 1;
						int j1 = j - 1;
						int j2 = j + 1;
						if (i1 < 0) i1 += WIDTH;
						if (i2 >= WIDTH) i2 -= WIDTH;
						if (j1 < 0) j1 = 0;
						if (j2 >= HEIGHT) j2 = HEIGHT - 1;

						tTMPZONE[i][j1] = BLACK;
						tTMPZONE[i1][j] = BLACK;
						tTMPZONE[i2][j] = BLACK;
						tTMPZONE[i][j2] = BLACK;
					}

			#region Найти застывший лед
			// 8-connected regions in the copy are filled BLUE; those under 100 pixels are refilled
			// GRAY.
			for (int i = 0; i < WIDTH; i++)
				for (int j = 0; j < HEIGHT; j++)
					if (tTMPZONE[i][j] == BLACK)
					{
						byte Remove = GRAY;
						byte Over = BLUE;
						int SQUARE, minx, miny, maxx, maxy;
						PicTools2.flood_fill8(tTMPZONE, WIDTH, HEIGHT, i, j, Over, out SQUARE, out minx, out miny, out maxx, out maxy);
						if (SQUARE < 100)
							PicTools2.flood_fill8(tTMPZONE, WIDTH, HEIGHT, i, j, Remove);
					}
			#endregion

			#region Выборка оставшихся черных кужочков
			for (int i = 0; i < WIDTH; i++)
				for (int j = 0; j < HEIGHT; j++)
					if (tDATAZONE[i][j] == BLACK)
						tDATAZONE[i][j] = tTMPZONE[i][j];
			#endregion

			#region Подсчет километровых отметок
			// Only rows 12 to HEIGHT - 13 are tracked. tLINEBLACK and tLINEWHITE record which rows
			// have already been counted in the current phase, so each row adds at most one to NB
			// or NW per phase.
			int TOP = 12;
			int BOTTOM = HEIGHT - 12;
			byte[] tLINEBLACK = new byte[HEIGHT];
			byte[] tLINEWHITE = new byte[HEIGHT];
			for (int j = TOP; j < BOTTOM; j++)
				tLINEBLACK[j] = WHITE;
			for (int j = TOP; j < BOTTOM; j++)
				tLINEWHITE[j] = BLACK;

			int NB = 0;
			int NW = 0;
			bool SearchBlack = true;
			// Rows counted for the first time are painted YELLOW in the black phase and GREEN in
			// the white phase. Reaching limNB rows completes a mark: it adds 5, paints rows 0 to 2
			// of the column RED and switches to the white phase. Reaching limNW rows switches
			// back. NW only grows in the white phase, so the second check cannot fire during a
			// black phase.
			for (int i = 0; i < WIDTH; i++)
			{
				for (int j = TOP; j < BOTTOM; j++)
				{
					if (SearchBlack)
					{
						if ((tDATAZONE[i][j] == BLUE) && (tLINEBLACK[j] != BLUE))
						{
							tLINEBLACK[j] = BLUE;
							NB++;
							tDATAZONE[i][j] = YELLOW;
						}
					}
					else
					if ((tDATAZONE[i][j] != BLUE) && (tLINEWHITE[j] != WHITE))
					{
						tLINEWHITE[j] = WHITE;
						NW++;
						tDATAZONE[i][j] = GREEN;
					}
				}

				if (NB >= limNB)
				{
					SUMNB += NB;
					KILOMETER += 5;
					tDATAZONE[i][0] = RED;
					tDATAZONE[i][1] = RED;
					tDATAZONE[i][2] = RED;
					for (int j = TOP; j < BOTTOM; j++)
						tLINEBLACK[j] = WHITE;
					for (int j = TOP; j < BOTTOM; j++)
						tLINEWHITE[j] = BLACK;
					NB = 0;
					NW = 0;
					SearchBlack = false;
				}

				if (NW >= limNW)
				{
					for (int j = TOP; j < BOTTOM; j++)
						tLINEBLACK[j] = WHITE;
					for (int j = TOP; j < BOTTOM; j++)
						tLINEWHITE[j] = BLACK;
					NB = 0;
					NW = 0;
					SearchBlack = true;
				}
			}
			#endregion
		}
	}
}
