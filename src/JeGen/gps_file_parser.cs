/*
 * Parses a surveying text file of comma-separated record lines into point data and job header
 * values. tryOpenFile loads every line into memory, and preParseOpenedFile must then be called. It
 * finds each line starting with a key of TokenDictionary_RT and attaches the run of following
 * lines that belong to it. It then builds structGPSPOINTInfo and structBASEPOINTInfo entries in
 * file order through parseGPSSection and fills the tb_ header strings. The get helpers read values
 * either from a record's own line or from its attached lines, returning "-" when a value is
 * missing and "?" when no record of the requested token exists.
 */
using System;
using System.Windows.Forms;
using System.IO;
using System.Collections.Generic;
using System.Linq;
using System.Globalization;

namespace JeGen
{
    public class gps_file_parser
    {
        //GPS file fejléc adatai
        public string tb_Munkaallomany = "";  
        public string tb_Datum = "";          
        public string tb_Munkaszam = "";      
        public string tb_Megnevezes = "";     
        public string tb_FelmeroNeve = "";    
        public string tb_VITEL = "";          

        //Trimble RT file
        Dictionary<string, string> TokenDictionary_RT = new Dictionary<string, string>()
        {
            { "BP",  "Base Station Point" },       //1
            { "BD",  "Backsight Direct" },         //2
            { "BK",  "Backsight" },                //3
            { "BR",  "Backsight Reverse" },        //4
            { "FD",  "Foresight Direct" },         //5
            { "FR",  "Foresight Reverse" },        //6
            { "GPS", "GPS Position" },             //7
            { "JB",  "Job" },                      //8
            { "LS",  "Line of Sight" },            //9
            { "MO",  "Mode Setup" },               //10
            { "OC",  "Occupy" },                   //11
            { "OF",  "Occupy" },                   //12
            { "SP",  "Store Point" },              //13
            { "SS",  "Side Shot" },                //14
            { "TR",  "Traverse" }                  //15
        };

        //Trimble Note record
        Dictionary<string, string> TokenDictionary_NR = new Dictionary<string, string>()
        {
            { "--",  "Note Record" }
        };

        //Future Header
        Dictionary<string, string> TokenDictionary_FH = new Dictionary<string, string>()
        {
            { "AD", "Azimuth Direction" },         //1
            { "AL", "Angle-Left" },                //2
            { "AR", "Angle-Right" },               //3
            { "AZ", "Azimuth" },                   //4
            { "BC", "Back Circle" },               //5
            { "BP", "Back Point" },                //6
            { "BR", "Bearing" },                   //7
            { "BS", "Backsight" },                 //8
            { "CE", "Chenge Elevation" },          //9
            { "DL", "Deflection Left" },           //10
            { "DR", "Deflection Right" },          //11
            { "DT", "Local Date" },                //12
            { "E",  "Easting" },                   //13
            { "EC", "Earth Curvature" },           //14
            { "EL", "Elevation" },                 //15
            { "EO", "EDM Offset" },                //16
            { "FE", "Foresight Elevation" },       //17
            { "FP", "Foresight Point" },           //18
            { "HD", "Horizontal Distance" },       //19
            { "HI", "Height of Instruments" },     //20
            { "HR", "Heigth of Rod" },             //21
            { "LA", "Latitude" },                  //22
            { "LN", "Longitude" },                 //23
            { "N",  "Norting" },                   //24
            { "OC", "Occupy" },                    //25
            { "OP", "Occupy Point" },              //26
            { "PN", "Point name" },                //27
            { "SD", "Slope Distance" },            //28
            { "SF", "Scale Factor" },              //29
            { "TM", "Local Time" },                //30
            { "UN", "Distance Unit" },             //31
            { "VA", "Vertical Angle" },            //32
            { "ZE", "Zenith" }                     //33
        };

