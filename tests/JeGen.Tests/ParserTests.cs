/*
 * Checks gps_file_parser on the sample file and on small rw5 texts written to temporary files. The
 * tests cover coordinate conversion, which note lines attach to which record, header-field lookup,
 * precision and stake-out values, epoch counts and rounding. Parse writes the lines, opens them
 * and pre-parses them; its one-argument form fails the test unless pre-parsing reports success.
 * Points filters the parsed sections down to GPS points, keeping the list's order.
 */
using System.Globalization;
using System.IO;
using System.Linq;
using System.Threading;
using Xunit;

namespace JeGen.Tests
{
    public class ParserTests
    {
        static gps_file_parser Parse(out bool parsed, params string[] lines)
        {
            string path = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName() + ".rw5");
            File.WriteAllLines(path, lines);
            gps_file_parser parser = new gps_file_parser();
            parser.tryOpenFile(path, null);
            parsed = parser.preParseOpenedFile();
            return parser;
        }

        static gps_file_parser Parse(params string[] lines)
        {
            bool parsed;
            gps_file_parser parser = Parse(out parsed, lines);
            Assert.True(parsed);
            return parser;
        }

        static gps_file_parser.structGPSPOINTInfo[] Points(gps_file_parser parser)
        {
            return parser.gListOfGPSSection.OfType<gps_file_parser.structGPSPOINTInfo>().ToArray();
        }

        static gps_file_parser.structGPSPOINTInfo[] SamplePoints()
        {
            return Points(Parse(File.ReadAllLines(JobTests.SamplePath)));
        }

        [Fact]
        public void GpsPositionsBecomeDecimalDegrees()
        {
            gps_file_parser sample = Parse(File.ReadAllLines(JobTests.SamplePath));
            gps_file_parser.structGPSPOINTInfo[] points = Points(sample);
            Assert.Equal("47,2096000000", points[0].Position_LAT_WGS84);
            Assert.Equal("19,2801716667", points[0].Position_LON_WGS84);
            Assert.Equal("47,2097222222", points[1].Position_LAT_WGS84);
            Assert.Equal("19,2802777778", points[1].Position_LON_WGS84);

            // The expected values read LA and LN as degrees.minutesseconds: 40 + 45/60 + 30/3600 =
            // 40.7583333 and 75 + 29/60 + 16.76/3600 = 75.4879889. The west sign is kept and a
            // comma is the decimal mark.
            gps_file_parser.structGPSPOINTInfo west = Points(Parse("GPS,PN3,LA40.4530,LN-75.291676000000,EL1.0"))[0];
            Assert.Equal("40,7583333333", west.Position_LAT_WGS84);
            Assert.Equal("-75,4879888889", west.Position_LON_WGS84);

            gps_file_parser.structBASEPOINTInfo basePoint = sample.gListOfGPSSection.OfType<gps_file_parser.structBASEPOINTInfo>().Single();
            // The base point's latitude is expected as written, with a dot and no conversion.
            Assert.Equal("47.301234560000", basePoint.Position_LAT_WGS84);
        }

        [Fact]
        public void RecordsTakeOnlyTheirOwnFollowingLines()
        {
            gps_file_parser parser = Parse(
                "MO,AD0",
                "--RTK Method: RTCM, Network: FIRST",
                "G1,not a note",
                "--Equipment: after G1",
                "GPS,PN1,LA1.0,LN1.0,EL1",
                "G2,satellites",
                "--DT01-01-2011",
                "JB,NMX",
                "GPS,PN1,LA1.0,LN1.0,EL1",
                "--DT02-02-2011");
            // The Network value comes from the RTK Method note right under MO. The G1 line ends
            // the MO block, so the later Equipment note is not found for MO and the lookup gives
            // "-".
            Assert.Equal("FIRST", parser.getRTFieldValue("MO", "--RTK Method:", "Network:", false));
            Assert.Equal("-", parser.getRTFieldValue("MO", "--Equipment:", "--Equipment:", true));

            gps_file_parser.structGPSPOINTInfo[] points = Points(parser);
            // The date note after G2 still dates the first point, and the JB line closes that
            // block, so the second point takes only the later date.
            Assert.Equal("01-01-2011", points[0].Date);
            Assert.Equal("02-02-2011", points[1].Date);
        }

