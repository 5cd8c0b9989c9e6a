/*
 * Drives formMain and registrationForm end to end, reaching private fields and handlers through
 * reflection. Each test gets a fresh settings folder and an empty key, so the log, the ini file
 * and the licence state start clean. Parallel runs are turned off because the tests change static
 * globalvariables fields. The sample rw5 file is read from the data folder of the test output.
 */
using System;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using JeGen;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace JeGen.Tests
{
    public class JobTests
    {
        public static readonly string SamplePath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "data", "sample.rw5");

        public JobTests()
        {
            // xUnit builds a new instance for every test, so this runs before each one and sends
            // everything written through globalvariables to a new temp folder instead of AppData.
            globalvariables.appSettingsFolder = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), Path.GetRandomFileName())).FullName;
            globalvariables.userLicenseKey = "";
        }

        static T Field<T>(object owner, string name)
        {
            // Reads a private instance field by name; with a misspelt name GetField returns null
            // and the call throws.
            return (T)owner.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(owner);
        }

        [Fact]
        public void StartShowsDemoTextAndLogsStart()
        {
            using (formMain form = new formMain())
            {
                Assert.Equal("A licensz kulcs érvénytelen, a szoftver csak demó módban használható!", Field<ToolStripStatusLabel>(form, "productKeyLabel").Text);
            }
            // The log is read after the form is disposed, from the per-test settings folder.
            Assert.Contains(": start", File.ReadAllText(Path.Combine(globalvariables.appSettingsFolder, globalvariables.logfilePath)));
        }

        [Fact]
        public void ReportOfSampleIsPreviewedWhenUnlicensed()
        {
            // Main does not run under the test host, so the font resolver it installs is set here
            // before PDFsharp is used.
            PdfSharp.Fonts.GlobalFontSettings.FontResolver = new PdfSharp.Snippets.Font.FailsafeFontResolver();
            gps_file_parser parser = new gps_file_parser();
            parser.tryOpenFile(SamplePath, null);
            Assert.True(parser.preParseOpenedFile());
            parser.tb_Megnevezes = "Próba felmérés";

            using (formMain form = new formMain())
            {
                // Puts the parser prepared above into the form's private field, so the report
                // carries the edited description.
                typeof(formMain).GetField("my_gps_file_parser", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(form, parser);
                form.buildPDFDocument(SamplePath);

                Panel mainPanel = Field<Panel>(form, "mainPanel");
                // Expects the panel to hold exactly one control, a DocumentPreview, and checks the
                // report through its DDL text.
                string ddl = Assert.IsType<MigraDoc.Rendering.Forms.DocumentPreview>(Assert.Single(mainPanel.Controls)).Ddl;
                foreach (string expected in new[] { "PROBA", "2011.06.27.", "2011/123", "Próba felmérés", "Kovács Péter", "12345", "Sokkia GSR2700ISX", "HUNGARY_VRS", "650123", "650125", "47,2096000000", "19,2801716667" })
                {
                    Assert.Contains(expected, ddl);
                }

                // Stake-out deviations follow their headers: delta y (0.020), then delta x (0.010).
                string stakeOutRow = ddl.Substring(ddl.IndexOf("X: 234570.010") + "X: 234570.010".Length);
                Assert.True(stakeOutRow.IndexOf("0.020") < stakeOutRow.IndexOf("0.010"));
            }
        }

        [Fact]
        public void WrongKeySavedByRegistrationLeavesProgramUnlicensed()
        {
            using (registrationForm form = new registrationForm())
            {
                // This text has the shape BitConverter.ToString gives for eight bytes, so only its
                // value keeps the licence check from passing.
                Field<TextBox>(form, "licenseKeyTextBox").Text = "00-11-22-33-44-55-66-77";
                typeof(registrationForm).GetMethod("saveButton_Click", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(form, new object[] { null, EventArgs.Empty });
                Assert.Equal(DialogResult.OK, form.DialogResult);
            }
            Assert.False(globalvariables.this_software_licenced());

            // Clearing the in-memory key first shows that the value read back comes from the ini
            // file.
            globalvariables.userLicenseKey = "";
            globalvariables.loadUserLicenseKeyFormFile();
            Assert.Equal("00-11-22-33-44-55-66-77", globalvariables.userLicenseKey);
        }

        [Fact]
        public void IniFileReadsBackWrittenValues()
        {
            IniFiles.IniFile ini = new IniFiles.IniFile(Path.Combine(globalvariables.appSettingsFolder, "test.ini"));
            ini.IniWriteValue("License", "UserLicenseKey", "first");
            ini.IniWriteValue("Other", "Key", "other");
            ini.IniWriteValue("License", "Second", "second");
            ini.IniWriteValue("License", "UserLicenseKey", "replaced");

            Assert.Equal("replaced", ini.IniReadValue("License", "UserLicenseKey"));
            Assert.Equal("second", ini.IniReadValue("License", "Second"));
            Assert.Equal("other", ini.IniReadValue("Other", "Key"));
            Assert.Equal("", ini.IniReadValue("License", "Missing"));
            Assert.Equal("", ini.IniReadValue("Missing", "Key"));
        }
    }
}