        /// <summary>
        /// Set by tryOpenFile to the path it was given, whether or not the file exists.
        /// </summary>
        public string gFileFullPath = "";
        /// <summary>
        /// Includes the leading dot as FileInfo.Extension gives it; checkOpenedFileType compares it
        /// case-sensitively with ".rw5", so ".RW5" leaves the type ftUnknown.
        /// </summary>
        public string gFileExtension = "";
        public enum gpsFileType {ftUnknown, ftSurvCE_RW5, ftTrimble, ftLast };
        /// <summary>
        /// Reset and then set by checkOpenedFileType each time preParseOpenedFile runs.
        /// </summary>
        public gpsFileType gFileType = gpsFileType.ftUnknown;

        //File lines
        List<String> gFullListString = new List<string>();
        /// <summary>
        /// Set by tryOpenFile; while it is false, preParseOpenedFile returns false without parsing.
        /// </summary>
        private bool gFileLoaded = false;

        //parsed RT
        public struct structParsedRT
        {
            public string RTToken;
            /// <summary>
            /// One-based line number of the record line in gFullListString.
            /// </summary>
            public int positionInFile;
            /// <summary>
            /// The whole record line, which getRTValue and getRTLastString split on gRTDelimiter.
            /// </summary>
            public string RTLine;
            /// <summary>
            /// Lines directly after the record line that belong to it, filled in the second pass of
            /// preParseOpenedFile and read by getRTFieldValue, getItemRTRows and getRTFieldNLine.
            /// </summary>
            public List<string> fieldLines;
        }
        /// <summary>
        /// Records in the order their lines appear in the file.
        /// </summary>
        List<structParsedRT> gListOfParsedRT = new List<structParsedRT>();
        char[] gRTDelimiter = new char[] { ',' };

        //GP
        public struct structGPSPOINTInfo
        {
            public int positionInFile;

            //CTSD
            public Boolean isSTK;
            public string STK_ID;
            public string STK_X;
            public string STK_Y;
            public string STK_delta_y;
            public string STK_delta_x;
            public string STK_delta_h;

            public string Point;
            public string Description;
            public string Date;
            public string Time; 
            public string Position_LAT_WGS84;     //LA          50,2469025368
            public string Position_LON_WGS84;     //LN          19,2801716522
            public string Position_H_WGS84;       //EL          276.617

            /// <summary>
            /// The three EOV values pass through getKerekitettString, so a parseable number is held
            /// with three decimals and anything else as read.
            /// </summary>
            public string Position_N_EOV;
            public string Position_E_EOV;
            public string Position_H_EOV;
            public string RMS_H;
            public string RMS_V;
            public string Quality;
            public string SatCount;

            public string DOP_P;
            public string DOP_H;
            /// <summary>
            /// Count before "of" in the "--Valid Readings:" line, as derived by getEPOCHValue.
            /// </summary>
            public int    EPOCH;

            public string StreamName;
    };
        /// <summary>
        /// Holds boxed structGPSPOINTInfo and structBASEPOINTInfo values in file order, so readers
        /// must test each element's type.
        /// </summary>
        public List<object> gListOfGPSSection = new List<object>();

        public struct structBASEPOINTInfo
        {
            public int positionInFile;
            public string Name;

            public string Position_LAT_WGS84;     //LA          50,2469025368
            public string Position_LON_WGS84;     //LN          19,2801716522
            public string Position_H_WGS84;       //EL          276.617    
            /// <summary>
            /// Taken from the nearest preceding GPS record that names a network stream, or from the
            /// MO record when none does.
            /// </summary>
            public string StreamName;
        };

        public bool tryOpenFile(string inputFileFullPath, ToolStripProgressBar tspBar)
        {
            gFileFullPath = inputFileFullPath;
            System.IO.FileInfo fi = new System.IO.FileInfo(inputFileFullPath);
            gFileExtension = fi.Extension; //.rw5

            if (System.IO.File.Exists(gFileFullPath))
            {
                string line = "";
                // Every line is appended to gFullListString without clearing it first, so an
                // instance that opens a second file also keeps the lines of the first.
                System.IO.StreamReader file = new System.IO.StreamReader(gFileFullPath);
                while ((line = file.ReadLine()) != null)
                {
                    gFullListString.Add(line);
                }
                gFileLoaded = true;
                file.Close();
                return true;
            }
            else
            {
                gFileLoaded = false;
                return false;
            }
        }

