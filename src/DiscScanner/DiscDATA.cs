/*
 * Holds one scanned disc record: driver, dates, places, vehicles, the rotated disc images,
 * detected activity events and the marks an operator adds (borders, ferries, conditions, shifts,
 * fines). A record is built in one of three ways: from fresh scan results, from a saved folder of
 * PNG images plus a versioned binary data file, or from events alone. The first path and every
 * edit that calls SaveToFile write the folder back as PNGs and data_v11.bin. Events are kept
 * twice, as an automatic list and an edited copy, with an undo stack of edited snapshots between
 * them. ToXML turns the record into XML, and SetByXML reads header fields and fine codes back from
 * such XML before saving. A static lock serialises loading, saving and the events-only constructor
 * across all instances.
 */
using System;
using System.Collections;
using System.IO;
using System.Text;
using System.Drawing;

namespace DiscScanner
{
	public class DiscDATA
	{
		// JEGYZŐKÖNYV
		public string Source = "";				
		/// <summary>
		/// Folder prefix to which file names such as image_rotate.png and data_v11.bin are appended
		/// with no separator, so it must already end with one.
		/// </summary>
		public string SavingPath = "";			
		/// <summary>
		/// Stored in the data file from version 8 on and echoed into the XML scanned element.
		/// </summary>
		public string scanned = "";		
		public string image_id = "";
		/// <summary>
		/// Written to and read from the data file from version 2 on; AddBackSide and DeleteBackSide
		/// set it back to true whenever the images change.
		/// </summary>
		public bool image_send = true;
		public string driver_id = "";
		public string driver_name = "";
		public bool crew = false;
		public bool empty = false;
		/// <summary>
		/// Date fields start at BaseDate; SetByXML raises any earlier parsed date to BaseDate and
		/// caps dates lying too far after today.
		/// </summary>
		public DateTime start_date = myshared.MyAetrDate.BaseDate;
		/// <summary>
		/// Holds a full date and time; ToXML and the event-time helpers take its minute of day as
		/// the split point between start_date and finish_date.
		/// </summary>
		public DateTime start_time = myshared.MyAetrDate.BaseDate;
		public DateTime finish_date = myshared.MyAetrDate.BaseDate;
		public string start_location1 = "";
		public string start_location2 = "";
		public string start_location3 = "";
		public string finish_location1 = "";
		public string finish_location2 = "";
		public string finish_location3 = "";
		/// <summary>
		/// Country codes default to NOCOUNTRY, which ToXML also writes for empty discs and uses to
		/// pick the last filled finish country.
		/// </summary>
		public int start_country1 = Country.NOCOUNTRY;
		public int start_country2 = Country.NOCOUNTRY;
		public int start_country3 = Country.NOCOUNTRY;
		public int finish_country1 = Country.NOCOUNTRY;
		public int finish_country2 = Country.NOCOUNTRY;
		public int finish_country3 = Country.NOCOUNTRY;
		public string vehicle1 = "";
		public string vehicle2 = "";
		public string vehicle3 = "";
		public string trailer1 = "";
		public string trailer2 = "";
		public string trailer3 = "";
		public string start_odometer1 = "";
		public string start_odometer2 = "";
		public string start_odometer3 = "";
		public string finish_odometer1 = "";
		public string finish_odometer2 = "";
		public string finish_odometer3 = "";
		public string remarks = "";
		/// <summary>
		/// Front side of the rotated disc, kept apart from the combined image so that AddBackSide
		/// and DeleteBackSide can rebuild bitmaprotate_original from it.
		/// </summary>
		public Bitmap bitmaprotate_frontside;			
		public Bitmap bitmaprotate_backside = null;			
		/// <summary>
		/// Image saved as image_rotate.png: the front and back combined when duplex, otherwise a
		/// copy of the front. Loading splits it again when it is wider than tall.
		/// </summary>
		public Bitmap bitmaprotate_original = null;			
		public Bitmap bitmapcenter_frontside;			
		/// <summary>
		/// A 104 by 104 pixel, 24-bit RGB resize of the centre image.
		/// </summary>
		public Bitmap bitmapicon_frontside;
		public Bitmap bitmapspeed_frontside;
		/// <summary>
		/// True when a back side bitmap is present.
		/// </summary>
		public bool duplex;
		/// <summary>
		/// Zoom factors start at 1 and are forced back to 1 when a loaded file holds 0.
		/// </summary>
		public int ZOOMIMG = 1;
		public int ZOOMSPEED = 1;
		public int Kilometer;
		/// <summary>
		/// List of Shaping2.Overspeed items; only the begin and end angle, limit, maximum and
		/// average speed survive a save.
		/// </summary>
		public ArrayList overspeeds;
		public bool postponed = false;
		/// <summary>
		/// Events as handed in by the caller or loaded from file; exported as events_automatic and
		/// used as the reset source for events2.
		/// </summary>
		public ArrayList events1;				
		/// <summary>
		/// Editable deep copy of events1; it feeds events_modified, the places block and the first
		/// and latest event times.
		/// </summary>
		public ArrayList events2;				
		/// <summary>
		/// Stack of ArrayList snapshots of events2, newest at index 0; SaveEvents pushes and
		/// UndoEvents pops.
		/// </summary>
		public ArrayList undo;
		/// <summary>
		/// Zoom centres default to half the width and height of the centre and speed images, and
		/// they are saved together with the zoom factors.
		/// </summary>
		public int ZOOMIMGCX;
		public int ZOOMIMGCY;
		public int ZOOMSPEEDCX;
		public int ZOOMSPEEDCY;
		/// <summary>
		/// Static, so every DiscDATA instance shares one lock and only one save or load runs at a
		/// time across all of them.
		/// </summary>
		private static readonly Object objLock = new Object();
		/// <summary>
		/// Marks carry a disc angle in radians; the Del and Find methods compare angles within one
		/// degree and across the 2π wrap.
		/// </summary>
		public struct stBorder
		{
			public double angle;
			public int country;
			public stBorder(double angle, int country)
			{
				this.angle = angle;
				this.country = country;
			}
		}
		public struct stFerry
		{
			public double angle;
			public stFerry(double angle)
			{
				this.angle = angle;
			}
		}
		public struct stSpecificCondition
		{
			public double angle;
			public string condition;
			public stSpecificCondition(double angle, string condition)
			{
				this.angle = angle;
				this.condition = condition;
			}
		}
		/// <summary>
		/// At most one shift per condition string is kept, because AddShift refuses a repeat.
		/// </summary>
		public struct stShift
		{
			public double angle;
			public string condition;
			public stShift(double angle, string condition)
			{
				this.angle = angle;
				this.condition = condition;
			}
		}
		/// <summary>
		/// Fines carry only a code and no angle; they are exported as fine items and replaced as a
		/// whole by SetByXML.
		/// </summary>
		public struct stFine
		{
			public int code;
			public stFine(int code)
			{
				this.code = code;
			}
		}
		/// <summary>
		/// Mark lists, created empty by the scan and folder constructors; the events-only
		/// constructor leaves all of them unset except listSpecificCondition.
		/// </summary>
		public ArrayList listBorder;
		public ArrayList listFerry;
		public ArrayList listSpecificCondition;
		public ArrayList listShift;
		public ArrayList listFine;
		/// <summary>
		/// Builds a record from fresh scan output and saves it at once, images included. Every
		/// input bitmap is copied, so the caller may dispose its own. The events list is stored as
		/// events1 by reference and deep-copied into events2.
		/// </summary>
		public DiscDATA(string Source, string SavingPath, string image_id, string scanned,
			Bitmap bitmaprotate_frontside, Bitmap bitmaprotate_backside,
			Bitmap bitmapcenter_frontside, Bitmap bitmapspeed_frontside,
			ArrayList events, bool postponed,
			int Kilometer, ArrayList overspeeds,
			double angle)
		{
			this.Source = Source;
			this.SavingPath = SavingPath;
			this.image_id = image_id;
			this.scanned = scanned;
			// A back side makes the record duplex: both sides are copied and also combined into
			// bitmaprotate_original, which is the image that reaches disk.
			if (bitmaprotate_backside != null)
			{
				this.duplex = true;
				this.bitmaprotate_frontside = new Bitmap(bitmaprotate_frontside);
				this.bitmaprotate_backside = new Bitmap(bitmaprotate_backside);
				// Combines the caller's original bitmaps, not the copies just made.
				PicTools2.CombineBitmap(bitmaprotate_frontside, bitmaprotate_backside, out this.bitmaprotate_original);
			}
			else
			{
				this.duplex = false;
				this.bitmaprotate_frontside = new Bitmap(bitmaprotate_frontside);
				this.bitmaprotate_backside = null;
				this.bitmaprotate_original = new Bitmap(bitmaprotate_frontside);
			}
			this.postponed = postponed;
			this.bitmapcenter_frontside = new Bitmap(bitmapcenter_frontside);
			this.bitmapspeed_frontside = new Bitmap(bitmapspeed_frontside);
			// The icon is derived from the caller's centre bitmap rather than loaded.
			this.bitmapicon_frontside = PicTools2.ResizeToPixelFormat(bitmapcenter_frontside, 104, 104, System.Drawing.Imaging.PixelFormat.Format24bppRgb);
			this.events1 = events;
			this.events2 = new ArrayList();
			CopyEvents(ref this.events1, ref this.events2);
			this.Kilometer = Kilometer;
			this.overspeeds = overspeeds;
			this.undo = new ArrayList();
			// Integer halves, so odd sizes round down: a width of 1001 gives a centre of 500.
			this.ZOOMIMGCX = bitmapcenter_frontside.Width / 2;
			this.ZOOMIMGCY = bitmapcenter_frontside.Height / 2;
			this.ZOOMSPEEDCX = bitmapspeed_frontside.Width / 2;
			this.ZOOMSPEEDCY = bitmapspeed_frontside.Height / 2;
			this.listBorder = new ArrayList();
			this.listFerry = new ArrayList();
			this.listSpecificCondition = new ArrayList();
			this.listShift = new ArrayList();
			this.listFine = new ArrayList();
			// Writes all four PNGs and a fresh data_v11.bin before the constructor returns, so the
			// folder exists as soon as the record does.
			SaveToFile(true);
		}