        [Fact]
        public void HeaderFieldsFallBackToTheSecondSpellingOrMarkWhatIsMissing()
        {
            gps_file_parser sample = Parse(File.ReadAllLines(JobTests.SamplePath));
            Assert.Equal("PROBA", sample.tb_Munkaallomany);
            Assert.Equal("2011.06.27.", sample.tb_Datum);
            Assert.Equal("2011/123", sample.tb_Munkaszam);
            Assert.Equal("Kovács Péter", sample.tb_FelmeroNeve);
            Assert.Equal("12345", sample.tb_VITEL);

            // Both spellings of the job-number note are present, and the value from the "--JAMUNA
            // SZ.:" line is expected. Fields that are absent under an existing header come back as
            // "-".
            gps_file_parser other = Parse("JB,NMX", "MO,AD0", "--JAMUNA SZ.: 7/1", "--JAMUNKA SZ.: 8/2", "--JAVITEL LICENSZ: 777");
            Assert.Equal("7/1", other.tb_Munkaszam);
            Assert.Equal("777", other.tb_VITEL);
            Assert.Equal("-", other.tb_FelmeroNeve);
            Assert.Equal("-", other.tb_Datum);

            // With no JB or MO header at all, the fields are "?" instead of "-".
            gps_file_parser noHeader = Parse("GPS,PN1,LA1.0,LN1.0,EL1");
            Assert.Equal("?", noHeader.tb_Munkaallomany);
            Assert.Equal("?", noHeader.tb_Munkaszam);
        }

        [Fact]
        public void PrecisionComesFromHsdvWithHdopElseFromHsig()
        {
            gps_file_parser.structGPSPOINTInfo[] points = SamplePoints();
            Assert.Equal(new[] { "0.900", "1.800", "FIXED", "12", "0.009", "0.008" },
                new[] { points[0].DOP_H, points[0].DOP_P, points[0].Quality, points[0].SatCount, points[0].RMS_H, points[0].RMS_V });
            Assert.Equal(new[] { "1.100", "2.000", "10", "0.011", "0.010" },
                new[] { points[1].DOP_H, points[1].DOP_P, points[1].SatCount, points[1].RMS_H, points[1].RMS_V });

            // The HSDV line has no HDOP, so the satellite count and HDOP are expected from the
            // HSIG line, and the HDOP text is kept without reformatting to three decimals.
            gps_file_parser.structGPSPOINTInfo noHdop = Points(Parse("GPS,PN1,LA1.0,LN1.0,EL1", "--HSDV:0.1, SATS:5", "--HSIG:0.2, SATS:6, HDOP:3.0"))[0];
            Assert.Equal("6", noHdop.SatCount);
            Assert.Equal("3.0", noHdop.DOP_H);
        }

        [Fact]
        public void StakeOutRowsGivePositionsAndDeltas()
        {
            gps_file_parser.structGPSPOINTInfo[] points = SamplePoints();
            Assert.False(points[0].isSTK);
            Assert.True(points[1].isSTK);
            Assert.Equal(new[] { "100", "234570.010", "650125.020", "0.010", "0.020", "-0.030" },
                new[] { points[1].STK_ID, points[1].STK_X, points[1].STK_Y, points[1].STK_delta_x, points[1].STK_delta_y, points[1].STK_delta_h });

            // Delta X and Delta Y are 0.1 and 0.2. With Cut empty, the height delta is expected to
            // be the Fill value with a plus sign.
            gps_file_parser.structGPSPOINTInfo fill = Points(Parse("GPS,PN1,LA1.0,LN1.0,EL1,--STK 7",
                "--CTSD0:Stake Nor,Stake Eas,Delta X,Delta Y,Cut,Fill", "--CTSD1:1.0,2.0,0.1,0.2,,0.5"))[0];
            Assert.Equal("7", fill.STK_ID);
            Assert.Equal("+0.5", fill.STK_delta_h);
        }

        [Fact]
        public void EpochComesFromValidReadingsOrIsOne()
        {
            gps_file_parser.structGPSPOINTInfo[] points = SamplePoints();
            Assert.Equal(3, points[0].EPOCH);
            // The stake-out point and a bare GPS line each count one epoch; the first sample point
            // counts three.
            Assert.Equal(1, points[1].EPOCH);
            Assert.Equal(1, Points(Parse("GPS,PN1,LA1.0,LN1.0,EL1"))[0].EPOCH);
        }

        [Fact]
        public void RoundingKeepsThreeDecimalsOrTheTextAsItIs()
        {
            CultureInfo culture = Thread.CurrentThread.CurrentCulture;
            // Number formatting follows the thread culture, so the culture is pinned to invariant
            // and restored in finally, which leaves later tests unaffected.
            Thread.CurrentThread.CurrentCulture = CultureInfo.InvariantCulture;
            try
            {
                gps_file_parser parser = new gps_file_parser();
                // 1234.56789 rounds to three places as 1234.568, and text that is not a number
                // comes back unchanged.
                Assert.Equal("1234.568", parser.getKerekitettString("1234.56789"));
                Assert.Equal("abc", parser.getKerekitettString("abc"));
            }
            finally
            {
                Thread.CurrentThread.CurrentCulture = culture;
            }
        }

        [Fact]
        public void FileWithoutRecordsIsNotParsed()
        {
            bool parsed;
            // Lines holding only a note and plain text give no records, so pre-parsing reports
            // failure.
            Parse(out parsed, "--only a note", "nothing else");
            Assert.False(parsed);
        }
    }
}