        /// <summary>
        /// Only the extension is examined; the file contents play no part in the type.
        /// </summary>
        private bool checkOpenedFileType()
        {
            gFileType = gpsFileType.ftUnknown;
            if (gFileExtension == ".rw5") 
            {
                gFileType = gpsFileType.ftSurvCE_RW5;
            }

            return false;
        }

        /// <summary>
        /// Must follow a successful tryOpenFile. Makes two passes over the loaded lines, then
        /// builds the point list and header fields, and returns true when at least one record line
        /// was found. gListOfParsedRT is appended to, not cleared, so calling this twice repeats
        /// every record.
        /// </summary>
        public bool preParseOpenedFile()
        {
            if (!gFileLoaded) { return false; }
            checkOpenedFileType();
            int nRTTokenCount = 0;
            int numberOfLine = 0;

            //Get all token line
            foreach (string RTLine in gFullListString) 
            {
                numberOfLine++;
                foreach (KeyValuePair<string, string> entry in TokenDictionary_RT)
                {
                    // A record starts where a line begins with a token key; no key is a prefix of
                    // another, so each line yields at most one record.
                    if (0 == RTLine.IndexOf(entry.Key))
                    {
                        structParsedRT item = new structParsedRT();
                        item.fieldLines = new List<string>();
                        item.RTToken = entry.Key;
                        item.RTLine = RTLine;
                        item.positionInFile = numberOfLine;

                        gListOfParsedRT.Add(item);
                        nRTTokenCount++;
                    }
                }
            }
            //Sublines
            foreach (structParsedRT itemRT in gListOfParsedRT)
            {
                // start turns on only at the record's own line, matched by both text and line
                // number so identical lines elsewhere are not taken for it, and stays off once the
                // first line not belonging to the record is met.
                Boolean start = false;
                int lineCounter = 0;
                // Each record rescans the file from its first line, so the work grows with records
                // times lines.
                foreach (string RTLine in gFullListString)
                {
                    lineCounter ++;
                    if (start)
                    {
                        // GPS records also keep lines whose first comma field is G followed by an
                        // integer, such as "G12"; all records keep lines beginning with "--".
                        if (itemRT.RTToken == "GPS")
                        {
                            String sPart = getFirstToken(RTLine);
                            if (isGXXFormat(sPart))
                            {
                                // itemRT is a copy of the struct, but its fieldLines refers to the
                                // same List as the stored record, so the additions reach
                                // gListOfParsedRT.
                                itemRT.fieldLines.Add(RTLine);
                            }
                            else if (0 == RTLine.IndexOf("--"))
                            {
                                itemRT.fieldLines.Add(RTLine);
                            }
                            else { start = false; }
                        }
                        else
                        {
                            if (0 == RTLine.IndexOf("--"))
                            {
                                itemRT.fieldLines.Add(RTLine);
                            }
                            else { start = false; }
                        }
                    }
                    else
                    {
                        if (RTLine.IndexOf(itemRT.RTLine) == 0 && itemRT.positionInFile == lineCounter)
                        {
                            start = true;
                        }
                    }
                }
            }

            //group feldolgozás
            parseGPSSection();

            // The job name and date are fields of the JB record line; the other header values come
            // from "--" lines attached to the MO record.
            tb_Munkaallomany = getRTValue("JB", "NM");
            tb_Datum = globalvariables.convertHunDateFormat(getRTValue("JB", "DT"));
            // The token-level getter returns "?" when no MO record exists and "-" when it lacks
            // the line, so the second label is tried only in the latter case.
            tb_Munkaszam = getRTFieldValue("MO", "--JAMUNA SZ.:", "--JAMUNA SZ.:", false);
            if (tb_Munkaszam == "-") {  tb_Munkaszam = getRTFieldValue("MO", "--JAMUNKA SZ.:", "--JAMUNKA SZ.:", false); }
            tb_FelmeroNeve = getRTFieldValue("MO", "--JAFELMERTE:", "--JAFELMERTE:", false);
            tb_VITEL = getRTFieldValue("MO", "--JAVITEL:", "--JAVITEL:", false);
            if (tb_VITEL == "-") { tb_VITEL = getRTFieldValue("MO", "--JAVITEL LICENSZ:", "--JAVITEL LICENSZ:", false); }

            return nRTTokenCount > 0;
        }