		/// <summary>
		/// Rebuilds a record from a saved folder. With flgImages the PNGs are loaded; missing
		/// centre, speed or icon images are regenerated from image_rotate.png, which itself must
		/// exist. The highest-versioned data file present is then read field by field, and fields
		/// its version did not carry are skipped.
		/// </summary>
		public DiscDATA(string SavingPath, bool flgImages, DataDiscScanner DATA)
		{
			lock (objLock)
			{
				this.SavingPath = SavingPath;
				if (flgImages)
				{
					// Each PNG is copied into a new Bitmap and the file-backed one is disposed at
					// once, so the file is not held open and SaveToFile can overwrite it later.
					using (Bitmap image_frontside = new Bitmap(SavingPath + @"image_rotate.png"))
					{
						bitmaprotate_original = new Bitmap(image_frontside);
						// A wider-than-tall image is taken to hold both sides and is split; a
						// portrait or square one is a single front side.
						if (bitmaprotate_original.Width > bitmaprotate_original.Height)
						{
							PicTools2.SeverBitmap(bitmaprotate_original, out bitmaprotate_frontside, out bitmaprotate_backside);
						}
						else
						{
							bitmaprotate_frontside = new Bitmap(bitmaprotate_original);
							bitmaprotate_backside = null;
						}
					}
					// Any failure to load the centre PNG, such as a missing file, falls back to
					// cutting the centre from the rotated image.
					try {
						using (Bitmap image_center_frontside = new Bitmap(SavingPath + @"image_center.png")) bitmapcenter_frontside = new Bitmap(image_center_frontside);
					}
					catch
					{
						// B is PercentCenter percent of A, and the cut is passed (A-B)/2 twice and
						// B twice; with PercentCenter at 50 that is 373, 373, 746 and 746.
						int A = 1492;
						int B = A * Shaping2.PercentCenter / 100;
						int[][] DATA1 = PicTools2.BitmapToArray(bitmaprotate_original);
						int[][] DATA2 = PicTools2.Cut(DATA1, (A-B)/2, (A-B)/2, B, B);
						bitmapcenter_frontside = PicTools2.ArrayToBitmap(DATA2);
					}
					// Same fallback for the speed image, cut from the rotated image between the
					// speed radii at angle 0.
					try {
						using (Bitmap speed_frontside = new Bitmap(SavingPath + @"image_speed.png")) bitmapspeed_frontside = new Bitmap(speed_frontside);
					}
					catch 
					{
						int[][] DATA1 = PicTools2.BitmapToArray(bitmaprotate_original);
						int[][] DATA2 = PicTools2.ArcCut(DATA1, Shaping2.R1_SPEED, Shaping2.R2_SPEED, 0d);
						bitmapspeed_frontside = PicTools2.ArrayToBitmap(DATA2);
					}
					// A missing icon is rebuilt from the centre image, which by this point has
					// been loaded or regenerated.
					try
					{
						using (Bitmap icon_frontside = new Bitmap(SavingPath + @"image_icon.png")) bitmapicon_frontside = new Bitmap(icon_frontside);
					}
					catch
					{
						bitmapicon_frontside = PicTools2.ResizeToPixelFormat(bitmapcenter_frontside, 104, 104, System.Drawing.Imaging.PixelFormat.Format24bppRgb);
					}
					// Duplex follows the images here; the stored flag read below can only turn it
					// on, not off.
					duplex = (bitmaprotate_backside != null);
				}
				// Checks each known file name in rising order so the highest version present wins:
				// with data_v3.bin and data_v7.bin both present, version 7 is read. With none
				// present FILEBINARY stays empty and File.Open throws.
				int version = 0;
				string FILEBINARY = "";
				if (File.Exists(SavingPath + @"data.bin"))
				{
					version = 1;
					FILEBINARY = SavingPath + @"data.bin";
				}
				if (File.Exists(SavingPath + @"data_v2.bin"))
				{
					version = 2;
					FILEBINARY = SavingPath + @"data_v2.bin";
				}
				if (File.Exists(SavingPath + @"data_v3.bin"))
				{
					version = 3;
					FILEBINARY = SavingPath + @"data_v3.bin";
				}
				if (File.Exists(SavingPath + @"data_v4.bin"))
				{
					version = 4;
					FILEBINARY = SavingPath + @"data_v4.bin";
				}
				if (File.Exists(SavingPath + @"data_v5.bin"))
				{
					version = 5;
					FILEBINARY = SavingPath + @"data_v5.bin";
				}
				if (File.Exists(SavingPath + @"data_v6.bin"))
				{
					version = 6;
					FILEBINARY = SavingPath + @"data_v6.bin";
				}
				if (File.Exists(SavingPath + @"data_v7.bin"))
				{
					version = 7;
					FILEBINARY = SavingPath + @"data_v7.bin";
				}
				if (File.Exists(SavingPath + @"data_v8.bin"))
				{
					version = 8;
					FILEBINARY = SavingPath + @"data_v8.bin";
				}
				if (File.Exists(SavingPath + @"data_v9.bin"))
				{
					version = 9;
					FILEBINARY = SavingPath + @"data_v9.bin";
				}
				if (File.Exists(SavingPath + @"data_v10.bin"))
				{
					version = 10;
					FILEBINARY = SavingPath + @"data_v10.bin";
				}
				if (File.Exists(SavingPath + @"data_v11.bin"))
				{
					version = 11;
					FILEBINARY = SavingPath + @"data_v11.bin";
				}
				// Fields are read in the order SaveToFile writes them. Each version gate must
				// match the version in which its field was added, or every later read would be
				// misaligned.
				using (BinaryReader read = new BinaryReader(File.Open(FILEBINARY, FileMode.Open)))
				{
					// Version 6 and later files start with the duplex flag.
					if (version >= 6)
					{
						bool duplex2 = read.ReadBoolean();
						if (this.duplex == false)
						{
							this.duplex = duplex2;
						}
					}
					// Fields missing from older versions keep their initializer values; a version
					// 1 file, for example, leaves image_id empty and image_send true.
					if (version >= 2)
					{
						image_id = read.ReadString();
					}
					if (version >= 2)
					{
						image_send = read.ReadBoolean();
					}
					if (version >= 8)
					{
						scanned = read.ReadString();
					}
					if (version >= 9)
					{
						postponed = read.ReadBoolean();
					}
					if (version >= 10)
					{
						empty = read.ReadBoolean();
					}
					// These fields exist in every version, so they are read without a version
					// check.
					driver_id = read.ReadString();
					driver_name = read.ReadString();
					crew = read.ReadBoolean();
					// Dates are stored as tick counts; the rebuilt DateTime has Kind Unspecified,
					// which LocalToUtc then treats as local time.
					start_date = new DateTime(read.ReadInt64());
					start_time = new DateTime(read.ReadInt64());
					finish_date = new DateTime(read.ReadInt64());
					start_location1 = read.ReadString();
					start_location2 = read.ReadString();
					start_location3 = read.ReadString();
					finish_location1 = read.ReadString();
					finish_location2 = read.ReadString();
					finish_location3 = read.ReadString();
					start_country1 = read.ReadInt32();
					start_country2 = read.ReadInt32();
					start_country3 = read.ReadInt32();
					finish_country1 = read.ReadInt32();
					finish_country2 = read.ReadInt32();
					finish_country3 = read.ReadInt32();
					vehicle1 = read.ReadString();
					vehicle2 = read.ReadString();
					vehicle3 = read.ReadString();
					trailer1 = read.ReadString();
					trailer2 = read.ReadString();
					trailer3 = read.ReadString();
					start_odometer1 = read.ReadString();
					start_odometer2 = read.ReadString();
					start_odometer3 = read.ReadString();
					finish_odometer1 = read.ReadString();
					finish_odometer2 = read.ReadString();
					finish_odometer3 = read.ReadString();
					remarks = read.ReadString();
					if (version >= 4)
					{
						Kilometer = read.ReadInt32();
					}
					if (version >= 5)
					{
						Source = read.ReadString();
					}
					// Overspeed records exist from version 7 on; older files give an empty list.
					overspeeds = new ArrayList();
					if (version >= 7)
					{
						int Count = read.ReadInt32();
						for (int i = 0; i < Count; i++)
						{
							double angle_begin = read.ReadDouble();
							double angle_end = read.ReadDouble();
							int speed_limit = read.ReadInt32();
							int speed_max = read.ReadInt32();
							int speed_avg = read.ReadInt32();
							overspeeds.Add(new Shaping2.Overspeed(angle_begin, angle_end, speed_limit, speed_max, speed_avg));
						}
					}
					// The driver id just read is replaced by what DATA.GetDriverId returns for the
					// loaded driver name.
					driver_id = DATA.GetDriverId(driver_name);
					// Each event list is an Int32 count followed by that many type-and-angle
					// pairs; the undo stack nests one such list per snapshot.
					events1 = new ArrayList();
					int events1_count = read.ReadInt32();
					for (int i = 0; i < events1_count; i++)
					{
						Shaping2.EventTypes Type = (Shaping2.EventTypes)read.ReadInt32();
						double Angle = read.ReadDouble();
						events1.Add(new Shaping2.DiskEvent(Type, Angle));
					}
					events2 = new ArrayList();
					int events2_count = read.ReadInt32();
					for (int i = 0; i < events2_count; i++)
					{
						Shaping2.EventTypes Type = (Shaping2.EventTypes)read.ReadInt32();
						double Angle = read.ReadDouble();
						events2.Add(new Shaping2.DiskEvent(Type, Angle));
					}
					undo = new ArrayList();
					int count = read.ReadInt32();
					for (int i = 0; i < count; i++)
					{
						ArrayList events = new ArrayList();
						int count2 = read.ReadInt32();
						for (int j = 0; j < count2; j++)
						{
							Shaping2.EventTypes Type = (Shaping2.EventTypes)read.ReadInt32();
							double Angle = read.ReadDouble();
							events.Add(new Shaping2.DiskEvent(Type, Angle));
						}
						undo.Add(events);
					}
					// A stored zoom of 0 is treated as 1, so later code never sees a zero factor.
					ZOOMIMG = read.ReadInt32();
					ZOOMIMGCX = read.ReadInt32();
					ZOOMIMGCY = read.ReadInt32();
					if (ZOOMIMG == 0)
					{
						ZOOMIMG = 1;
					}
					// Files older than version 7 carry no speed zoom, which leaves ZOOMSPEED at 1
					// and its centre at 0.
					if (version >= 7)
					{
						ZOOMSPEED = read.ReadInt32();
						ZOOMSPEEDCX = read.ReadInt32();
						ZOOMSPEEDCY = read.ReadInt32();
						if (ZOOMSPEED  == 0)
						{
							ZOOMSPEED = 1;
						}
					}
					// This boolean slot matches the constant true that SaveToFile writes after the
					// zoom values; reading it keeps the stream position in step.
					bool SAVED_flgShowBitmapSpeed = read.ReadBoolean();
					listBorder = new ArrayList();
					int listBorder_Count = read.ReadInt32();
					for (int i = 0; i < listBorder_Count; i++)
					{
						double angle = read.ReadDouble();
						int country = read.ReadInt32();
						listBorder.Add(new stBorder(angle, country));
					}
					listFerry = new ArrayList();
					int listFerry_Count = read.ReadInt32();
					for (int i = 0; i < listFerry_Count; i++)
					{
						double angle = read.ReadDouble();
						listFerry.Add(new stFerry(angle));
					}
					// Fines start at version 3, specific conditions at version 5 and shifts at
					// version 11. Each list is created empty first, so older files still get a
					// usable list.
					listFine = new ArrayList();
					if (version >= 3)
					{
						int listFine_Count = read.ReadInt32();
						for (int i = 0; i < listFine_Count; i++)
						{
							int code = read.ReadInt32();
							listFine.Add(new stFine(code));
						}
					}
					listSpecificCondition = new ArrayList();
					if (version >= 5)
					{
						int listSpecificCondition_Count = read.ReadInt32();
						for (int i = 0; i < listSpecificCondition_Count; i++)
						{
							double angle = read.ReadDouble();
							string condition = read.ReadString();
							listSpecificCondition.Add(new stSpecificCondition(angle, condition));
						}
					}
					listShift = new ArrayList();
					if (version >= 11)
					{
						int listShift_Count = read.ReadInt32();
						for (int i = 0; i < listShift_Count; i++)
						{
							double angle = read.ReadDouble();
							string condition = read.ReadString();
							listShift.Add(new stShift(angle, condition));
						}
					}
				}
			}
		}
		/// <summary>
		/// Lightweight record built from events and optional specific conditions, with no images
		/// and no save. listBorder, listFerry, listShift, listFine and undo stay null, so
		/// SaveToFile, the mark methods and the undo methods need those lists set first; ToXML
		/// allows for the null mark lists.
		/// </summary>
		public DiscDATA(string Source, ArrayList events, ArrayList specific_conditions)
		{
			lock (objLock)
			{
				this.Source = Source;
				this.events1 = events;
				this.events2 = new ArrayList();
				CopyEvents(ref this.events1, ref this.events2);
				// A null argument leaves listSpecificCondition null rather than empty.
				if (specific_conditions != null)
				{
					this.listSpecificCondition = specific_conditions;
				}
			}
		}
		#region File
		/// <summary>
		/// Makes the record duplex with a copy of the given back side, rebuilds the combined image
		/// from the current front, and saves with images forced.
		/// </summary>
		public void AddBackSide(Bitmap bitmaprotate_backside)
		{
			duplex = true;
			this.bitmaprotate_backside = new Bitmap(bitmaprotate_backside);
			// Combines using the argument itself; the copy stored above is the one that is kept.
			PicTools2.CombineBitmap(bitmaprotate_frontside, bitmaprotate_backside, out bitmaprotate_original);
			image_send = true;
			SaveToFile(true);
		}
		/// <summary>
		/// Reverts to a single-sided record: the combined image becomes a copy of the front, and
		/// everything is saved again with images forced.
		/// </summary>
		public void DeleteBackSide()
		{
			duplex = false;
			bitmaprotate_original = new Bitmap(bitmaprotate_frontside);
			bitmaprotate_backside = null;
			image_send = true;
			SaveToFile(true);
		}
		/// <summary>
		/// Writes the record to SavingPath. Images are written when forced or when their file is
		/// missing. The data file is always rewritten as data_v11.bin after every versioned data
		/// file is deleted. The lock keeps two saves from interleaving their file writes.
		/// </summary>
		public void SaveToFile(bool force_save_image)
		{
			lock (objLock)
			{
				// Creates the folder on the first save so the writes below have a directory to
				// write into.
				if (Directory.Exists(SavingPath) == false) Directory.CreateDirectory(SavingPath); 
				string image_rotate = SavingPath + @"image_rotate.png";
				string image_center = SavingPath + @"image_center.png";
				string image_speed = SavingPath + @"image_speed.png";
				string image_icon = SavingPath + @"image_icon.png";
				// With force_save_image false, existing PNGs are left as they are; SetByXML relies
				// on this to save only the data.
				if ((force_save_image)||(File.Exists(image_rotate) == false))
				{
					// Saves through a temporary copy, which is disposed once the PNG is written.
					using (Bitmap image = new Bitmap(bitmaprotate_original)) image.Save(image_rotate, System.Drawing.Imaging.ImageFormat.Png);
				}
				if ((force_save_image)||(File.Exists(image_center) == false))
				{
					using (Bitmap image = new Bitmap(bitmapcenter_frontside)) image.Save(image_center, System.Drawing.Imaging.ImageFormat.Png);
				}
				if ((force_save_image)||(File.Exists(image_speed) == false))
				{
					using (Bitmap image = new Bitmap(bitmapspeed_frontside)) image.Save(image_speed, System.Drawing.Imaging.ImageFormat.Png);
				}
				if ((force_save_image)||(File.Exists(image_icon) == false))
				{
					using (Bitmap image = new Bitmap(bitmapicon_frontside)) image.Save(image_icon, System.Drawing.Imaging.ImageFormat.Png);
				}
				// Removes every versioned data file, the current one included, so after a save the
				// folder holds a single data_v11.bin.
				if (File.Exists(SavingPath + @"data.bin")) File.Delete(SavingPath + @"data.bin");
				if (File.Exists(SavingPath + @"data_v2.bin")) File.Delete(SavingPath + @"data_v2.bin");
				if (File.Exists(SavingPath + @"data_v3.bin")) File.Delete(SavingPath + @"data_v3.bin");
				if (File.Exists(SavingPath + @"data_v4.bin")) File.Delete(SavingPath + @"data_v4.bin");
				if (File.Exists(SavingPath + @"data_v5.bin")) File.Delete(SavingPath + @"data_v5.bin");
				if (File.Exists(SavingPath + @"data_v6.bin")) File.Delete(SavingPath + @"data_v6.bin");
				if (File.Exists(SavingPath + @"data_v7.bin")) File.Delete(SavingPath + @"data_v7.bin");
				if (File.Exists(SavingPath + @"data_v8.bin")) File.Delete(SavingPath + @"data_v8.bin");
				if (File.Exists(SavingPath + @"data_v9.bin")) File.Delete(SavingPath + @"data_v9.bin");
				if (File.Exists(SavingPath + @"data_v10.bin")) File.Delete(SavingPath + @"data_v10.bin");
				if (File.Exists(SavingPath + @"data_v11.bin")) File.Delete(SavingPath + @"data_v11.bin");
				using (FileStream fs = new FileStream(SavingPath + @"data_v11.bin", FileMode.Create))
				{
					// The whole record is built in memory first and copied to the file in one
					// WriteTo call at the end.
					using (MemoryStream MS = new MemoryStream())
					{
						BinaryWriter bw = new BinaryWriter(MS);
						// The write order is the file format: it must match the version 11 branch
						// of the loading constructor field for field, with strings length-prefixed
						// by BinaryWriter.
						bw.Write(duplex);
						bw.Write(image_id);
						bw.Write(image_send);
						bw.Write(scanned);
						bw.Write(postponed);
						bw.Write(empty);
						bw.Write(driver_id);
						bw.Write(driver_name);
						bw.Write(crew);
						bw.Write(start_date.Ticks);
						bw.Write(start_time.Ticks);
						bw.Write(finish_date.Ticks);
						bw.Write(start_location1);
						bw.Write(start_location2);
						bw.Write(start_location3);
						bw.Write(finish_location1);
						bw.Write(finish_location2);
						bw.Write(finish_location3);
						bw.Write(start_country1);
						bw.Write(start_country2);
						bw.Write(start_country3);
						bw.Write(finish_country1);
						bw.Write(finish_country2);
						bw.Write(finish_country3);
						bw.Write(vehicle1);
						bw.Write(vehicle2);
						bw.Write(vehicle3);
						bw.Write(trailer1);
						bw.Write(trailer2);
						bw.Write(trailer3);
						bw.Write(start_odometer1);
						bw.Write(start_odometer2);
						bw.Write(start_odometer3);
						bw.Write(finish_odometer1);
						bw.Write(finish_odometer2);
						bw.Write(finish_odometer3);
						bw.Write(remarks);
						bw.Write(Kilometer);
						bw.Write(Source);
						bw.Write(overspeeds.Count);
						for (int i = 0; i < overspeeds.Count; i++)
						{
							Shaping2.Overspeed overspeed = (Shaping2.Overspeed)overspeeds[i];
							bw.Write(overspeed.angle_begin);
							bw.Write(overspeed.angle_end);
							// speed_limit is written as an Int32 because the loader reads it with
							// ReadInt32.
							bw.Write((int)overspeed.speed_limit);
							bw.Write(overspeed.speed_max);
							bw.Write(overspeed.speed_avg);
						}
						bw.Write(events1.Count);
						for (int i = 0; i < events1.Count; i++)
						{
							Shaping2.DiskEvent e = (Shaping2.DiskEvent)events1[i];
							bw.Write((int)e.Type);
							bw.Write(e.Angle);
						}
						bw.Write(events2.Count);
						for (int i = 0; i < events2.Count; i++)
						{
							Shaping2.DiskEvent e = (Shaping2.DiskEvent)events2[i];
							bw.Write((int)e.Type);
							bw.Write(e.Angle);
						}
						bw.Write(undo.Count);
						for (int i = 0; i < undo.Count; i++)
						{
							ArrayList events = (ArrayList)undo[i];
							bw.Write(events.Count);
							for (int j = 0; j < events.Count; j++)
							{
								Shaping2.DiskEvent e = (Shaping2.DiskEvent)events[j];
								bw.Write((int)e.Type);
								bw.Write(e.Angle);
							}
						}
						// Both zoom groups are always written, although files older than version 7
						// lacked the speed group.
						bw.Write(ZOOMIMG);
						bw.Write(ZOOMIMGCX);
						bw.Write(ZOOMIMGCY);
						bw.Write(ZOOMSPEED);
						bw.Write(ZOOMSPEEDCX);
						bw.Write(ZOOMSPEEDCY);
						// Fills the boolean slot that the loader reads after the zoom values.
						bw.Write(true);
						bw.Write(listBorder.Count);
						for (int i = 0; i < listBorder.Count; i++)
						{
							stBorder data = (stBorder)listBorder[i];
							bw.Write(data.angle);
							bw.Write(data.country);
						}
						bw.Write(listFerry.Count);
						for (int i = 0; i < listFerry.Count; i++)
						{
							stFerry data = (stFerry)listFerry[i];
							bw.Write(data.angle);
						}
						bw.Write(listFine.Count);
						for (int i = 0; i < listFine.Count; i++)
						{
							stFine data = (stFine)listFine[i];
							bw.Write(data.code);
						}
						bw.Write(listSpecificCondition.Count);
						for (int i = 0; i < listSpecificCondition.Count; i++)
						{
							stSpecificCondition data = (stSpecificCondition)listSpecificCondition[i];
							bw.Write(data.angle);
							bw.Write(data.condition);
						}
						bw.Write(listShift.Count);
						for (int i = 0; i < listShift.Count; i++)
						{
							stShift data = (stShift)listShift[i];
							bw.Write(data.angle);
							bw.Write(data.condition);
						}
						// Copies the buffered bytes into the file, which FileMode.Create has
						// already truncated.
						MS.WriteTo(fs);
					}
				}
			}
		}
		
