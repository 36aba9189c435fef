/*
 * Keeps four lookup lists (drivers, locations, vehicles and trailers) in memory and mirrors each
 * to its own BinaryFormatter file under one data folder. The constructor loads every list through
 * ReadArrayFromFile, which yields an ArrayList of strings. Typed readers then split each string on
 * ';' into a small struct, while trailers stay plain strings. When an Add or Delete method changes
 * a list, it rewrites that list's whole file through a writer that joins the fields back with ';'.
 * FillListBox fills a WinForms ListBox from these lists, either with prefix matches chosen by a
 * text box name or with a whole list. ClassStringResources looks up display text for string keys
 * in the executing assembly's resources.
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.Drawing.Printing;
using System.Reflection;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using System.Collections;
using System.Text;


namespace DiscScanner
{
//------------------------------------------------------------------------------
	public class DataDiscScanner
	{
        /// <summary>
        /// One driver entry, persisted as the single string "Id;Name". Neither field may contain
        /// ';', or the split in ReadDriversFromFile would cut it.
        /// </summary>
        private struct DriverData
        {
            public string Id;
            public string Name;

            public DriverData(string Id,string Name)
            {
                this.Id   = Id;
                this.Name = Name;
            }
        }

        /// <summary>
        /// One vehicle entry, persisted as the bare number string with no separator.
        /// </summary>
        private struct VehicleData
        {
            public string Number;

            public VehicleData(string Number)
            {
                this.Number = Number;
            }
        }

        /// <summary>
        /// One location entry. Only Name and CountryId are persisted; CountryName is looked up from
        /// COUNTRY again on every load and add.
        /// </summary>
        private struct LocationData
        {
            public string Name;
            public int    CountryId;
            public string CountryName;

            public LocationData(string Name, int CountryId, string CountryName)
            {
                this.Name        = Name;
                this.CountryId   = CountryId;
                this.CountryName = CountryName;
            }

            /// <summary>
            /// Used as the display text when whole LocationData values are put into a ListBox by
            /// the two-argument FillListBox, e.g. Name "Depot" with CountryName "X" shows as "Depot
            /// (X)".
            /// </summary>
            public override string ToString()
            {
                return (Name + " ("+CountryName+")");
            }
        }

        /// <summary>
        /// Restricts what ReadArrayFromFile will deserialize to the three types the writers
        /// produce: the ArrayList itself, its string items and the object[] the ArrayList uses for
        /// its items.
        /// </summary>
        private sealed class ArrayListBinder : System.Runtime.Serialization.SerializationBinder
        {
            public override Type BindToType(string assemblyName, string typeName)
            {
                // Matches on the full type name only; assemblyName is ignored, so a listed type
                // from any assembly name resolves through Type.GetType.
                if (typeName == typeof(ArrayList).FullName ||
                    typeName == typeof(string).FullName ||
                    typeName == typeof(object[]).FullName)
                    return Type.GetType(typeName);

                // The exception escapes Deserialize and lands in ReadArrayFromFile's catch, which
                // shows the read error and falls back to an empty list.
                throw new System.Runtime.Serialization.SerializationException("Unexpected type: " + typeName);
            }
        }

		/// <summary>
		/// Full paths built in the constructor by plain concatenation; fileCOMMENT is public and is
		/// not read or written by any code here.
		/// </summary>
		private string fileDRIVER;
        private string fileLOCATION;
        private string fileVEHICLE;
        private string fileTRAILER;
        public  string fileCOMMENT;

		/// <summary>
		/// The in-memory lists. listDriver holds DriverData, listLocation holds LocationData,
		/// listVehicle holds VehicleData and listTrailer holds strings; the casts in every method
		/// depend on this. They are public, so a caller that edits one directly changes nothing on
		/// disk until the next Add or Delete rewrites that file.
		/// </summary>
		public  ArrayList listDriver;
        public  ArrayList listLocation;
        public  ArrayList listVehicle;
        public  ArrayList listTrailer;

        /// <summary>
        /// Supplies country names for locations; it must be set before any location is read or
        /// added.
        /// </summary>
        public Country COUNTRY;

//------------------------------------------------------------------------------
		public DataDiscScanner(string PathData,Country COUNTRY)
		{
            // Assigned before the reads because ReadLocationsFromFile calls COUNTRY.GetName for
            // every entry.
            this.COUNTRY = COUNTRY;
			
			// PathData is concatenated without a separator, so it must already end with one:
			// "C:\data\" gives "C:\data\driver.bin", but "C:\data" would give "C:\datadriver.bin".
			fileDRIVER   = PathData + "driver.bin";
            fileLOCATION = PathData + "location.bin";
            fileVEHICLE  = PathData + "vehicle.bin";
            fileTRAILER  = PathData + "trailer.bin";
            fileCOMMENT  = PathData + "comment.bin";

			// A missing or unreadable file yields an empty list, so construction does not fail on
			// a first run; a read error only shows a message box.
			listDriver   = ReadDriversFromFile(fileDRIVER);
            listLocation = ReadLocationsFromFile(fileLOCATION);
            listVehicle  = ReadVehiclesFromFile(fileVEHICLE);
            listTrailer  = ReadArrayFromFile(fileTRAILER);
        }

//------------------------------------------------------------------------------
        public void WriteArrayToFile(ArrayList list,string datafile)
        {
		    // Any failure, such as a locked file, a missing folder or a non-serializable item, is
		    // caught here and reported only by a message box, so callers never learn whether the
		    // write happened.
		    try 
		    {
			    // File.Create truncates an existing file, so each call replaces the whole stored
			    // list rather than appending to it.
			    using (FileStream stream=File.Create (datafile))
			    { 
				    System.Runtime.Serialization.Formatters.Binary.BinaryFormatter binFormatter= new System.Runtime.Serialization.Formatters.Binary.BinaryFormatter();
				    binFormatter.Serialize(stream,list);
			    }
		    }
		    catch 
		    {
			    MessageBox.Show("Critical file system error! Write: " + datafile,"AETR Control",MessageBoxButtons.OK,MessageBoxIcon.Hand);
		    }
        }

//------------------------------------------------------------------------------
        private void WriteDriversToFile(ArrayList list,string datafile)
        {
            // Flattens the structs into strings so that only ArrayList and string reach the file,
            // which are types ArrayListBinder accepts on reading.
            ArrayList writelist = new ArrayList();

            for (int i=0;i<list.Count;i++)
            { 
                DriverData adata = (DriverData) list[i];
                // Id "A1" and Name "B C" are stored as "A1;B C".
                writelist.Add(adata.Id + ";" + adata.Name);
            }

            WriteArrayToFile(writelist,datafile);
        }

//------------------------------------------------------------------------------
        private void WriteVehiclesToFile(ArrayList list,string datafile)
        {
            ArrayList writelist = new ArrayList();

            for (int i=0;i<list.Count;i++)
            { 
                VehicleData adata = (VehicleData) list[i];
                // Stored as the plain number string, so ReadVehiclesFromFile needs no split.
                writelist.Add(adata.Number);
            }

            WriteArrayToFile(writelist,datafile);
        }

//------------------------------------------------------------------------------
        private void WriteLocationsToFile(ArrayList list,string datafile)
        {
            ArrayList writelist = new ArrayList();

            for (int i=0;i<list.Count;i++)
            { 
                LocationData adata = (LocationData) list[i];
                // CountryName is left out; CountryId 5 with name "Depot" is stored as "Depot;5".
                writelist.Add(adata.Name + ";" + adata.CountryId.ToString());
            }

            WriteArrayToFile(writelist,datafile);
        }

//------------------------------------------------------------------------------
		public ArrayList ReadArrayFromFile(string datafile)
		{
			// Stays null when the file is missing or deserializing fails, and is replaced by an
			// empty list below, so callers never receive null.
			ArrayList list = null;

			if (File.Exists(datafile)) 
			{
                try 
			    {
                    using (FileStream stream=File.OpenRead(datafile)) 
				    {
					    System.Runtime.Serialization.Formatters.Binary.BinaryFormatter binFormatter= new System.Runtime.Serialization.Formatters.Binary.BinaryFormatter();
					    // Without this binder the formatter would create whatever types the file
					    // names; with it, any other type aborts the read through the catch below.
					    binFormatter.Binder = new ArrayListBinder();
					    // The cast throws InvalidCastException if the file's root object is not an
					    // ArrayList; that is also caught and reported as a read error.
					    list= (ArrayList) binFormatter.Deserialize(stream);
				    }
			    }
			    catch 
			    {
				    MessageBox.Show("Critical file system error! Read: " + datafile,"AETR Control",MessageBoxButtons.OK,MessageBoxIcon.Hand);
			    }
            }

            if (list == null)
                list = new ArrayList();

            return list;
        }

//------------------------------------------------------------------------------
        private ArrayList ReadDriversFromFile(string datafile)
        {
            // Builds a new list of DriverData; entries that fail to parse are dropped silently
            // instead of aborting the whole load.
            ArrayList datalist = new ArrayList();

            ArrayList readlist = ReadArrayFromFile(datafile);
            for (int i=0;i<readlist.Count;i++)
            {
                try 
                {
                    // A non-string item throws InvalidCastException here and an item without ';'
                    // throws IndexOutOfRangeException at parts[1]; the empty catch skips either.
                    // Parts past the second are ignored.
                    string[] parts = ((string) readlist[i]).Split(';');

                    datalist.Add(new DriverData(parts[0],parts[1]));
                }
                catch
                {}
		    }

            return datalist;
        }

//------------------------------------------------------------------------------
        private ArrayList ReadVehiclesFromFile(string datafile)
        {
            ArrayList datalist = new ArrayList();

            ArrayList readlist = ReadArrayFromFile(datafile);
            for (int i=0;i<readlist.Count;i++)
            {
                try 
                {
                    // The cast is the only check; any item that is not a string is skipped by the
                    // catch.
                    string number = (string) readlist[i];

                    datalist.Add(new VehicleData(number));
                }
                catch
                {}
		    }

            return datalist;
        }

//------------------------------------------------------------------------------
        private ArrayList ReadLocationsFromFile(string datafile)
        {
            ArrayList datalist = new ArrayList();

            ArrayList readlist = ReadArrayFromFile(datafile);
            for (int i=0;i<readlist.Count;i++)
            {
                try 
                {
                    string[] parts = ((string) readlist[i]).Split(';');

                    string name      = parts[0];
                    // A non-numeric id throws FormatException and the entry is skipped; "Depot;5"
                    // becomes name "Depot" with country id 5.
                    int    countryid = Convert.ToInt32(parts[1]);
                
                    // The country name is taken from COUNTRY now rather than from the file, so it
                    // follows the current Country data.
                    datalist.Add(new LocationData(name,countryid,COUNTRY.GetName(countryid)));
                }
                catch
                {}
		    }

            return datalist;
        }

//------------------------------------------------------------------------------
        public void ClearDrivers()
        {
            // Clears memory only and does not touch the file. The next AddDriver rewrites the file
            // from this list, so after a clear only drivers added since then stay stored.
            listDriver.Clear();
        }

//------------------------------------------------------------------------------
        public void AddDriver(string DriverId,string DriverName)
        {
            // Removing ';' keeps the "Id;Name" encoding splittable, and trimming drops outer
            // spaces; " A;1 " becomes "A1". A null argument throws NullReferenceException before
            // anything is stored.
            DriverId   = DriverId.Replace(";","");
            DriverId   = DriverId.Trim();
            DriverName = DriverName.Replace(";","");
            DriverName = DriverName.Trim();

            // No empty or duplicate check is made here, unlike AddLocation and AddTrailer, so
            // repeated calls store repeated entries.
            listDriver.Add(new DriverData(DriverId,DriverName));
            WriteDriversToFile(listDriver,fileDRIVER);
        }

//------------------------------------------------------------------------------
        public string GetDriverId(string DriverName)
        {
            // Linear search with an exact, case-sensitive name match; the first matching driver
            // wins when names repeat, and "" means no match.
            for (int i=0;i<listDriver.Count;i++)
            { 
                DriverData adata = (DriverData) listDriver[i];
                if (adata.Name == DriverName)
                    return adata.Id;
            }
            return "";
        }

//------------------------------------------------------------------------------
        public void ClearVehicles()
        {
            // Memory only, like ClearDrivers; the file is rewritten from the cleared list by the
            // next AddVehicle.
            listVehicle.Clear();
        }

//------------------------------------------------------------------------------
        public void AddVehicle(string Number)
        {
            // Same cleaning as AddDriver; no empty or duplicate check is made, so callers use
            // IsVehicle or IsSimilarVehicle beforehand if they want one.
            Number   = Number.Replace(";","");
            Number   = Number.Trim();

            listVehicle.Add(new VehicleData(Number));
            WriteVehiclesToFile(listVehicle,fileVEHICLE);
        }

//------------------------------------------------------------------------------
        public bool IsVehicle(string Number)
        {
            // Exact, case-sensitive comparison; "ab 12" and "AB12" are different vehicles here but
            // similar in IsSimilarVehicle.
            for (int i=0;i<listVehicle.Count;i++)
            { 
                VehicleData adata = (VehicleData) listVehicle[i];
                if (adata.Number == Number)
                    return true;
            }
            return false;
        }

//------------------------------------------------------------------------------
        public bool IsSimilarVehicle(string Number)
        {
            // Both the argument and each stored number are normalized by CalcCmpNumber, so stored
            // numbers need no normalized form of their own; each call costs one normalization per
            // list entry.
            string cmpnumber = CalcCmpNumber(Number);
            
            for (int i=0;i<listVehicle.Count;i++)
            { 
                VehicleData adata = (VehicleData) listVehicle[i];

                if (CalcCmpNumber(adata.Number) == cmpnumber)
                        return true;
            }

            // Különböző rendszámok
            return false;
        }

//------------------------------------------------------------------------------
        private string CalcCmpNumber(string Number)
        {
            // Makes a case- and separator-blind key: upper case, then spaces, '-', '_' and '/'
            // removed, so "ab-12 / c" becomes "AB12C". ToUpper uses the current culture.
            string cmpnumber = Number.ToUpper();
            cmpnumber = cmpnumber.Replace(" ","");
            cmpnumber = cmpnumber.Replace("-","");
            cmpnumber = cmpnumber.Replace("_","");
            cmpnumber = cmpnumber.Replace("/","");

            return cmpnumber;
        }

//------------------------------------------------------------------------------
        public void AddLocation(string Location,int CountryId)
        {
            // After cleaning, an empty name or a name equal to an existing one for the same
            // CountryId is ignored without writing the file.
            Location   = Location.Replace(";","");
            Location   = Location.Trim();

            if (Location == "")
                return;

            for (int i=0;i<listLocation.Count;i++)
            { 
                LocationData adata = (LocationData) listLocation[i];
                // The duplicate check uses both name and country, so one place name may be stored
                // once per country; the name comparison is case-sensitive.
                if (adata.Name == Location && adata.CountryId == CountryId)
                    return;
            }

            listLocation.Add(new LocationData(Location,CountryId,COUNTRY.GetName(CountryId)));
            WriteLocationsToFile(listLocation,fileLOCATION);
        }

//------------------------------------------------------------------------------
        public void AddTrailer(string Trailer)
        {
            // Trailers are kept as plain strings, so besides removing ';' no encoding is needed
            // and WriteArrayToFile stores the list as it is.
            Trailer   = Trailer.Replace(";","");
            Trailer   = Trailer.Trim();

            if (Trailer != "")
                if (listTrailer.IndexOf(Trailer) == -1)
                {
                    listTrailer.Add(Trailer);
                    WriteArrayToFile(listTrailer,fileTRAILER);
                }
                
        }

//------------------------------------------------------------------------------
		public void FillListBox(string textboxname,string text,ListBox listbox)
		{
            // Cleared first, so a text box name matching none of the branches below leaves the
            // list box empty.
            listbox.Items.Clear();

            // The trimmed text is used as a case-insensitive prefix. String.Compare with length
            // text.Length compares at most that many characters, so a shorter candidate never
            // matches; an empty text has length 0 and matches every entry.
            text = text.Trim();

			if (textboxname == "textBoxDriverName")
			{
                // A space in the text switches from matching any single word of a name to matching
                // the whole name from its start.
                bool wholeName = text.IndexOf(' ') >= 0;

                for (int i=0;i<listDriver.Count;i++)
                { 
                    DriverData adata = (DriverData) listDriver[i];
                    string name = adata.Name;

                    if (!wholeName)
                    {
                        // Each space-separated word is tried as a prefix match, e.g. text "sm"
                        // matches the name "John Smith" through "Smith". The break stops after the
                        // first matching word, so each name is checked for adding only once.
                        foreach (string s in name.Split(' '))
                            if (String.Compare(s,0,text,0,text.Length,true) == 0)
                            {
                                // Items.IndexOf keeps repeated names from showing twice when
                                // several drivers share a name.
                                if (listbox.Items.IndexOf(name) == -1)
                                    listbox.Items.Add(name);
                                break;
                            }
                    }
                    else 
                    {
                        // With a space, "John S" matches "John Smith" but "Smith J" does not match
                        // it.
                        if (String.Compare(name,0,text,0,text.Length,true) == 0)
                            if (listbox.Items.IndexOf(name) == -1)
                                listbox.Items.Add(name);
                    }
                }
                return;
            }

            if (textboxname == "textBoxStartLocation1" ||
                textboxname == "textBoxStartLocation2" ||
                textboxname == "textBoxStartLocation3" ||
                textboxname == "textBoxFinishLocation1" ||
                textboxname == "textBoxFinishLocation2" ||
                textboxname == "textBoxFinishLocation3")
			{
                // Each of the six names selects listLocation, so arraylist is never null in this
                // branch and the method returns after it.
                ArrayList arraylist = null;

                if (textboxname == "textBoxStartLocation1")
                    arraylist = listLocation;
                
                if (textboxname == "textBoxStartLocation2")
                    arraylist = listLocation;
                
                if (textboxname == "textBoxStartLocation3")
                    arraylist = listLocation;
                
                if (textboxname == "textBoxFinishLocation1")
                    arraylist = listLocation;
                
                if (textboxname == "textBoxFinishLocation2")
                    arraylist = listLocation;
                
                if (textboxname == "textBoxFinishLocation3")
                    arraylist = listLocation;
                
                if (arraylist != null)
                {
                    for (int i=0;i<arraylist.Count;i++)
                    { 
                        LocationData adata = (LocationData) arraylist[i];
                        string name = adata.Name;

                        // Only the name is shown and compared, so one place stored for two
                        // countries appears once.
                        if (String.Compare(name,0,text,0,text.Length,true) == 0)
                            if (listbox.Items.IndexOf(name) == -1)
                                listbox.Items.Add(name);
                    }
                    return;
                }
            }

            if (textboxname == "textBoxVehicle1" ||
                textboxname == "textBoxVehicle2" ||
                textboxname == "textBoxVehicle3")
            {
                // All three vehicle box names select listVehicle; matching is on the stored number
                // as entered, not on the CalcCmpNumber form.
                ArrayList arraylist = null;

                if (textboxname == "textBoxVehicle1")
                    arraylist = listVehicle;
                
                if (textboxname == "textBoxVehicle2")
                    arraylist = listVehicle;
                
                if (textboxname == "textBoxVehicle3")
                    arraylist = listVehicle;
                
                if (arraylist != null)
                {
                    for (int i=0;i<arraylist.Count;i++)
                    { 
                        VehicleData adata = (VehicleData) arraylist[i];
                        string number = adata.Number;

                        if (String.Compare(number,0,text,0,text.Length,true) == 0)
                            if (listbox.Items.IndexOf(number) == -1)
                                listbox.Items.Add(number);
                    }
                    return;
                }
            }

            if (textboxname == "textBoxTrailer1" ||
                textboxname == "textBoxTrailer2" ||
                textboxname == "textBoxTrailer3")
            {
                // All three trailer box names select listTrailer. This is the last branch, so the
                // method ends after it without an explicit return.
                ArrayList arraylist = null;

                if (textboxname == "textBoxTrailer1")
                    arraylist = listTrailer;
                
                if (textboxname == "textBoxTrailer2")
                    arraylist = listTrailer;
                
                if (textboxname == "textBoxTrailer3")
                    arraylist = listTrailer;
                
                if (arraylist != null)
                {
                    for (int i=0;i<arraylist.Count;i++)
                    { 
                        string trailer = (string) arraylist[i];

                        if (String.Compare(trailer,0,text,0,text.Length,true) == 0)
                            if (listbox.Items.IndexOf(trailer) == -1)
                                listbox.Items.Add(trailer);
                    }
                }
            }
        }

//------------------------------------------------------------------------------
        public int GetCountryIdByLocation(string Name)
        {
            // Returns the country of the first location with this exact name; with one name stored
            // for several countries, the earliest added wins.
            for (int i=0;i<listLocation.Count;i++)
            { 
                LocationData adata = (LocationData) listLocation[i];
                if (adata.Name == Name)
                    return adata.CountryId;
            }

            // Returned when no location has the name.
            return Country.NOCOUNTRY;
        }

//------------------------------------------------------------------------------
		public void FillListBox(string datatype,ListBox listbox)
		{
            // Unlike the overload above, this adds whole entries without filtering. Any datatype
            // other than "location" or "trailer" leaves the box empty.
            listbox.Items.Clear();

            if (datatype == "location")
            {
                for (int i=0;i<listLocation.Count;i++)
                { 
                    LocationData adata = (LocationData) listLocation[i];
                    // The struct itself is added, so the ListBox shows it through
                    // LocationData.ToString, and the selected item can be passed back to
                    // DeleteLocation as it is.
                    listbox.Items.Add(adata);
                }
            }

            if (datatype == "trailer")
            {
                for (int i=0;i<listTrailer.Count;i++)
                { 
                    string trailer = (string) listTrailer[i];
                    listbox.Items.Add(trailer);
                }
            }
        }

//------------------------------------------------------------------------------
        public void DeleteLocation(object location)
        {
            // ArrayList.Remove compares with Equals, and the struct's default Equals compares
            // field values, so a boxed copy taken from the list box still finds its entry. Only
            // the first equal entry is removed; if none matches the list is unchanged, but the
            // file is still rewritten.
            listLocation.Remove(location);
            WriteLocationsToFile(listLocation,fileLOCATION);
        }

//------------------------------------------------------------------------------
        public void DeleteTrailer(object trailer)
        {
            // String equality decides which entry goes; only the first occurrence is removed, and
            // the file is rewritten even when nothing matched.
            listTrailer.Remove(trailer);
            WriteArrayToFile(listTrailer,fileTRAILER);
        }


	}

} // namespace
//------------------------------------------------------------------------------


namespace DiscScanner
{
    /// <summary>
    /// Holds one public field per message key, whose value is the key's own name; callers pass
    /// these values to GetString to get the display text.
    /// </summary>
    public class ClassStringResources
    {
        /// <summary>
        /// Set once in the constructor and used by every GetString call.
        /// </summary>
        private System.Resources.ResourceManager rm;

// Tevekenysegek
// -----------------------------------------------------
        public string EVENT_DRIVING = "EVENT_DRIVING";
        public string EVENT_WORK    = "EVENT_WORK";
        public string EVENT_AVAILABILITY = "EVENT_AVAILABILITY";
        public string EVENT_REST    = "EVENT_REST";

// Modes
// ------------------------------------------------------
        public string MODE_CREW     = "MODE_CREW";
        public string MODE_ALONE    = "MODE_ALONE";

// Technikai Státuszok
// -----------------------------------------------------
        public string STATUS_APPLICATION_INITIALISATION         = "STATUS_APPLICATION_INITIALISATION";
        public string STATUS_WAITING_APPLICATION_INITIALISATION = "STATUS_WAITING_APPLICATION_INITIALISATION";
        public string STATUS_SCANNING                           = "STATUS_SCANNING";
        public string STATUS_CALIBRATION                        = "STATUS_CALIBRATION";
        public string STATUS_CONVERTING_SCANNED_DATA            = "STATUS_CONVERTING_SCANNED_DATA";
        public string STATUS_LOADING_CALIBRATION_IMAGE          = "STATUS_LOADING_CALIBRATION_IMAGE";
        public string STATUS_SEARCH_DISCS                       = "STATUS_SEARCH_DISCS";
        public string STATUS_SEARCH_EVENTS_ON_DISC              = "STATUS_SEARCH_EVENTS_ON_DISC";
        public string STATUS_SAVE_DISC                          = "STATUS_SAVE_DISC";
        public string STATUS_RESEARCH_EVENTS_ON_DISC            = "STATUS_RESEARCH_EVENTS_ON_DISC";
        public string STATUS_RESAVE_DISC                        = "STATUS_RESAVE_DISC";
        public string STATUS_READING_TEST_DATA                  = "STATUS_READING_TEST_DATA";
        public string STATUS_GETRAW                             = "STATUS_GETRAW";
        public string STATUS_GETRAW_FAIL                        = "STATUS_GETRAW_FAIL";
        public string STATUS_GETRAW_FINISHED                    = "STATUS_GETRAW_FINISHED";

// Headerek
// -----------------------------------------------------
        public string HEADER_SCAN                   = "HEADER_SCAN";
        public string HEADER_CALIBRATION            = "HEADER_CALIBRATION";
        public string HEADER_DELETE_CHART           = "HEADER_DELETE_CHART";
        public string HEADER_DELETEALL_CHART        = "HEADER_DELETEALL_CHART";
        public string HEADER_SENDBACK_CHART         = "HEADER_SENDBACK_CHART";
        public string HEADER_IMAGE_PROCESSING       = "HEADER_IMAGE_PROCESSING";
        public string HEADER_UPLOAD_CHART           = "HEADER_UPLOAD_CHART";
        public string HEADER_UPLOADALL_CHART        = "HEADER_UPLOADALL_CHART";
		public string HEADER_START_PROCESSING       = "HEADER_START_PROCESSING";
        public string HEADER_START_GETRAW           = "HEADER_START_GETRAW";
        public string HEADER_ORIGINAL_CHART         = "HEADER_ORIGINAL_CHART";
        public string HEADER_ADD_NEW_DRIVER         = "HEADER_ADD_NEW_DRIVER";
        public string HEADER_GET_DRIVER_LIST        = "HEADER_GET_DRIVER_LIST";
        public string HEADER_ADD_NEW_VEHICLE        = "HEADER_ADD_NEW_VEHICLE";
        public string HEADER_GET_VEHICLE_LIST       = "HEADER_GET_VEHICLE_LIST";
        public string HEADER_DELETE_TERMID          = "HEADER_DELETE_TERMID";
        public string HEADER_MODIFY_DATA            = "HEADER_MODIFY_DATA";
        public string HEADER_GET_CHANGEDAYS         = "HEADER_GET_CHANGEDAYS";
        public string HEADER_CARDSTATUS             = "HEADER_CARDSTATUS";
        public string HEADER_UPLOAD_DATA            = "HEADER_UPLOAD_DATA";
        public string HEADER_ADD_EVENT_FROM_CSV     = "HEADER_ADD_EVENT_FROM_CSV";
        public string HEADER_GET_DELEGACY           = "HEADER_GET_DELEGACY";
        public string HEADER_DEL_DELEGACY           = "HEADER_DEL_DELEGACY";
        public string HEADER_ADD_DELEGACY           = "HEADER_ADD_DELEGACY";
        public string HEADER_GET_DEUTSCHLAND        = "HEADER_GET_DEUTSCHLAND";
        public string HEADER_DEL_DEUTSCHLAND        = "HEADER_DEL_DEUTSCHLAND";
        public string HEADER_ADD_DEUTSCHLAND        = "HEADER_ADD_DEUTSCHLAND";

// Kérdések 
// -----------------------------------------------------
        public string QUESTION_EXIT                 = "QUESTION_EXIT";
        public string QUESTION_NEW_VERSION          = "QUESTION_NEW_VERSION";
        public string QUESTION_DELETE_CHART         = "QUESTION_DELETE_CHART";
        public string QUESTION_DELETEALL_CHART      = "QUESTION_DELETEALL_CHART";
        public string QUESTION_DELETE_CHART_YET     = "QUESTION_DELETE_CHART_YET";
		public string QUESTION_SENDBACK_CHART       = "QUESTION_SENDBACK_CHART";
        public string QUESTION_SENDBACK_CHART_YET   = "QUESTION_SENDBACK_CHART_YET";
        public string QUESTION_UPLOAD_CHART         = "QUESTION_UPLOAD_CHART";
        public string QUESTION_UPLOADALL_CHART      = "QUESTION_UPLOADALL_CHART";
        public string QUESTION_START_PROCESSING     = "QUESTION_START_PROCESSING";
        public string QUESTION_START_GETRAW         = "QUESTION_START_GETRAW";
        public string QUESTION_LOAD_ORIGINAL_CHART  = "QUESTION_LOAD_ORIGINAL_CHART";
        public string QUESTION_DELETE_LOCATION      = "QUESTION_DELETE_LOCATION";
        public string QUESTION_DELETE_TRAILER       = "QUESTION_DELETE_TRAILER";
        public string QUESTION_DELETE_COMMENT       = "QUESTION_DELETE_COMMENT";
        public string QUESTION_MARKAS12HOUR         = "QUESTION_MARKAS12HOUR";
        public string QUESTION_DELETE_TERMID        = "QUESTION_DELETE_TERMID";
        public string QUESTION_NOT_FILLED           = "QUESTION_NOT_FILLED";
        public string QUESTION_BAD_CSV_LINE         = "QUESTION_BAD_CSV_LINE";
        public string QUEASTION_SUSPICIOUS_DRIVERNAME_IN_CSV = "QUEASTION_SUSPICIOUS_DRIVERNAME_IN_CSV";
        public string QUESTION_DEL_DELEGACY         = "QUESTION_DEL_DELEGACY";
        public string QUESTION_DEL_DEUTSCHLAND      = "QUESTION_DEL_DEUTSCHLAND";
        public string QUESTION_TRANSIT              = "QUESTION_TRANSIT";
        public string REQUEST_CALIBRATION           = "REQUEST_CALIBRATION";

// Hibák
// -----------------------------------------------------
        public string ERROR_MAXDISC                 = "ERROR_MAXDISC";
        public string ERROR_NOSCANNER               = "ERROR_NOSCANNER";
        public string ERROR_300DPI                  = "ERROR_300DPI";
        public string ERROR_CALIBRATION             = "ERROR_CALIBRATION";
        public string ERROR_DONT_FIND_DISC          = "ERROR_DONT_FIND_DISC";
        public string ERROR_COMMUNICATION           = "ERROR_COMMUNICATION";
                
// Figyelmeztetések
// -----------------------------------------------------
        public string WARNING_CANNOT_DELETE_WHILE_UPLOADING = "WARNING_CANNOT_DELETE_WHILE_UPLOADING";
        public string WARNING_INVALID_DRIVERID          = "WARNING_INVALID_DRIVERID";
        public string WARNING_NOT_FILLED                = "WARNING_NOT_FILLED";
        public string WARNING_INCORRECT_DATA            = "WARNING_INCORRECT_DATA";
        public string WARNING_NO_REST                   = "WARNING_NO_REST";
        public string WARNING_NO_EVENT                  = "WARNING_NO_EVENT";
        public string WARNING_DUPLICATE_NAME            = "WARNING_DUPLICATE_NAME";
        public string WARNING_SIMILAR_VEHICLE           = "WARNING_SIMILAR_VEHICLE";
        public string WARNING_DUPLICATE_VEHICLE         = "WARNING_DUPLICATE_VEHICLE";
        public string WARNING_INVALID_TERMINAL_ID       = "WARNING_INVALID_TERMINAL_ID";
        public string WARNING_INVALID_DRIVER_ID         = "WARNING_INVALID_DRIVER_ID";
        public string WARNING_FUTURE_DATE               = "WARNING_FUTURE_DATE";
		public string WARNING_UPLOADALL_CHART           = "WARNING_UPLOADALL_CHART";
        public string WARNING_SELECTED_DRIVER           = "WARNING_SELECTED_DRIVER";
        public string WARNING_SELECTED_DAYS             = "WARNING_SELECTED_DAYS";
        public string WARNING_SELECTED_DAYONE           = "WARNING_SELECTED_DAYONE";
        public string WARNING_DUPLICATED_DAYS           = "WARNING_DUPLICATED_DAYS";
        public string WARNING_LIST_EVENTS_ATLEAST_TWO   = "WARNING_LIST_EVENTS_ATLEAST_TWO";
        public string WARNING_LIST_EVENTS_MISSING_TYPE  = "WARNING_LIST_EVENTS_MISSING_TYPE";
        public string WARNING_LIST_EVENTS_NEED_BREAK    = "WARNING_LIST_EVENTS_NEED_BREAK";
        public string WARNING_LIST_EVENTS_INC_TIME      = "WARNING_LIST_EVENTS_INC_TIME";
        public string WARNING_LIST_EVENTS_LONG_WORK     = "WARNING_LIST_EVENTS_LONG_WORK";
        public string WARNING_OVERLAP                   = "WARNING_OVERLAP";
        public string WARNING_OVERLAPKM                 = "WARNING_OVERLAPKM";
        public string WARNING_INCONSISTENTKM            = "WARNING_INCONSISTENTKM";
        public string WARNING_OVERLAPONDISK             = "WARNING_OVERLAPONDISK";
        public string WARNING_TOO_MANY_SELECTION        = "WARNING_TOO_MANY_SELECTION";
        public string WARNING_DAYLIGHT                  = "WARNING_DAYLIGHT";
        public string WARNING_BAD_CSV                   = "WARNING_BAD_CSV";
        public string WARNING_BAD_CSV_LINE              = "WARNING_BAD_CSV_LINE";
        public string WARNING_SUSPICIOUS_DRIVERNAME_IN_CSV = "WARNING_SUSPICIOUS_DRIVERNAME_IN_CSV";
        public string WARNING_NOPGPSDATA                = "WARNING_NOPGPSDATA";
        public string WARNING_NOPGPSEVENT               = "WARNING_NOPGPSEVENT";
        public string WARNING_NO_BEGINWORK              = "WARNING_NO_BEGINWORK";
        public string WARNING_NO_ENDWORK                = "WARNING_NO_ENDWORK";
        public string WARNING_FUNCTION_NOTAVAILABLE     = "WARNING_FUNCTION_NOTAVAILABLE";

// Informations
// -----------------------------------------------------
        public string INFO_NO_NEW_VERSION           = "INFO_NO_NEW_VERSION";
        public string INFO_RESTART_PROGRAM          = "INFO_RESTART_PROGRAM";
        public string INFO_UPLOADED                 = "INFO_UPLOADED";
        public string INFO_UPLOAD_FAIL              = "INFO_UPLOAD_FAIL";
        public string INFO_START_PROCESSING         = "INFO_START_PROCESSING";
        public string INFO_NODISC_PROCESSING        = "INFO_NODISC_PROCESSING";
        public string INFO_ADD_NEW_DRIVER           = "INFO_ADD_NEW_DRIVER";
        public string INFO_ADD_NEW_VEHICLE          = "INFO_ADD_NEW_VEHICLE";
        public string INFO_MODIFY_DRIVER_DATA       = "INFO_MODIFY_DRIVER_DATA";
        public string INFO_MODIFY_VEHICLE_DATA      = "INFO_MODIFY_VEHICLE_DATA";
        public string INFO_UPLOAD_DATA              = "INFO_UPLOAD_DATA";
        public string INFO_SCANNERMODE              = "INFO_SCANNERMODE";
        public string INFO_SCANNERMODE_SERVERSTORING= "INFO_SCANNERMODE_SERVERSTORING";
        public string INFO_SCANNERMODE_LOCALSTORING = "INFO_SCANNERMODE_LOCALSTORING";
        public string INFO_FASTINPUTMODE            = "INFO_FASTINPUTMODE";
        public string INFO_PAPER_DETECT             = "INFO_PAPER_DETECT";
        public string INFO_AUTOMATIC_STORING        = "INFO_AUTOMATIC_STORING";

// Gombok
// -----------------------------------------------------
        public string BUTTON_OK                     = "BUTTON_OK";
        public string BUTTON_CANCEL                 = "BUTTON_CANCEL";
        public string BUTTON_ABORT                  = "BUTTON_ABORT";       
        public string BUTTON_RETRY                  = "BUTTON_RETRY";       
        public string BUTTON_IGNORE                 = "BUTTON_IGNORE";       
        public string BUTTON_YES                    = "BUTTON_YES";       
        public string BUTTON_NO                     = "BUTTON_NO";

// Rövid Napnevek
// -----------------------------------------------------
        public string SHORTNAME_MONDAY              = "SHORTNAME_MONDAY";       
        public string SHORTNAME_TUESDAY             = "SHORTNAME_TUESDAY";       
        public string SHORTNAME_WEDNESDAY           = "SHORTNAME_WEDNESDAY";       
        public string SHORTNAME_THURSDAY            = "SHORTNAME_THURSDAY";
        public string SHORTNAME_FRIDAY              = "SHORTNAME_FRIDAY";
        public string SHORTNAME_SATURDAY            = "SHORTNAME_SATURDAY";
        public string SHORTNAME_SUNDAY              = "SHORTNAME_SUNDAY";       

// Holiday types
// -----------------------------------------------------
        public string HOLIDAYTYPE_NORMAL            = "HOLIDAYTYPE_NORMAL";       
        public string HOLIDAYTYPE_POT               = "HOLIDAYTYPE_POT";       
        public string HOLIDAYTYPE_BETEG             = "HOLIDAYTYPE_BETEG";       
        public string HOLIDAYTYPE_SZUL              = "HOLIDAYTYPE_SZUL";       
        public string HOLIDAYTYPE_MUNKAIDO_KEDV_TELJ = "HOLIDAYTYPE_MUNKAIDO_KEDV_TELJ";
        public string HOLIDAYTYPE_MUNKAIDO_KEDV_SZAKSZ= "HOLIDAYTYPE_MUNKAIDO_KEDV_SZAKSZ";
        public string HOLIDAYTYPE_FIZ_NELKUL        = "HOLIDAYTYPE_FIZ_NELKUL";
        public string HOLIDAYTYPE_GYERMEK_GOND      = "HOLIDAYTYPE_GYERMEK_GOND";
        public string HOLIDAYTYPE_IGAZOLATLAN       = "HOLIDAYTYPE_IGAZOLATLAN";
        public string HOLIDAYTYPE_ALLASIDO          = "HOLIDAYTYPE_ALLASIDO";
        public string HOLIDAYTYPE_PIHENONAP         = "HOLIDAYTYPE_PIHENONAP";
        public string HOLIDAYTYPE_CSUSZTATAS        = "HOLIDAYTYPE_CSUSZTATAS";
        public string HOLIDAYTYPE_HIANYZO_KORONG    = "HOLIDAYTYPE_HIANYZO_KORONG";
        public string HOLIDAYTYPE_KULFOLD           = "HOLIDAYTYPE_KULFOLD";
        public string HOLIDAYTYPE_MUNKA_MASHOL      = "HOLIDAYTYPE_MUNKA_MASHOL";
        public string HOLIDAYTYPE_RENDKIVULI        = "HOLIDAYTYPE_RENDKIVULI";
        public string HOLIDAYTYPE_APANAP            = "HOLIDAYTYPE_APANAP";
        public string HOLIDAYTYPE_SZABADNAP         = "HOLIDAYTYPE_SZABADNAP";
        public string HOLIDAYTYPE_IGAZOLT_TAVOLLET  = "HOLIDAYTYPE_IGAZOLT_TAVOLLET";
        public string HOLIDAYTYPE_EGYEB             = "HOLIDAYTYPE_EGYEB";

        public string QUESTION_EMPTYDISC            = "QUESTION_EMPTYDISC";
        public string HEADER_EMPTYDISC              = "HEADER_EMPTYDISC";

// Limit problems
        public string WARNING_TOOLONG_DAILYDRIVING       = "WARNING_TOOLONG_DAILYDRIVING";
        public string WARNING_TOOLONG_CONTINUOUSLYDRIVING= "WARNING_TOOLONG_CONTINUOUSLYDRIVING";
        public string WARNING_TOOLONG_WORKDAY            = "WARNING_TOOLONG_WORKDAY";
        public string WARNING_TOOSHORT_REST_BEFORE       = "WARNING_TOOSHORT_REST_BEFORE";
        public string WARNING_TOOSHORT_REST_AFTER        = "WARNING_TOOSHORT_REST_AFTER";
        public string WARNING_TOOMANY_AVAILABILITY       = "WARNING_TOOMANY_AVAILABILITY";

// Navigation Bar
        public string TEMPLATE_NAME                      = "TEMPLATE_NAME";
        public string TEMPLATE_CREATE                    = "TEMPLATE_CREATE";

// groups
        public string GROUPS            = "GROUPS";
        public string EVERYBODY         = "EVERYBODY";

//------------------------------------------------------------------------------
        public ClassStringResources(string Namespace)
        {
            // The base name is Namespace plus ".StringResources", looked up in the assembly
            // running this code; the Namespace argument must match the resource's root name or
            // later lookups fail.
            rm = new System.Resources.ResourceManager(Namespace+".StringResources",Assembly.GetExecutingAssembly());
        }

//------------------------------------------------------------------------------
        public string GetString(string Key)
        {
            // Three outcomes: the stored text; "*Key*" when the key has no text or empty text,
            // e.g. "*BUTTON_OK*", which makes missing entries visible on screen; or the bare key
            // when the lookup throws.
            string s;
            try 
            {
                // ResourceManager.GetString returns null for an unknown key but throws
                // MissingManifestResourceException when no resource set can be found at all, which
                // is the case handled by the catch below.
                s = rm.GetString(Key);
                if (string.IsNullOrEmpty(s))
                    s = "*"+Key+"*";
            }
            catch
            {
                // Falls back to the key itself, so callers always receive a non-null string.
                s = Key;
            }

            return s;
        }
    }
}