        /// <summary>
        /// Split always returns at least one element, so with no comma the whole line is returned
        /// and an empty line gives an empty string.
        /// </summary>
        public string getFirstToken(string oneLine)
        {
            string sResult = "";
            string[] sSplitParts = oneLine.Split(',');
            if (sSplitParts.Count() > 0)
            {
                sResult = sSplitParts[0];
            }
            return sResult;
        }

        /// <summary>
        /// "G12" gives true; "G", "GPS" and "12" give false, the first being too short, the second
        /// failing the integer parse and the third lacking the leading G.
        /// </summary>
        public Boolean isGXXFormat(string strToken)
        {
            Boolean sResult = false;
            Int32 gx;
            if (strToken.Length < 2) { return false; } //no "G"

            if (strToken[0] != 'G') { return false; } //no "G"

            string suffix = strToken.Substring(1, strToken.Length-1);

            sResult = Int32.TryParse(suffix, out gx);
            return sResult;
        }

        /// <summary>
        /// Rebuilds gListOfGPSSection from gListOfParsedRT, turning each GPS record into a
        /// structGPSPOINTInfo and each BP record into a structBASEPOINTInfo; other tokens are
        /// skipped.
        /// </summary>
        private void parseGPSSection()
        {
            // Starting stream name for base points; it is replaced as GPS records that name a
            // stream are met, so each BP gets the latest one before it in file order.
            string baseStreamName = getRTFieldValue("MO", "--RTK Method:", "Network:", false);

            //Extract all valid rows
            gListOfGPSSection.Clear();
            foreach (structParsedRT itemRT in gListOfParsedRT)
            {
                if (itemRT.RTToken == "GPS")
                {
                    structGPSPOINTInfo gpsInfo = new structGPSPOINTInfo();
                    gpsInfo.positionInFile = itemRT.positionInFile;
                    // Looked up among the comma fields of the record line itself, not its attached
                    // lines; "-" means no field starts with "--STK".
                    string strItemCTSD = getRTValue(itemRT, "--STK");
                    gpsInfo.isSTK = !(strItemCTSD == "-");
                    // When isSTK is false the other STK_ strings stay null rather than "-".
                    gpsInfo.STK_ID = "";
                    if (gpsInfo.isSTK)
                    {
                        string[] sSplitStkID = strItemCTSD.Split(' ');
                        if (sSplitStkID.Count() > 0)
                        {
                            // The first space-separated word of the field's text becomes the ID
                            // passed to getValid_CTSD_Field.
                            gpsInfo.STK_ID = sSplitStkID[0];
                        }
                        getValid_CTSD_Field(itemRT, gpsInfo.STK_ID, out gpsInfo.STK_X, out gpsInfo.STK_Y, out gpsInfo.STK_delta_x, out gpsInfo.STK_delta_y, out gpsInfo.STK_delta_h);
                    }
                    gpsInfo.Point = getRTValue(itemRT, "PN");

                    gpsInfo.Position_LAT_WGS84 = getRTValue(itemRT, "LA");
                    gpsInfo.Position_LON_WGS84 = getRTValue(itemRT, "LN");

                    // DD.MMSSsss to decimal degrees: the degrees stay before a comma, and the minutes
                    // and seconds after the dot become ten decimals. Example: "47.123456"
                    // (47°12'34.56") becomes "47,2096000000".
                    string[] latParts = gpsInfo.Position_LAT_WGS84.Split('.');
                    // A value with no dot, or whose part after the dot does not parse as a number,
                    // is kept unchanged.
                    if (latParts.Count() > 1)
                    {
                        double valueMM_ss;
                        if (Double.TryParse(latParts[1], out valueMM_ss))
                        {
                            gpsInfo.Position_LAT_WGS84 = (latParts[0] + ',' + getDegreeFraction(latParts[1].Length, valueMM_ss));
                        }                       
                    }

                    // Longitude goes through the same conversion as latitude.
                    string[] lonParts = gpsInfo.Position_LON_WGS84.Split('.');
                    if (lonParts.Count() > 1)
                    {
                        double valueMM_ss;
                        if (Double.TryParse(lonParts[1], out valueMM_ss))
                        {
                            gpsInfo.Position_LON_WGS84 = (lonParts[0] + ',' + getDegreeFraction(lonParts[1].Length, valueMM_ss));
                        }
                    }

                    gpsInfo.Position_H_WGS84 = getRTValue(itemRT, "EL");

                    gpsInfo.Date = getRTFieldValue(itemRT, "--DT", "--DT", false);
                    gpsInfo.Time = getRTFieldValue(itemRT, "--TM", "--TM", false); //09:55:59.40
                    gpsInfo.Description = "???";
                    gpsInfo.StreamName = getRTFieldValue(itemRT, "--RTK Method:", "Network:", false);

                    if (gpsInfo.StreamName != "-")
                    {
                        baseStreamName = gpsInfo.StreamName;
                    }

                    // getEPOCHValue returns 1 when "--Valid Readings:" is missing ("-").
                    string strValidReadings = getRTFieldValue(itemRT, "--Valid Readings:", "--Valid Readings:", false);
                    gpsInfo.EPOCH = getEPOCHValue(strValidReadings);

                    // Lines starting "--HSDV:" that carry an HDOP field are used when present;
                    // otherwise every quality value is read from "--HSIG:" lines, and a value
                    // missing there stays "-".
                    if (getRTFieldValue(itemRT, "--HSDV:", "HDOP:", false) != "-")
                    {//Ennek lenni kell
                        gpsInfo.DOP_H = getRTFieldValue(itemRT, "--HSDV:", "HDOP:", false);
                        gpsInfo.DOP_P = getRTFieldValue(itemRT, "--HSDV:", "PDOP:", false);

                        gpsInfo.Position_N_EOV = getKerekitettString(getRTFieldValue(itemRT, "--GS", "N", false));
                        gpsInfo.Position_E_EOV = getKerekitettString(getRTFieldValue(itemRT, "--GS", "E", false));
                        gpsInfo.Position_H_EOV = getKerekitettString(getRTFieldValue(itemRT, "--GS", "EL", false));

                        gpsInfo.Quality = getRTFieldValue(itemRT, "--HSDV", "STATUS:", false);
                        gpsInfo.RMS_H = getRTFieldValue(itemRT, "--HSDV:", "ESDV:", false);
                        gpsInfo.RMS_V = getRTFieldValue(itemRT, "--HSDV:", "NSDV:", false);
                        gpsInfo.SatCount = getRTFieldValue(itemRT, "--HSDV", "SATS:", false);

                    }
                    else
                    {
                        gpsInfo.DOP_H = getRTFieldValue(itemRT, "--HSIG:", "HDOP:", false);
                        gpsInfo.DOP_P = getRTFieldValue(itemRT, "--HSIG:", "PDOP:", false);

                        gpsInfo.Position_N_EOV = getKerekitettString(getRTFieldValue(itemRT, "--GS", "N", false));
                        gpsInfo.Position_E_EOV = getKerekitettString(getRTFieldValue(itemRT, "--GS", "E", false));
                        gpsInfo.Position_H_EOV = getKerekitettString(getRTFieldValue(itemRT, "--GS", "EL", false));

                        gpsInfo.Quality = getRTFieldValue(itemRT, "--HSIG", "STATUS:", false);
                        gpsInfo.RMS_H = getRTFieldValue(itemRT, "--HSIG:", "ESDV:", false);
                        gpsInfo.RMS_V = getRTFieldValue(itemRT, "--HSIG:", "NSDV:", false);
                        gpsInfo.SatCount = getRTFieldValue(itemRT, "--HSIG", "SATS:", false);
                    }
                    gListOfGPSSection.Add(gpsInfo);
                }

                if (itemRT.RTToken == "BP")
                {
                    structBASEPOINTInfo baseInfo = new structBASEPOINTInfo();
                    baseInfo.positionInFile = itemRT.positionInFile;
                    baseInfo.Name = getRTValue(itemRT, "PN");
                    baseInfo.Position_LAT_WGS84 = getRTValue(itemRT, "LA");
                    baseInfo.Position_LON_WGS84 = getRTValue(itemRT, "LN");
                    baseInfo.Position_H_WGS84 = getRTValue(itemRT, "EL");
                    baseInfo.StreamName = baseStreamName;
                    gListOfGPSSection.Add(baseInfo);
                }

            }
        }