		#endregion
		#region Border
		/// <summary>
		/// Appends with no duplicate check, so two borders may share an angle.
		/// </summary>
		public void AddBorder(double angle, int country)
		{
			listBorder.Add(new stBorder(angle, country));
		}
		/// <summary>
		/// Removes every border within one degree of the angle, walking backwards so RemoveAt does
		/// not skip the next item.
		/// </summary>
		public void DelBorder(double angle)
		{
			for (int i = listBorder.Count-1; i >= 0; i--)
			{
				stBorder B = (stBorder)listBorder[i];
				// π/180 is one degree in radians. The second and third tests cover the wrap at 2π:
				// a stored 6.28 and a query of 0.001 differ by 6.279 directly, but 0.001 + 2π −
				// 6.28 is about 0.0042, under the 0.01745 limit, so they match.
				if (Math.Abs(angle - B.angle) < Math.PI / 180d)
				{
					listBorder.RemoveAt(i);
				}
				else if (Math.Abs(angle + 2d * Math.PI - B.angle) < Math.PI / 180d)
				{
					listBorder.RemoveAt(i);
				}
				else if (Math.Abs(angle - (B.angle + 2d * Math.PI)) < Math.PI / 180d)
				{
					listBorder.RemoveAt(i);
				}
			}
		}
		/// <summary>
		/// Returns the country of the most recently added border within one degree of the angle,
		/// wrap included, by scanning from the end.
		/// </summary>
		public int FindBorder(double angle)
		{
			for (int i = listBorder.Count-1; i >= 0; i--)
			{
				stBorder B = (stBorder)listBorder[i];
				if (Math.Abs(angle - B.angle) < Math.PI / 180d)
				{
					return B.country;
				}
				else if (Math.Abs(angle + 2d * Math.PI - B.angle) < Math.PI / 180d)
				{
					return B.country;
				}
				else if (Math.Abs(angle - (B.angle + 2d * Math.PI)) < Math.PI / 180d)
				{
					return B.country;
				}
			}
			// Returned when no border lies within one degree.
			return 0;
		}
		#endregion
		#region Ferry
		/// <summary>
		/// Appends a ferry mark with no duplicate check.
		/// </summary>
		public void AddFerry(double angle)
		{
			listFerry.Add(new stFerry(angle));
		}
		/// <summary>
		/// Removes every ferry mark within one degree of the angle, using the same wrap-aware test
		/// as DelBorder.
		/// </summary>
		public void DelFerry(double angle)
		{
			for (int i = listFerry.Count-1; i >= 0; i--)
			{
				stFerry B = (stFerry)listFerry[i];
				if (Math.Abs(angle - B.angle) < Math.PI / 180d)
				{
					listFerry.RemoveAt(i);
				}
				else if (Math.Abs(angle + 2d * Math.PI - B.angle) < Math.PI / 180d)
				{
					listFerry.RemoveAt(i);
				}
				else if (Math.Abs(angle - (B.angle + 2d * Math.PI)) < Math.PI / 180d)
				{
					listFerry.RemoveAt(i);
				}
			}
		}
		#endregion
		#region Special Condition
		/// <summary>
		/// Appends with no duplicate check, so the same condition may appear at several angles.
		/// </summary>
		public void AddSpecificCondition(double angle, string condition)
		{
			listSpecificCondition.Add(new stSpecificCondition(angle, condition));
		}
		/// <summary>
		/// Removes an entry only when its condition string matches exactly and its angle is within
		/// one degree, wrap included; every such match is removed.
		/// </summary>
		public void DelSpecificCondition(double angle, string condition)
		{
			for (int i = listSpecificCondition.Count-1; i >= 0; i--)
			{
				stSpecificCondition SC = (stSpecificCondition)listSpecificCondition[i];
				if (SC.condition == condition)
				{
					if (Math.Abs(angle - SC.angle) < Math.PI / 180d)
					{
						listSpecificCondition.RemoveAt(i);
					}
					else if (Math.Abs(angle + 2d * Math.PI - SC.angle) < Math.PI / 180d)
					{
						listSpecificCondition.RemoveAt(i);
					}
					else if (Math.Abs(angle - (SC.angle + 2d * Math.PI)) < Math.PI / 180d)
					{
						listSpecificCondition.RemoveAt(i);
					}
				}
			}
		}
		#endregion
		#region Shift
		/// <summary>
		/// Rejects the shift and returns false when an existing shift has the same condition,
		/// whatever its angle; otherwise appends it and returns true.
		/// </summary>
		public bool AddShift(double angle, string condition)
		{
			for (int i = listShift.Count - 1; i >= 0; i--)
			{
				stShift S = (stShift)listShift[i];
				if (S.condition == condition)
				{
					return false;
				}
			}
			listShift.Add(new stShift(angle, condition));
			return true;
		}
		/// <summary>
		/// Removes the newest shift whose condition matches, whatever its angle, and returns it
		/// through shift together with true. The out value is assigned on each loop step, so the
		/// default below is only reached when nothing matched.
		/// </summary>
		public bool DelShift(double angle, string condition, out stShift shift)
		{
			for (int i = listShift.Count - 1; i >= 0; i--)
			{
				shift = (stShift)listShift[i];
				if (shift.condition == condition)
				{
					listShift.RemoveAt(i);
					return true;
				}
			}
			// No match: shift is a default struct with angle 0 and a null condition.
			shift = new stShift();
			return false;
		}
		#endregion
		/// <summary>
		/// Clears dstEvents and fills it with new DiskEvent values rebuilt from each source's Type
		/// and Angle. The two arguments must be different lists, because clearing the destination
		/// first would empty a list passed as both.
		/// </summary>
		public void CopyEvents(ref ArrayList srcEvents, ref ArrayList dstEvents)
		{
			dstEvents.Clear();
			for (int i = 0; i < srcEvents.Count; i++)
			{
				Shaping2.DiskEvent source = (Shaping2.DiskEvent)srcEvents[i];
				dstEvents.Add(new Shaping2.DiskEvent(source.Type, source.Angle));
			}
		}
		/// <summary>
		/// Discards all edits: events2 is rebuilt from events1 and the undo history is cleared.
		/// </summary>
		public void ReloadEvents()
		{
			CopyEvents(ref events1, ref events2);
			undo.Clear();
		}
		/// <summary>
		/// Pushes a copy of the current events2 onto the front of undo. Call it before changing
		/// events2 so that UndoEvents can return to this state.
		/// </summary>
		public void SaveEvents()
		{
			ArrayList dstEvents = new ArrayList();
			CopyEvents(ref events2, ref dstEvents);
			undo.Insert(0, dstEvents);
		}
		/// <summary>
		/// Restores events2 from the newest snapshot and drops that snapshot. After SaveEvents at
		/// state S1 and then at S2, the first undo restores S2 and the second restores S1. Does
		/// nothing when the stack is empty.
		/// </summary>
		public void UndoEvents()
		{
			if (undo.Count > 0)
			{
				ArrayList dstEvents = (ArrayList)undo[0];
				CopyEvents(ref dstEvents, ref events2);
				undo.RemoveAt(0);
			}
		}
		/// <summary>
		/// Converts a local wall-clock time to UTC. ConvertTimeToUtc throws for a time that the
		/// local zone skips at a daylight-saving change; any failure is rethrown as
		/// ArgumentException with the message MyDayLightException.
		/// </summary>
		private DateTime LocalToUtc(DateTime idopont)
		{
			try
			{
				return TimeZoneInfo.ConvertTimeToUtc(idopont);
			}				
			catch
			{
				throw new ArgumentException("MyDayLightException");
			}  
		}
		/// <summary>
		/// Local midnight of start_date, converted to UTC.
		/// </summary>
		public DateTime GetDayFirstTime()
		{
			return LocalToUtc(start_date.Date);
		}
		/// <summary>
		/// UTC time of the first edited event, or of start_date's midnight when there are no edited
		/// events.
		/// </summary>
		public DateTime GetFirstEventTime()
		{
			DateTime nEventFirstTime = GetDayFirstTime();
			if (events2.Count > 0)
			{
				int from = DateTools.MyMinutesOfDate(start_time);
				DateTime nEventFirstTimeCurrently = new DateTime();
				int nEventFirstMinute = DateTools.MyAngleToMinute(((Shaping2.DiskEvent)events2[0]).Angle);
				// An event minute at or after start_time's minute belongs to start_date, and an
				// earlier one to finish_date. With from at 1200 and an event minute of 90, for
				// example, the time is finish_date plus 90 minutes. ToXML places every timed mark
				// by the same rule.
				if (nEventFirstMinute >= from)
				{
					nEventFirstTimeCurrently = start_date.Date.AddMinutes(nEventFirstMinute);
				}
				if (nEventFirstMinute < from)
				{
					nEventFirstTimeCurrently = finish_date.Date.AddMinutes(nEventFirstMinute);
				}
				nEventFirstTime = LocalToUtc(nEventFirstTimeCurrently);
			}
			return nEventFirstTime;
		}
		/// <summary>
		/// Last second of finish_date, 23:59:59 local, converted to UTC.
		/// </summary>
		public DateTime GetDayLastTime()
		{
			return LocalToUtc(finish_date.Date.AddDays(1).AddSeconds(-1));
		}
		/// <summary>
		/// Works like GetFirstEventTime but for the last edited event, and falls back to the end of
		/// finish_date.
		/// </summary>
		public DateTime GetLatestEventTime()
		{
			DateTime nEventLatestTime = GetDayLastTime();
			if (events2.Count > 0)
			{
				int from = DateTools.MyMinutesOfDate(start_time);
				DateTime nEventLatestTimeCurrently = new DateTime();
				int nEventLatestMinute = DateTools.MyAngleToMinute(((Shaping2.DiskEvent)events2[events2.Count-1]).Angle);
				if (nEventLatestMinute >= from)
				{
					nEventLatestTimeCurrently = start_date.Date.AddMinutes(nEventLatestMinute);
				}
				if (nEventLatestMinute < from)
				{
					nEventLatestTimeCurrently = finish_date.Date.AddMinutes(nEventLatestMinute);
				}
				nEventLatestTime = LocalToUtc(nEventLatestTimeCurrently);
			}
			return nEventLatestTime;
		}
		/// <summary>
		/// True when at least one fine code is recorded.
		/// </summary>
		public bool IsFine()
		{
			return listFine.Count > 0;
		}
		#region ToXML
		/// <summary>
		/// Null becomes an empty string; otherwise SecurityElement.Escape replaces &lt;, &gt;,
		/// &amp;, " and ' with entities so that text fields cannot break the markup.
		/// </summary>
		private static string XmlText(string value)
		{
			return value == null ? "" : System.Security.SecurityElement.Escape(value);
		}
		/// <summary>
		/// Builds the XML text by hand. Header fields always appear. Empty discs get placeholder
		/// fields and two fixed REST events whatever RAW is, while non-empty discs get their events
		/// and marks only when RAW is false. Local times go through LocalToUtc, so a time in a
		/// skipped daylight-saving hour makes this throw.
		/// </summary>
		public string ToXML(string TerminalID, string USERNAME, bool RAW)
		{
			// Minute of day of start_time, the split point used to place each angle on start_date
			// or finish_date.
			int from = DateTools.MyMinutesOfDate(start_time);
			StringBuilder XML = new StringBuilder();
			XML.AppendLine(@"<?xml version=""1.0"" encoding=""utf-8""?>");
			XML.AppendLine(@"<disk>");
			XML.AppendLine(@"    <source>" + XmlText(Source) + @"</source>");
			XML.AppendLine(@"    <termid>" + XmlText(TerminalID) + @"</termid>");
			XML.AppendLine(@"    <user>" + XmlText(USERNAME) + @"</user>");
			// Version of the running assembly, not of the data file.
			XML.AppendLine(@"    <version>" + System.Reflection.Assembly.GetExecutingAssembly().GetName().Version + @"</version>");
			XML.AppendLine(@"    <scanned>" + XmlText(scanned) + @"</scanned>");
			XML.AppendLine(@"    <driver_id>" + XmlText(driver_id) + @"</driver_id>");
			XML.AppendLine(@"    <driver_name>" + XmlText(driver_name) + @"</driver_name>");
			// Booleans are written as 0 or 1 through Int16, the form SetByXML parses back.
			XML.AppendLine(@"    <crew>" + Convert.ToString(Convert.ToInt16(crew)) + @"</crew>");
			XML.AppendLine(@"    <empty>" + Convert.ToString(Convert.ToInt16(empty)) + @"</empty>");
			if (empty == false)
			{
				XML.AppendLine(@"    <start_date>" + start_date.ToString("yyyy-MM-dd") + @"</start_date>");
				XML.AppendLine(@"    <start_time>" + start_time.ToString("HH:mm:ss") + @"</start_time>");
				XML.AppendLine(@"    <finish_date>" + finish_date.ToString("yyyy-MM-dd") + @"</finish_date>");
				XML.AppendLine(@"    <start_location1>" + XmlText(start_location1) + @"</start_location1>");
				XML.AppendLine(@"    <start_location2>" + XmlText(start_location2) + @"</start_location2>");
				XML.AppendLine(@"    <start_location3>" + XmlText(start_location3) + @"</start_location3>");
				XML.AppendLine(@"    <finish_location1>" + XmlText(finish_location1) + @"</finish_location1>");
				XML.AppendLine(@"    <finish_location2>" + XmlText(finish_location2) + @"</finish_location2>");
				XML.AppendLine(@"    <finish_location3>" + XmlText(finish_location3) + @"</finish_location3>");
				XML.AppendLine(@"    <start_country1>" + start_country1.ToString() + @"</start_country1>");
				XML.AppendLine(@"    <start_country2>" + start_country2.ToString() + @"</start_country2>");
				XML.AppendLine(@"    <start_country3>" + start_country3.ToString() + @"</start_country3>");
				XML.AppendLine(@"    <finish_country1>" + finish_country1.ToString() + @"</finish_country1>");
				XML.AppendLine(@"    <finish_country2>" + finish_country2.ToString() + @"</finish_country2>");
				XML.AppendLine(@"    <finish_country3>" + finish_country3.ToString() + @"</finish_country3>");
				XML.AppendLine(@"    <vehicle1>" + XmlText(vehicle1) + @"</vehicle1>");
				XML.AppendLine(@"    <vehicle2>" + XmlText(vehicle2) + @"</vehicle2>");
				XML.AppendLine(@"    <vehicle3>" + XmlText(vehicle3) + @"</vehicle3>");
				XML.AppendLine(@"    <trailer1>" + XmlText(trailer1) + @"</trailer1>");
				XML.AppendLine(@"    <trailer2>" + XmlText(trailer2) + @"</trailer2>");
				XML.AppendLine(@"    <trailer3>" + XmlText(trailer3) + @"</trailer3>");
				XML.AppendLine(@"    <start_odometer1>" + XmlText(start_odometer1) + @"</start_odometer1>");
				XML.AppendLine(@"    <start_odometer2>" + XmlText(start_odometer2) + @"</start_odometer2>");
				XML.AppendLine(@"    <start_odometer3>" + XmlText(start_odometer3) + @"</start_odometer3>");
				XML.AppendLine(@"    <finish_odometer1>" + XmlText(finish_odometer1) + @"</finish_odometer1>");
				XML.AppendLine(@"    <finish_odometer2>" + XmlText(finish_odometer2) + @"</finish_odometer2>");
				XML.AppendLine(@"    <finish_odometer3>" + XmlText(finish_odometer3) + @"</finish_odometer3>");
				// Newlines become <br>, which SetByXML turns back. Each ]]> is split across two
				// CDATA sections so it cannot end the section early: a]]>b becomes
				// a]]]]><![CDATA[>b, which reads back as a]]>b.
				XML.AppendLine(@"    <remarks><![CDATA[" + remarks.Replace(System.Environment.NewLine, "<br>").Replace("]]>", "]]]]><![CDATA[>") + @"]]></remarks>");
			}
			else 
			{
				// Empty discs export start_date for all three date and time fields, blank text
				// fields and NOCOUNTRY for every country, whatever values are stored.
				XML.AppendLine(@"    <start_date>" + start_date.ToString("yyyy-MM-dd") + @"</start_date>");
				XML.AppendLine(@"    <start_time>" + start_date.ToString("HH:mm:ss") + @"</start_time>");
				XML.AppendLine(@"    <finish_date>" + start_date.ToString("yyyy-MM-dd") + @"</finish_date>");
				XML.AppendLine(@"    <start_location1></start_location1>");
				XML.AppendLine(@"    <start_location2></start_location2>");
				XML.AppendLine(@"    <start_location3></start_location3>");
				XML.AppendLine(@"    <finish_location1></finish_location1>");
				XML.AppendLine(@"    <finish_location2></finish_location2>");
				XML.AppendLine(@"    <finish_location3></finish_location3>");
				XML.AppendLine(@"    <start_country1>" + Country.NOCOUNTRY.ToString() + @"</start_country1>");
				XML.AppendLine(@"    <start_country2>" + Country.NOCOUNTRY.ToString() + @"</start_country2>");
				XML.AppendLine(@"    <start_country3>" + Country.NOCOUNTRY.ToString() + @"</start_country3>");
				XML.AppendLine(@"    <finish_country1>" + Country.NOCOUNTRY.ToString() + @"</finish_country1>");
				XML.AppendLine(@"    <finish_country2>" + Country.NOCOUNTRY.ToString() + @"</finish_country2>");
				XML.AppendLine(@"    <finish_country3>" + Country.NOCOUNTRY.ToString() + @"</finish_country3>");
				XML.AppendLine(@"    <vehicle1></vehicle1>");
				XML.AppendLine(@"    <vehicle2></vehicle2>");
				XML.AppendLine(@"    <vehicle3></vehicle3>");
				XML.AppendLine(@"    <trailer1></trailer1>");
				XML.AppendLine(@"    <trailer2></trailer2>");
				XML.AppendLine(@"    <trailer3></trailer3>");
				XML.AppendLine(@"    <start_odometer1></start_odometer1>");
				XML.AppendLine(@"    <start_odometer2></start_odometer2>");
				XML.AppendLine(@"    <start_odometer3></start_odometer3>");
				XML.AppendLine(@"    <finish_odometer1></finish_odometer1>");
				XML.AppendLine(@"    <finish_odometer2></finish_odometer2>");
				XML.AppendLine(@"    <finish_odometer3></finish_odometer3>");
				XML.AppendLine(@"    <remarks><![CDATA[]]></remarks>");
			}
			// An empty disc is exported as rest from 00:00 to 23:59 of start_date, both as clock
			// times and as UTC date-times.
			if (empty)
			{
				XML.AppendLine(@"    <events_automatic>");
				XML.AppendLine(@"        <event>");
				XML.AppendLine(@"            <time>00:00</time>");
				XML.AppendLine(@"            <type>REST</type>");
				XML.AppendLine(@"        </event>");
				XML.AppendLine(@"        <event>");
				XML.AppendLine(@"            <time>23:59</time>");
				XML.AppendLine(@"            <type>REST</type>");
				XML.AppendLine(@"        </event>");
				XML.AppendLine(@"    </events_automatic>");
				// The UTC times use start_date and the minute before the next day begins.
				DateTime UTC_START_DATE = LocalToUtc(start_date);
				DateTime UTC_FINISH_DATE = LocalToUtc(start_date.AddDays(1).AddMinutes(-1));
				XML.AppendLine(@"    <events_modified>");
				XML.AppendLine(@"        <event>");
				XML.AppendLine(@"            <time>" + UTC_START_DATE.ToString("yyyy-MM-dd HH:mm:ss") + @"</time>");
				XML.AppendLine(@"            <type>REST</type>");
				XML.AppendLine(@"            <ferry>0</ferry>");
				XML.AppendLine(@"        </event>");
				XML.AppendLine(@"        <event>");
				XML.AppendLine(@"            <time>" + UTC_FINISH_DATE.ToString("yyyy-MM-dd HH:mm:ss") + @"</time>");
				XML.AppendLine(@"            <type>REST</type>");
				XML.AppendLine(@"            <ferry>0</ferry>");
				XML.AppendLine(@"        </event>");
				XML.AppendLine(@"    </events_modified>");
			}
			// RAW, or an empty disc, leaves out the recorded events and every mark list, so a raw
			// non-empty disc sends only its header.
			if (RAW == false && empty == false)
			{
				XML.AppendLine(@"    <events_automatic>");
				for (int i = 0; i < events1.Count; i++)
				{
					XML.AppendLine(@"        <event>");
					// Automatic events give only a clock time derived from the angle, with no date
					// and no UTC conversion.
					XML.AppendLine(@"            <time>" + DateTools.MyMinuteToString(DateTools.MyAngleToMinute(((Shaping2.DiskEvent)events1[i]).Angle)) + @"</time>");
					// Only the four listed types produce a type element; an event of any other
					// type is written with its time only.
					if (((Shaping2.DiskEvent)events1[i]).Type == Shaping2.EventTypes.Drive)
					{
						XML.AppendLine(@"            <type>DRIVING</type>");
					}
					if (((Shaping2.DiskEvent)events1[i]).Type == Shaping2.EventTypes.Work)
					{
						XML.AppendLine(@"            <type>WORK</type>");
					}
					if (((Shaping2.DiskEvent)events1[i]).Type == Shaping2.EventTypes.Aviability)
					{
						XML.AppendLine(@"            <type>AVAILABILITY</type>");
					}
					if (((Shaping2.DiskEvent)events1[i]).Type == Shaping2.EventTypes.Rest)
					{
						XML.AppendLine(@"            <type>REST</type>");
					}
					XML.AppendLine(@"        </event>");
				}
				XML.AppendLine(@"    </events_automatic>");
				XML.AppendLine(@"    <events_modified>");
				for (int i = 0; i < events2.Count; i++)
				{
					XML.AppendLine(@"        <event>");
					DateTime nEventTime = new DateTime();
					int nMinutes = DateTools.MyAngleToMinute(((Shaping2.DiskEvent)events2[i]).Angle);
					// Edited events are dated by the start_time split and converted to UTC, unlike
					// the automatic ones.
					if (nMinutes >= from)
					{
						nEventTime = start_date.Date.AddMinutes(nMinutes);
					}
					if (nMinutes < from)
					{
						nEventTime = finish_date.Date.AddMinutes(nMinutes);
					}
					DateTime UTC = LocalToUtc(nEventTime);
					XML.AppendLine(@"            <time>" + UTC.ToString("yyyy-MM-dd HH:mm:ss") + @"</time>");
					if (((Shaping2.DiskEvent)events2[i]).Type == Shaping2.EventTypes.Drive)
					{
						XML.AppendLine(@"            <type>DRIVING</type>");
					}
					if (((Shaping2.DiskEvent)events2[i]).Type == Shaping2.EventTypes.Work)
					{
						XML.AppendLine(@"            <type>WORK</type>");
					}
					if (((Shaping2.DiskEvent)events2[i]).Type == Shaping2.EventTypes.Aviability)
					{
						XML.AppendLine(@"            <type>AVAILABILITY</type>");
					}
					if (((Shaping2.DiskEvent)events2[i]).Type == Shaping2.EventTypes.Rest)
					{
						XML.AppendLine(@"            <type>REST</type>");
					}
					// Ferry is always 0 here; ferry marks go in their own block.
					XML.AppendLine(@"            <ferry>0</ferry>");
					XML.AppendLine(@"        </event>");
				}
				XML.AppendLine(@"    </events_modified>");

				// Each mark list is written as a block whenever it is not null, even when it is
				// empty; its times follow the same start_time split and UTC conversion.
				if (listBorder != null)
				{
					XML.AppendLine(@"    <border_crossings>");
					for (int i = 0; i < listBorder.Count; i++)
					{
						XML.AppendLine(@"        <event>");
						stBorder data = (stBorder)listBorder[i];
						DateTime nEventTime = new DateTime();
						int nMinutes = DateTools.MyAngleToMinute(data.angle);
						if (nMinutes >= from)
						{
							nEventTime = start_date.Date.AddMinutes(nMinutes);
						}
						if (nMinutes < from)
						{
							nEventTime = finish_date.Date.AddMinutes(nMinutes);
						}
						DateTime UTC = LocalToUtc(nEventTime);
						XML.AppendLine(@"            <time>" + UTC.ToString("yyyy-MM-dd HH:mm:ss") + @"</time>");
						XML.AppendLine(@"            <country>" + data.country.ToString() + @"</country>");
						XML.AppendLine(@"        </event>");
					}
					XML.AppendLine(@"    </border_crossings>");
				}
				if (listFerry != null)
				{
					XML.AppendLine(@"    <ferry>");
					for (int i = 0; i < listFerry.Count; i++)
					{
						XML.AppendLine(@"        <event>");
						stFerry data = (stFerry)listFerry[i];
						DateTime nEventTime = new DateTime();
						int nMinutes = DateTools.MyAngleToMinute(data.angle);
						if (nMinutes >= from)
						{
							nEventTime = start_date.Date.AddMinutes(nMinutes);
						}
						if (nMinutes < from)
						{
							nEventTime = finish_date.Date.AddMinutes(nMinutes);
						}
						DateTime UTC = LocalToUtc(nEventTime);
						XML.AppendLine(@"            <time>" + UTC.ToString("yyyy-MM-dd HH:mm:ss") + @"</time>");
						XML.AppendLine(@"        </event>");
					}
					XML.AppendLine(@"    </ferry>");
				}
				if (listSpecificCondition != null)
				{
					XML.AppendLine(@"    <specific_condition>");
					for (int i = 0; i < listSpecificCondition.Count; i++)
					{
						XML.AppendLine(@"        <event>");
						stSpecificCondition data = (stSpecificCondition)listSpecificCondition[i];
						DateTime nEventTime = new DateTime();
						int nMinutes = DateTools.MyAngleToMinute(data.angle);
						if (nMinutes >= from)
						{
							nEventTime = start_date.Date.AddMinutes(nMinutes);
						}
						if (nMinutes < from)
						{
							nEventTime = finish_date.Date.AddMinutes(nMinutes);
						}
						DateTime UTC = LocalToUtc(nEventTime);
						XML.AppendLine(@"            <time>" + UTC.ToString("yyyy-MM-dd HH:mm:ss") + @"</time>");
						XML.AppendLine(@"            <condition>" + XmlText(data.condition) + @"</condition>");
						XML.AppendLine(@"        </event>");
					}
					XML.AppendLine(@"    </specific_condition>");
				}
				if (listShift != null)
				{
					XML.AppendLine(@"    <shift>");
					for (int i = 0; i < listShift.Count; i++)
					{
						XML.AppendLine(@"        <event>");
						stShift data = (stShift)listShift[i];
						DateTime nEventTime = new DateTime();
						int nMinutes = DateTools.MyAngleToMinute(data.angle);
						if (nMinutes >= from)
						{
							nEventTime = start_date.Date.AddMinutes(nMinutes);
						}
						if (nMinutes < from)
						{
							nEventTime = finish_date.Date.AddMinutes(nMinutes);
						}
						DateTime UTC = LocalToUtc(nEventTime);
						XML.AppendLine(@"            <time>" + UTC.ToString("yyyy-MM-dd HH:mm:ss") + @"</time>");
						XML.AppendLine(@"            <condition>" + XmlText(data.condition) + @"</condition>");
						XML.AppendLine(@"        </event>");
					}
					XML.AppendLine(@"    </shift>");
				}
				// Fine codes carry no time.
				if (listFine != null)
				{
					XML.AppendLine(@"    <fine>");
					for (int i = 0; i < listFine.Count; i++)
					{
						XML.AppendLine(@"        <item>");
						stFine data = (stFine)listFine[i];
						XML.AppendLine(@"            <code>" + data.code.ToString() + @"</code>");
						XML.AppendLine(@"        </item>");
					}
					XML.AppendLine(@"    </fine>");
				}
				// The places block with start and finish needs at least two edited events; its
				// times are those of the first and last edited events.
				if (events2.Count >= 2)
				{
					DateTime nEventTimeFirst = new DateTime();
					DateTime nEventTimeLast = new DateTime();
					int nMinutesFirst = DateTools.MyAngleToMinute(((Shaping2.DiskEvent)events2[0]).Angle);
					int nMinutesLast = DateTools.MyAngleToMinute(((Shaping2.DiskEvent)events2[events2.Count - 1]).Angle);
					if (nMinutesFirst >= from)
					{
						nEventTimeFirst = start_date.Date.AddMinutes(nMinutesFirst);
					}
					if (nMinutesFirst < from)
					{
						nEventTimeFirst = finish_date.Date.AddMinutes(nMinutesFirst);
					}
					if (nMinutesLast >= from)
					{
						nEventTimeLast = start_date.Date.AddMinutes(nMinutesLast);
					}
					if (nMinutesLast < from)
					{
						nEventTimeLast = finish_date.Date.AddMinutes(nMinutesLast);
					}
					DateTime UTC_First = LocalToUtc(nEventTimeFirst);
					DateTime UTC_Last = LocalToUtc(nEventTimeLast);
					// The finish country is the last filled slot. With finish_country2 set and
					// finish_country3 at NOCOUNTRY, finish_country2 is used; if no slot is filled,
					// finish_country1 is written as it is. The start country always comes from
					// start_country1.
					int finishCountry = finish_country1;
					if (finish_country2 != Country.NOCOUNTRY) finishCountry = finish_country2;
					if (finish_country3 != Country.NOCOUNTRY) finishCountry = finish_country3;
					XML.AppendLine(@"    <places>");
					XML.AppendLine(@"        <event>");
					XML.AppendLine(@"            <type>start</type>");
					XML.AppendLine(@"            <time>" + UTC_First.ToString("yyyy-MM-dd HH:mm:ss") + @"</time>");
					XML.AppendLine(@"            <country>" + start_country1.ToString() + @"</country>");
					XML.AppendLine(@"        </event>");
					XML.AppendLine(@"        <event>");
					XML.AppendLine(@"            <type>finish</type>");
					XML.AppendLine(@"            <time>" + UTC_Last.ToString("yyyy-MM-dd HH:mm:ss") + @"</time>");
					XML.AppendLine(@"            <country>" + finishCountry.ToString() + @"</country>");
					XML.AppendLine(@"        </event>");
					XML.AppendLine(@"    </places>");
				}
			}
			XML.AppendLine(@"</disk>");
			return (XML.ToString());
		}
		#endregion
		#region SetByXML
		/// <summary>
		/// Overwrites header fields and fines from XML in the form ToXML writes, then saves the
		/// data file and only the missing images. Tags absent from the XML leave their fields
		/// unchanged, except fines, which are always replaced. A malformed number, date or time
		/// throws partway through, after some fields have already changed.
		/// </summary>
		public void SetByXML(string xml)
		{
			System.Xml.XmlDocument xmldoc = new System.Xml.XmlDocument();
			// With no resolver, the document's external references, such as an external DTD, are
			// not fetched.
			xmldoc.XmlResolver = null;
			xmldoc.LoadXml(xml);
			System.Xml.XmlNodeList xmlnl = null;
			// GetElementsByTagName searches the whole document, and only the first match for each
			// name is used.
			xmlnl = xmldoc.GetElementsByTagName("driver_id");
			if (xmlnl.Count > 0)
			{
				driver_id = xmlnl[0].InnerText;
			}
			xmlnl = xmldoc.GetElementsByTagName("driver_name");
			if (xmlnl.Count > 0)
			{
				driver_name = xmlnl[0].InnerText;
			}
			xmlnl = xmldoc.GetElementsByTagName("crew");
			if (xmlnl.Count > 0)
			{
				// Expects integer text: any nonzero integer gives true, and text such as true
				// makes Convert.ToInt16 throw.
				crew = Convert.ToBoolean(Convert.ToInt16(xmlnl[0].InnerText));
			}
			xmlnl = xmldoc.GetElementsByTagName("empty");
			if (xmlnl.Count > 0)
			{
				empty = Convert.ToBoolean(Convert.ToInt16(xmlnl[0].InnerText));
			}
			xmlnl = xmldoc.GetElementsByTagName("start_date");
			if (xmlnl.Count > 0)
			{
				// Parses exact yyyy-MM-dd in the invariant culture, the format ToXML writes.
				start_date = DateTime.ParseExact(xmlnl[0].InnerText, "yyyy-MM-dd", System.Globalization.CultureInfo.InvariantCulture); 
			}
			xmlnl = xmldoc.GetElementsByTagName("start_time");
			if (xmlnl.Count > 0)
			{
				// start_time is rebuilt as start_date plus the parsed time of day, so this must
				// come after start_date; 08:30:00 gives start_date at 8:30. Without a start_date
				// tag, the existing start_date is used.
				start_time = start_date.Add(TimeSpan.Parse(xmlnl[0].InnerText));
			}
			xmlnl = xmldoc.GetElementsByTagName("finish_date");
			if (xmlnl.Count > 0)
			{
				finish_date = DateTime.ParseExact(xmlnl[0].InnerText, "yyyy-MM-dd", System.Globalization.CultureInfo.InvariantCulture); 
			}
			xmlnl = xmldoc.GetElementsByTagName("start_location1");
			if (xmlnl.Count > 0)
			{
				start_location1 = xmlnl[0].InnerText;
			}
			xmlnl = xmldoc.GetElementsByTagName("start_location2");
			if (xmlnl.Count > 0)
			{
				start_location2 = xmlnl[0].InnerText;
			}
			xmlnl = xmldoc.GetElementsByTagName("start_location3");
			if (xmlnl.Count > 0)
			{
				start_location3 = xmlnl[0].InnerText;
			}
			xmlnl = xmldoc.GetElementsByTagName("finish_location1");
			if (xmlnl.Count > 0)
			{
				finish_location1 = xmlnl[0].InnerText;
			}
			xmlnl = xmldoc.GetElementsByTagName("finish_location2");
			if (xmlnl.Count > 0)
			{
				finish_location2 = xmlnl[0].InnerText;
			}
			xmlnl = xmldoc.GetElementsByTagName("finish_location3");
			if (xmlnl.Count > 0)
			{
				finish_location3 = xmlnl[0].InnerText;
			}
			xmlnl = xmldoc.GetElementsByTagName("start_country1");
			if (xmlnl.Count > 0)
			{
				// Country codes must be integer text; an empty element makes Convert.ToInt32
				// throw.
				start_country1 = Convert.ToInt32(xmlnl[0].InnerText);
			}
			xmlnl = xmldoc.GetElementsByTagName("start_country2");
			if (xmlnl.Count > 0)
			{
				start_country2 = Convert.ToInt32(xmlnl[0].InnerText);
			}
			xmlnl = xmldoc.GetElementsByTagName("start_country3");
			if (xmlnl.Count > 0)
			{
				start_country3 = Convert.ToInt32(xmlnl[0].InnerText);
			}
			xmlnl = xmldoc.GetElementsByTagName("finish_country1");
			if (xmlnl.Count > 0)
			{
				finish_country1 = Convert.ToInt32(xmlnl[0].InnerText);
			}
			xmlnl = xmldoc.GetElementsByTagName("finish_country2");
			if (xmlnl.Count > 0)
			{
				finish_country2 = Convert.ToInt32(xmlnl[0].InnerText);
			}
			xmlnl = xmldoc.GetElementsByTagName("finish_country3");
			if (xmlnl.Count > 0)
			{
				finish_country3 = Convert.ToInt32(xmlnl[0].InnerText);
			}
			xmlnl = xmldoc.GetElementsByTagName("vehicle1");
			if (xmlnl.Count > 0)
			{
				vehicle1 = xmlnl[0].InnerText;
			}
			xmlnl = xmldoc.GetElementsByTagName("vehicle2");
			if (xmlnl.Count > 0)
			{
				vehicle2 = xmlnl[0].InnerText;
			}
			xmlnl = xmldoc.GetElementsByTagName("vehicle3");
			if (xmlnl.Count > 0)
			{
				vehicle3 = xmlnl[0].InnerText;
			}
			xmlnl = xmldoc.GetElementsByTagName("trailer1");
			if (xmlnl.Count > 0)
			{
				trailer1 = xmlnl[0].InnerText;
			}
			xmlnl = xmldoc.GetElementsByTagName("trailer2");
			if (xmlnl.Count > 0)
			{
				trailer2 = xmlnl[0].InnerText;
			}
			xmlnl = xmldoc.GetElementsByTagName("trailer3");
			if (xmlnl.Count > 0)
			{
				trailer3 = xmlnl[0].InnerText;
			}
			xmlnl = xmldoc.GetElementsByTagName("start_odometer1");
			if (xmlnl.Count > 0)
			{
				start_odometer1 = xmlnl[0].InnerText;
			}
			xmlnl = xmldoc.GetElementsByTagName("start_odometer2");
			if (xmlnl.Count > 0)
			{
				start_odometer2 = xmlnl[0].InnerText;
			}
			xmlnl = xmldoc.GetElementsByTagName("start_odometer3");
			if (xmlnl.Count > 0)
			{
				start_odometer3 = xmlnl[0].InnerText;
			}
			xmlnl = xmldoc.GetElementsByTagName("finish_odometer1");
			if (xmlnl.Count > 0)
			{
				finish_odometer1 = xmlnl[0].InnerText;
			}
			xmlnl = xmldoc.GetElementsByTagName("finish_odometer2");
			if (xmlnl.Count > 0)
			{
				finish_odometer2 = xmlnl[0].InnerText;
			}
			xmlnl = xmldoc.GetElementsByTagName("finish_odometer3");
			if (xmlnl.Count > 0)
			{
				finish_odometer3 = xmlnl[0].InnerText;
			}
			// Dates are clamped after parsing: anything before BaseDate is raised to BaseDate.
			if (start_date < myshared.MyAetrDate.BaseDate)
			{
				start_date = myshared.MyAetrDate.BaseDate;
			}
			if (start_time < myshared.MyAetrDate.BaseDate)
			{
				start_time = myshared.MyAetrDate.BaseDate;
			}
			if (finish_date < myshared.MyAetrDate.BaseDate)
			{
				finish_date = myshared.MyAetrDate.BaseDate;
			}
			// start_date and start_time later than three days after today's local date are pulled
			// back to two days after it. finish_date gets one extra day of room: beyond four days
			// it is capped to three. A value exactly at the limit is kept, since the tests are
			// strict.
			if (start_date > DateTime.Now.Date.AddDays(3))
			{
				start_date = DateTime.Now.Date.AddDays(2);
			}
			if (start_time > DateTime.Now.Date.AddDays(3))
			{
				start_time = DateTime.Now.Date.AddDays(2);
			}
			if (finish_date > DateTime.Now.Date.AddDays(4))
			{
				finish_date = DateTime.Now.Date.AddDays(3);
			}
            xmlnl = xmldoc.GetElementsByTagName("remarks");
            if (xmlnl.Count > 0)
			{
				remarks = xmlnl[0].InnerText;
				// Reverses the <br> substitution made by ToXML.
				remarks = remarks.Replace("<br>", System.Environment.NewLine);
			}
			// Fines are rebuilt from every code element anywhere in the document, so a document
			// with none clears all fines.
			listFine.Clear();
			xmlnl = xmldoc.GetElementsByTagName("code");
			for (int i = 0; i < xmlnl.Count; i++)
			{
				int code = Convert.ToInt32(xmlnl[i].InnerText);
				listFine.Add(new stFine(code));
			}
			// Saves the changes without overwriting existing images.
			SaveToFile(false);
		}
		#endregion
	}
}