        /// <summary>
        /// The digitCount digits after the dot, MM minutes then SS.sss seconds, as ten decimals of
        /// a degree: "123456" (12'34.56") gives "2096000000".
        /// </summary>
        private string getDegreeFraction(int digitCount, double valueMM_ss)
        {
            // Dividing by 10^(digits-2) keeps two digits before the point: 123456 with six digits
            // becomes 12.3456, that is 12 minutes with .3456 standing for 34.56 seconds.
            double minutes = valueMM_ss / Math.Pow(10, digitCount - 2);
            // Whole minutes over 60 plus the seconds (the fractional part times 100) over 3600:
            // 12/60 + 34.56/3600 = 0.2096.
            double fraction = Math.Truncate(minutes) / 60 + (minutes - Math.Truncate(minutes)) * 100 / 3600;
            // Scaled to ten integer digits and zero-padded, so 0.0012 becomes "0012000000".
            return Math.Round(fraction * 1e10).ToString("0000000000");
        }

        /// <summary>
        /// Tries the current culture, then en-US, then the invariant culture; the first that parses
        /// wins, and the value is rounded to three decimals and formatted in the current culture.
        /// For example "123.45678" read as 123.45678 becomes "123.457" under a culture with a dot
        /// separator. Text none of them accept, such as "-" or "?", is returned unchanged, as it is
        /// after any exception.
        /// </summary>
        public string getKerekitettString(string inString)
        {
            try
            {
                double dObj;
                if (!Double.TryParse(inString, NumberStyles.Any, CultureInfo.CurrentCulture, out dObj))
                {
                    if (!Double.TryParse(inString, NumberStyles.Any, CultureInfo.GetCultureInfo("en-US"), out dObj))
                    {
                        if (!Double.TryParse(inString, NumberStyles.Any, CultureInfo.InvariantCulture, out dObj))
                        {
                            return inString;
                        }
                    }
                }
                
                string roundedValue = Math.Round(dObj, 3).ToString("0.000");
                return roundedValue;

            }
            catch
            {
                return inString;
            }
        }

        /// <summary>
        /// Returns, in order, the trimmed text after the prefix from every attached line that
        /// starts with it; the list is empty when none does.
        /// </summary>
        public List<string> getItemRTRows( structParsedRT itemRT, string fieldStarterStr)
        {
            List<string> sSum = new List<string>();
            foreach (string line in itemRT.fieldLines)
            {
                if (line.StartsWith(fieldStarterStr))
                {
                    string subString = line.Substring(fieldStarterStr.Length, line.Length - fieldStarterStr.Length);
                    sSum.Add(subString.Trim());
                }
            }

            return sSum;
        }

        /// <summary>
        /// Every output starts as "-" and is replaced only when its header is found and a value
        /// exists at the same comma position.
        /// </summary>
        public void getValid_CTSD_Field(structParsedRT itemRT, string pointID, out string STK_X, out string STK_Y, out string STK_delta_x, out string STK_delta_y, out string STK_delta_h)
        {
            STK_X = "-";
            STK_Y = "-";
            STK_delta_y = "-";
            STK_delta_x = "-";
            STK_delta_h = "-";

            List<string> CTSD0 = getItemRTRows(itemRT, "--CTSD0:");
            List<string> CTSD1 = getItemRTRows(itemRT, "--CTSD1:");

            string headerPlus = "";
            string headerValPlus = "";
            // Rows without any digit count as header text and rows with one as value text; CTSD0
            // rows come before CTSD1 rows, and rows are joined with no separator before splitting
            // on commas.
            foreach (string line in CTSD0)
            {
                if (line.Length > 0)
                {
                    if (!line.Any(c => char.IsDigit(c)))
                    {
                        headerPlus = headerPlus + line;
                    }
                    else
                    {
                        headerValPlus = headerValPlus + line;
                    }
                }
            }

            foreach (string line in CTSD1)
            {
                if (line.Length > 0)
                {
                    if (!line.Any(c => char.IsDigit(c)))
                    {
                        headerPlus = headerPlus + line;
                    }
                    else
                    {
                        headerValPlus = headerValPlus + line;
                    }
                }
            }

            string[] headerTokens = headerPlus.Split(','); //Stake Nor,Stake Eas,Delta X,Delta Y,Cut,-
            string[] headerValues = headerValPlus.Split(',');

            // Header names must match a comma token exactly; Array.IndexOf returns -1 for a
            // missing name, which the checks below reject.
            int posStakeX = Array.IndexOf(headerTokens, "Stake Nor");
            int posStakeY = Array.IndexOf(headerTokens, "Stake Eas");

            int posSTK_delta_x = Array.IndexOf(headerTokens, "Delta X");
            int posSTK_delta_y = Array.IndexOf(headerTokens, "Delta Y");
            
            int posSTK_delta_cut_h = Array.IndexOf(headerTokens, "Cut");
            int posSTK_delta_fill_h = Array.IndexOf(headerTokens, "Fill");

            if (posStakeX >= 0 && headerValues.Count() >= (posStakeX + 1)) { STK_X = headerValues[posStakeX]; }
            if (posStakeY >= 0 && headerValues.Count() >= (posStakeY + 1)) { STK_Y = headerValues[posStakeY]; }

            if (posSTK_delta_x >= 0 && headerValues.Count() >= (posSTK_delta_x + 1)) { STK_delta_x = headerValues[posSTK_delta_x]; }
            if (posSTK_delta_y >= 0 && headerValues.Count() >= (posSTK_delta_y + 1)) { STK_delta_y = headerValues[posSTK_delta_y]; }

            // The height delta is the Cut value with a "-" sign, or, when Cut is empty, the Fill
            // value with a "+" sign: Cut "" and Fill "0.05" give "+0.05", Cut "0.03" gives
            // "-0.03". Fill is looked at only when a Cut column exists.
            if (posSTK_delta_cut_h >= 0 && headerValues.Count() >= (posSTK_delta_cut_h + 1))
            {
                STK_delta_h = '-'+ headerValues[posSTK_delta_cut_h];

                // An empty Cut with no usable Fill leaves "-", the concatenation of the sign and
                // the empty string.
                if (headerValues[posSTK_delta_cut_h] == "")
                {
                    if (posSTK_delta_fill_h >= 0 && headerValues.Count() >= (posSTK_delta_fill_h + 1))
                    {
                        STK_delta_h = '+' + headerValues[posSTK_delta_fill_h];
                    }
                }
            }
        }

        /// <summary>
        /// The text before "of" is trimmed and parsed, so "1 of 4" gives 1. No "of", or "of" at the
        /// start, gives 1; text before "of" that fails to parse gives 0, since TryParse sets its
        /// output to 0 on failure.
        /// </summary>
        public int getEPOCHValue(string strValidReading)
        {
            try
            {//"Valid Readings:   1 of 4"
                int retValue = 1;
                int ofIndex = strValidReading.IndexOf("of");

                if (ofIndex > 0)
                {
                    var result = strValidReading.Substring(0, ofIndex);
                    result = result.Trim();
                    if (result.Length > 0)
                    {
                        Int32.TryParse(result, out retValue);
                    }
                }

                return retValue;
            }
            catch
            {
                // Reached on an exception, such as a null input, and then yields 3.
                return 3;
            }
        }

        /// <summary>
        /// Uses only the first record with the token, in file order, and returns "?" when there is
        /// none.
        /// </summary>
        public string getRTValue(string RT, string Key)
        {
            string result = "?";
            foreach (structParsedRT itemRT in gListOfParsedRT)
            {
                if (itemRT.RTToken == RT)
                {
                    return getRTValue(itemRT, Key);
                }
            }
            return result;
        }

        /// <summary>
        /// Fields of the record line are compared untrimmed, so a key must begin its field; the
        /// text after the key is returned trimmed, e.g. "PN101" with key "PN" gives "101".
        /// </summary>
        public string getRTValue(structParsedRT itemRT, string Key)
        {
            string result = "-";

            string[] s = itemRT.RTLine.Split(gRTDelimiter);
            foreach (string field in s)
            {
                if (field.StartsWith(Key))
                {
                    string subString = field.Substring(Key.Length, field.Length - Key.Length);
                    return subString.Trim();
                }
            }

            return result;
        }

        /// <summary>
        /// Returns the last comma field of the record line, trimmed; a line without commas gives
        /// the whole line.
        /// </summary>
        public string getRTLastString(structParsedRT itemRT)
        {
            string result = "-";

            string[] s = itemRT.RTLine.Split(gRTDelimiter);
            result = s[s.Count()-1];

            return result.Trim();
        }

        /// <summary>
        /// As with getRTValue, only the first record of the token is searched, and "?" means there
        /// is none.
        /// </summary>
        public string getRTFieldValue(string RT, string fieldStarterStr, string Key, Boolean getFullAfterFirstFieldStarter)
        {
            string result = "?";
            foreach (structParsedRT itemRT in gListOfParsedRT)
            {
                if (itemRT.RTToken == RT)
                {
                    return getRTFieldValue(itemRT, fieldStarterStr, Key, getFullAfterFirstFieldStarter);
                }
            }
            return result;
        }

        /// <summary>
        /// Scans attached lines that start with fieldStarterStr and returns "-" if none has a comma
        /// part beginning with Key. With getFullAfterFirstFieldStarter set, the first such line
        /// gives everything after the starter instead.
        /// </summary>
        public string getRTFieldValue(structParsedRT itemRT, string fieldStarterStr, string Key, Boolean getFullAfterFirstFieldStarter)
        {
            string result = "-";
            foreach (string line in itemRT.fieldLines)
            {
                if (line.StartsWith(fieldStarterStr))
                {
                    var parts = line.Split(gRTDelimiter);
                    if (getFullAfterFirstFieldStarter)
                    {
                        string subString = line.Trim();
                        subString = subString.Substring(fieldStarterStr.Length, subString.Length - fieldStarterStr.Length);
                        return subString.Trim();
                    }

                    // Parts are trimmed before matching, so a key may follow a space after the
                    // comma: with starter "--HSIG:" and key "HDOP:", a line "--HSIG:0.01,
                    // HDOP:0.9" gives "0.9". When Key equals the starter, the first part matches
                    // and the text up to the first comma is returned.
                    foreach (string onePart in parts)
                    {
                        if (onePart.Trim().StartsWith(Key))
                        {
                            string subString = onePart.Trim();
                            subString = subString.Substring(Key.Length, subString.Length - Key.Length);
                            return subString.Trim();
                        }
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// The index is zero-based within fieldLines, not a line number in the file.
        /// </summary>
        public int getRTLineIndex(structParsedRT itemRT, string fieldStarterStr)
        {//Returns with a -1 if not found
            int retIndex = 0;
            foreach (string line in itemRT.fieldLines)
            {
                if (line.StartsWith(fieldStarterStr))
                {
                    return retIndex;
                }
                retIndex++;
            }
            return -1;
        }

        /// <summary>
        /// Takes line hanyadikSorKell (zero-based) of the attached lines and strips a leading "--".
        /// The loop does not stop at a match, so the last record with the token decides the result.
        /// No such record gives "-", and so does any exception, as from an index past the end or a
        /// line shorter than two characters.
        /// </summary>
        public string getRTFieldNLine(string RT, int hanyadikSorKell)
        {
            string result = "-";
            try
            {
                foreach (structParsedRT itemRT in gListOfParsedRT)
                {
                    if (itemRT.RTToken == RT)
                    {
                        result = itemRT.fieldLines[hanyadikSorKell];
                        if (result.Substring(0, 2) == "--")
                        {
                            result = result.Substring(2, result.Length - 2);
                        }
                    }
                }
                return result;
            }
            catch
            {
                return "-";
            }
        }

    }
}
