/*
 * Turns an opened .rw5 survey file into a MigraDoc PDF report. The menu handler opens the file,
 * pre-parses it with gps_file_parser and shows the options dialog; then buildPDFDocument fills two
 * info tables from the parser's fields and walks its section list, emitting a base table and a
 * point table for each base station. The parser sits in a field shared by the handler and the
 * builder, so a build needs a file to be opened and pre-parsed first. With a valid license the PDF
 * is saved beside the source file and opened; otherwise only an on-screen preview fills the main
 * panel.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.IO;
using System.Diagnostics;
using Microsoft.Win32;
using System.Management;

namespace JeGen
{
    public partial class formMain : Form
    {
        /// <summary>
        /// A new registration form is created on every registration menu click. It is kept in a
        /// field but only used while its modal dialog is open.
        /// </summary>
        private registrationForm myRegistrationForm;
        /// <summary>
        /// Parser for the currently opened file. It is set by menuCreateJegyzokonyv_Click and read
        /// throughout buildPDFDocument. It is null until the first file is chosen, and each new
        /// file replaces it with a fresh instance.
        /// </summary>
        private gps_file_parser my_gps_file_parser;
        /// <summary>
        /// Options dialog for the current build. It receives the parser field by reference, so any
        /// change it makes to that parser, or any other instance it assigns to the field, is what
        /// buildPDFDocument reads afterwards.
        /// </summary>
        private formGenOptions myFormGenOptions;
        /// <summary>
        /// The order of steps matters here. The designer controls must exist before the title and
        /// the status label are set, and the license key must be loaded from file before
        /// refreshLicenseInfo reads the license state.
        /// </summary>
        public formMain()
        {
            InitializeComponent();
            
            // The window title is the software name and the assembly version, joined by three
            // spaces.
            this.Text = globalvariables.softwareName + "   " + globalvariables.AssemblyVersion;

            this.WindowState = FormWindowState.Maximized;

            globalvariables.loadUserLicenseKeyFormFile();
            refreshLicenseInfo();

            // This entry is written only after the constructor's setup steps above have run.
            Program.mylog.logMessage("start");
        }

        /// <summary>
        /// Shows the current result of the license check in the status-bar label. It is called at
        /// startup, and again after the registration dialog closes, so a newly entered key is
        /// reflected at once.
        /// </summary>
        public void refreshLicenseInfo()
        {
            if (globalvariables.this_software_licenced())
            {
                productKeyLabel.Text = "Licenszelt szoftver, az összes funkció elérhető.";
            }
            else
            {
                productKeyLabel.Text = "A licensz kulcs érvénytelen, a szoftver csak demó módban használható!";
            }
        }

        private void kilépésToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Closing the form also runs the designer's Dispose override, which disposes the
            // components container when it was created.
            Close();
        }

        /// <summary>
        /// A fresh registration form is built for each click. ShowDialog blocks until that form
        /// closes, so the label refresh that follows sees whatever key was entered in it.
        /// </summary>
        private void regisztrációToolStripMenuItem_Click(object sender, EventArgs e)
        {
            myRegistrationForm = new registrationForm();
            myRegistrationForm.ShowDialog();
            refreshLicenseInfo();
        }
        /// <summary>
        /// Adds a new section to the given document. Its header and footer differ between odd and
        /// even pages, and both footers carry a tab-indented page number. buildPDFDocument sets up
        /// its own single section and its own footer, separately from this method.
        /// </summary>
        static void DefineContentSection(MigraDoc.DocumentObjectModel.Document document)
        {
            MigraDoc.DocumentObjectModel.Section section = document.AddSection();

            // Tell the section to use different Headers and Footers on odd and even pages.
            section.PageSetup.OddAndEvenPagesHeaderFooter = true;

            // Page numbering in this section restarts at 1 rather than continuing from any earlier
            // section.
            section.PageSetup.StartingNumber = 1;

            MigraDoc.DocumentObjectModel.HeaderFooter header;
            header = section.Headers.Primary;
            // Once OddAndEvenPagesHeaderFooter is on, the primary header serves the odd pages. The
            // leading tab moves its text to the first tab stop.
            header.AddParagraph("\tOdd Page Header");

            header = section.Headers.EvenPage;
            header.AddParagraph("Even Page Header");

            MigraDoc.DocumentObjectModel.Paragraph paragraph = new MigraDoc.DocumentObjectModel.Paragraph();
            paragraph.AddTab();
            paragraph.AddPageField();
            section.Footers.Primary.Add(paragraph);
            // The even-page footer gets a clone, so that each footer owns its own paragraph object
            // instead of sharing one.
            section.Footers.EvenPage.Add(paragraph.Clone());

            
        }

        /// <summary>
        /// Builds the whole report from my_gps_file_parser, which must already hold a pre-parsed
        /// file. strFilename is only used to derive the path of the output PDF. Any exception,
        /// including one from a null parser, is logged and shown in a message box instead of being
        /// thrown, so the caller gets no failure signal.
        /// </summary>
        public void buildPDFDocument(string strFilename)
        {
            try
            {
                MigraDoc.DocumentObjectModel.Document document = new MigraDoc.DocumentObjectModel.Document();
                document.Info.Title = "Mérési Jegyzőkönyv";

                // One section holds the entire report. Margins given without a unit are MigraDoc
                // points, so the left margin is 20 pt and the top margin is 40 pt.
                MigraDoc.DocumentObjectModel.Section section = document.AddSection();

                section.PageSetup.LeftMargin = 20;
                section.PageSetup.TopMargin = 40;
               
                // The footer prints on every page as "[ Oldal n/m ]" followed by the product text.
                // The page field gives the current page and the num-pages field the total, so page
                // 3 of a 7-page report reads "[ Oldal 3/7 ]".
                MigraDoc.DocumentObjectModel.Paragraph paragraph = section.Footers.Primary.AddParagraph();
                paragraph.AddText("[ Oldal ");
                paragraph.AddPageField();
                paragraph.AddText("/");
                paragraph.AddNumPagesField();
                paragraph.AddText(" ]  - - Contoso GNSS Sotware. - - " + globalvariables.AssemblyCopyright + " - - " + globalvariables.AssemblyProduct +" " + globalvariables.AssemblyVersion );
                paragraph.Format.Font.Size = 8;
                paragraph.Format.Font.Color = MigraDoc.DocumentObjectModel.Colors.Gray;
                paragraph.Format.Alignment = MigraDoc.DocumentObjectModel.ParagraphAlignment.Center;


                // Create styles
                MigraDoc.DocumentObjectModel.Style style = document.Styles.AddStyle("Focim", "Normal");
                // All four styles derive from Normal and differ only in font size. Later code
                // looks them up by name: "Focim" for titles and spacers, "Table" for the info
                // tables, "Kituzes" for staking rows and "Table_GPS" for base and point tables.
                // Renaming a style means changing every string that refers to it.
                style.Font.Name = "Arial Unicode MS";
                style.Font.Size = 18;

                MigraDoc.DocumentObjectModel.Style tableStyle = document.Styles.AddStyle("Table", "Normal");
                tableStyle.Font.Name = "Arial Unicode MS";
                tableStyle.Font.Size = 9;

                // section.Document is the same document object, because the section was added to
                // it, so this style goes into the same collection as the two above.
                MigraDoc.DocumentObjectModel.Style kituzesTableStyle = section.Document.Styles.AddStyle("Kituzes", "Normal");
                kituzesTableStyle.Font.Name = "Arial Unicode MS";
                kituzesTableStyle.Font.Size =7;

                MigraDoc.DocumentObjectModel.Style gpsTableStyle = section.Document.Styles.AddStyle("Table_GPS", "Normal");
                gpsTableStyle.Font.Name = "Arial Unicode MS";
                gpsTableStyle.Font.Size = 8;


                // The two line breaks after the bold title leave space before the first table.
                paragraph = section.AddParagraph();
                paragraph.Style = "Focim";
                paragraph.Format.Alignment = MigraDoc.DocumentObjectModel.ParagraphAlignment.Center;
                paragraph.AddFormattedText("Mérési jegyzőkönyv", MigraDoc.DocumentObjectModel.TextFormat.Bold);
                paragraph.AddLineBreak();
                paragraph.AddLineBreak();

                MigraDoc.DocumentObjectModel.Tables.Table table;
                // Project info table: a 4cm label column plus a 10cm value column, 14cm wide in
                // total, with rows indented 5 points from the margin.
                table = section.AddTable();
                table.Style = "Table";
                table.Borders.Color = MigraDoc.DocumentObjectModel.Colors.LightGray;
                table.Borders.Width = 0.25;
                table.Rows.LeftIndent = 5;

                MigraDoc.DocumentObjectModel.Tables.Column column;
                column = table.AddColumn("4cm");
                column.Format.Alignment = MigraDoc.DocumentObjectModel.ParagraphAlignment.Center;
                column = table.AddColumn("10cm");
                column.Format.Alignment = MigraDoc.DocumentObjectModel.ParagraphAlignment.Left;
                

                MigraDoc.DocumentObjectModel.Tables.Row row;
                // This heading row is not repeated after a page break (HeadingFormat is false),
                // unlike the heading of the second info table below.
                row = table.AddRow();
                row.HeadingFormat = false;
                row.Format.Alignment = MigraDoc.DocumentObjectModel.ParagraphAlignment.Center;
                row.Format.Font.Bold = true;
                row.Shading.Color = MigraDoc.DocumentObjectModel.Colors.White;
                row.Cells[0].AddParagraph("Project információk");
                row.Cells[0].Format.Font.Bold = true;
                row.Cells[0].Format.Alignment = MigraDoc.DocumentObjectModel.ParagraphAlignment.Left;
                row.Cells[0].VerticalAlignment = MigraDoc.DocumentObjectModel.Tables.VerticalAlignment.Center;
                // The empty row added straight after the heading acts as a spacer. The next AddRow
                // call reassigns row to the first data row.
                row = table.AddRow();

                row = table.AddRow();
                row.Cells[0].AddParagraph("Munkaállomány:");
                row.Cells[0].Format.Font.Bold = false;
                row.Cells[0].Format.Alignment = MigraDoc.DocumentObjectModel.ParagraphAlignment.Left;
                row.Cells[0].VerticalAlignment = MigraDoc.DocumentObjectModel.Tables.VerticalAlignment.Center;
                // Values are taken straight from the parser's public fields and printed exactly as
                // they are stored.
                row.Cells[1].AddParagraph(my_gps_file_parser.tb_Munkaallomany);
                row.Cells[0].Format.Font.Bold = false;
                row.Cells[0].Format.Alignment = MigraDoc.DocumentObjectModel.ParagraphAlignment.Left;
                row.Cells[0].VerticalAlignment = MigraDoc.DocumentObjectModel.Tables.VerticalAlignment.Center;

                row = table.AddRow();
                row.Cells[0].AddParagraph("Dátum:");
                row.Cells[0].Format.Font.Bold = false;
                row.Cells[0].Format.Alignment = MigraDoc.DocumentObjectModel.ParagraphAlignment.Left;
                row.Cells[0].VerticalAlignment = MigraDoc.DocumentObjectModel.Tables.VerticalAlignment.Center;
                row.Cells[1].AddParagraph(my_gps_file_parser.tb_Datum);
                row.Cells[0].Format.Font.Bold = false;
                row.Cells[0].Format.Alignment = MigraDoc.DocumentObjectModel.ParagraphAlignment.Left;
                row.Cells[0].VerticalAlignment = MigraDoc.DocumentObjectModel.Tables.VerticalAlignment.Center;

                row = table.AddRow();
                row.Cells[0].AddParagraph("Munkaszám:");
                row.Cells[0].Format.Font.Bold = false;
                row.Cells[0].Format.Alignment = MigraDoc.DocumentObjectModel.ParagraphAlignment.Left;
                row.Cells[0].VerticalAlignment = MigraDoc.DocumentObjectModel.Tables.VerticalAlignment.Center;
                row.Cells[1].AddParagraph(my_gps_file_parser.tb_Munkaszam);
                row.Cells[0].Format.Font.Bold = false;
                row.Cells[0].Format.Alignment = MigraDoc.DocumentObjectModel.ParagraphAlignment.Left;
                row.Cells[0].VerticalAlignment = MigraDoc.DocumentObjectModel.Tables.VerticalAlignment.Center;
                
                row = table.AddRow();
                row.Cells[0].AddParagraph("Megnevezés:");
                row.Cells[0].Format.Font.Bold = false;
                row.Cells[0].Format.Alignment = MigraDoc.DocumentObjectModel.ParagraphAlignment.Left;
                row.Cells[0].VerticalAlignment = MigraDoc.DocumentObjectModel.Tables.VerticalAlignment.Center;
                row.Cells[1].AddParagraph(my_gps_file_parser.tb_Megnevezes);
                row.Cells[0].Format.Font.Bold = false;
                row.Cells[0].Format.Alignment = MigraDoc.DocumentObjectModel.ParagraphAlignment.Left;
                row.Cells[0].VerticalAlignment = MigraDoc.DocumentObjectModel.Tables.VerticalAlignment.Center;
                
                row = table.AddRow();
                row.Cells[0].AddParagraph("Felmérő:");
                row.Cells[0].Format.Font.Bold = false;
                row.Cells[0].Format.Alignment = MigraDoc.DocumentObjectModel.ParagraphAlignment.Left;
                row.Cells[0].VerticalAlignment = MigraDoc.DocumentObjectModel.Tables.VerticalAlignment.Center;

                row.Cells[1].AddParagraph(my_gps_file_parser.tb_FelmeroNeve);
                row.Cells[0].Format.Font.Bold = false;
                row.Cells[0].Format.Alignment = MigraDoc.DocumentObjectModel.ParagraphAlignment.Left;
                row.Cells[0].VerticalAlignment = MigraDoc.DocumentObjectModel.Tables.VerticalAlignment.Center;
                

                // An empty title-styled paragraph holding only a line break, used as vertical
                // space between tables.
                paragraph = section.AddParagraph();
                paragraph.Style = "Focim";
                paragraph.Format.Alignment = MigraDoc.DocumentObjectModel.ParagraphAlignment.Center;
                paragraph.AddLineBreak();


                // The second info table uses the same 14cm layout. Its heading row is marked
                // HeadingFormat, so it repeats at the top of a new page if the table breaks.
                table = section.AddTable();
                table.Style = "Table";
                table.Borders.Color = MigraDoc.DocumentObjectModel.Colors.LightGray;
                table.Borders.Width = 0.25;
                table.Rows.LeftIndent = 5;

                column = table.AddColumn("4cm");
                column.Format.Alignment = MigraDoc.DocumentObjectModel.ParagraphAlignment.Center;
                column = table.AddColumn("10cm");
                column.Format.Alignment = MigraDoc.DocumentObjectModel.ParagraphAlignment.Left;

                row = table.AddRow();
                row.HeadingFormat = true;
                row.Format.Alignment = MigraDoc.DocumentObjectModel.ParagraphAlignment.Center;
                row.Format.Font.Bold = true;
                row.Shading.Color = MigraDoc.DocumentObjectModel.Colors.White;
                row.Cells[0].AddParagraph("Mérési környezet");
                row.Cells[0].Format.Font.Bold = true;
                row.Cells[0].Format.Alignment = MigraDoc.DocumentObjectModel.ParagraphAlignment.Left;
                row.Cells[0].VerticalAlignment = MigraDoc.DocumentObjectModel.Tables.VerticalAlignment.Center;
                row = table.AddRow();

                row = table.AddRow();
                row.Cells[0].AddParagraph("Feldolgozó szoftver:");
                row.Cells[0].Format.Font.Bold = false;
                row.Cells[0].Format.Alignment = MigraDoc.DocumentObjectModel.ParagraphAlignment.Left;
                row.Cells[0].VerticalAlignment = MigraDoc.DocumentObjectModel.Tables.VerticalAlignment.Center;
                // The software row shows whatever getRTFieldNLine returns for the "MO" key with
                // index 0.
                string tmpStr = my_gps_file_parser.getRTFieldNLine("MO",0);
                
                row.Cells[1].AddParagraph(tmpStr);
                row.Cells[0].Format.Font.Bold = false;
                row.Cells[0].Format.Alignment = MigraDoc.DocumentObjectModel.ParagraphAlignment.Left;
                row.Cells[0].VerticalAlignment = MigraDoc.DocumentObjectModel.Tables.VerticalAlignment.Center;

                row = table.AddRow();
                row.Cells[0].AddParagraph("Műszer:");
                row.Cells[0].Format.Font.Bold = false;
                row.Cells[0].Format.Alignment = MigraDoc.DocumentObjectModel.ParagraphAlignment.Left;
                row.Cells[0].VerticalAlignment = MigraDoc.DocumentObjectModel.Tables.VerticalAlignment.Center;
                // Each of the following rows gets its value from getRTFieldValue with the "MO" key
                // and a marker string. This call alone passes true as its last argument.
                tmpStr = my_gps_file_parser.getRTFieldValue("MO", "--Equipment:", "--Equipment:", true);

                 
                row.Cells[1].AddParagraph(tmpStr);
                row.Cells[0].Format.Font.Bold = false;
                row.Cells[0].Format.Alignment = MigraDoc.DocumentObjectModel.ParagraphAlignment.Left;
                row.Cells[0].VerticalAlignment = MigraDoc.DocumentObjectModel.Tables.VerticalAlignment.Center;

                
                row = table.AddRow();
                row.Cells[0].AddParagraph("Antenna típus:");
                row.Cells[0].Format.Font.Bold = false;
                row.Cells[0].Format.Alignment = MigraDoc.DocumentObjectModel.ParagraphAlignment.Left;
                row.Cells[0].VerticalAlignment = MigraDoc.DocumentObjectModel.Tables.VerticalAlignment.Center;
                tmpStr = my_gps_file_parser.getRTFieldValue("MO", "--Antenna Type:", "--Antenna Type:", false);
                row.Cells[1].AddParagraph(tmpStr);
                row.Cells[0].Format.Font.Bold = false;
                row.Cells[0].Format.Alignment = MigraDoc.DocumentObjectModel.ParagraphAlignment.Left;
                row.Cells[0].VerticalAlignment = MigraDoc.DocumentObjectModel.Tables.VerticalAlignment.Center;
                

                row = table.AddRow();
                row.Cells[0].AddParagraph("Transzformáció:");
                row.Cells[0].Format.Font.Bold = false;
                row.Cells[0].Format.Alignment = MigraDoc.DocumentObjectModel.ParagraphAlignment.Left;
                row.Cells[0].VerticalAlignment = MigraDoc.DocumentObjectModel.Tables.VerticalAlignment.Center;
                tmpStr = my_gps_file_parser.getRTFieldValue("MO", "--Haszn.Meghat:", "--Haszn.Meghat:", false);
                row.Cells[1].AddParagraph(tmpStr);
                row.Cells[0].Format.Font.Bold = false;
                row.Cells[0].Format.Alignment = MigraDoc.DocumentObjectModel.ParagraphAlignment.Left;
                row.Cells[0].VerticalAlignment = MigraDoc.DocumentObjectModel.Tables.VerticalAlignment.Center;
                

                row = table.AddRow();
                row.Cells[0].AddParagraph("Konfiguráció:");
                row.Cells[0].Format.Font.Bold = false;
                row.Cells[0].Format.Alignment = MigraDoc.DocumentObjectModel.ParagraphAlignment.Left;
                row.Cells[0].VerticalAlignment = MigraDoc.DocumentObjectModel.Tables.VerticalAlignment.Center;
                // These three lookups share the "--RTK Method:" marker and differ only in their
                // third argument. The results are joined into one cell using CR-LF breaks and
                // tabs. For example, method A, device B and network C give three lines that start
                // with "korrekció:", " eszköz:" and " hálózat:".
                string RTKMethod = my_gps_file_parser.getRTFieldValue("MO", "--RTK Method:", "--RTK Method:", false);
                string RTKDevice = my_gps_file_parser.getRTFieldValue("MO", "--RTK Method:", "Device:", false);
                string RTKNetwork = my_gps_file_parser.getRTFieldValue("MO", "--RTK Method:", "Network:", false);
                
                row.Cells[1].AddParagraph("korrekció:\t" + RTKMethod + "\r\n eszköz:\t\t" + RTKDevice + "\r\n hálózat:\t\t" + RTKNetwork);
                row.Cells[0].Format.Font.Bold = false;
                row.Cells[0].Format.Alignment = MigraDoc.DocumentObjectModel.ParagraphAlignment.Left;
                row.Cells[0].VerticalAlignment = MigraDoc.DocumentObjectModel.Tables.VerticalAlignment.Center;

                row = table.AddRow();
                row.Cells[0].AddParagraph("VITEL licensz szám:");
                row.Cells[0].Format.Font.Bold = false;
                row.Cells[0].Format.Alignment = MigraDoc.DocumentObjectModel.ParagraphAlignment.Left;
                row.Cells[0].VerticalAlignment = MigraDoc.DocumentObjectModel.Tables.VerticalAlignment.Center;
                
                // The license number comes directly from the parser field tb_VITEL.
                row.Cells[1].AddParagraph(my_gps_file_parser.tb_VITEL);
                row.Cells[0].Format.Font.Bold = false;
                row.Cells[0].Format.Alignment = MigraDoc.DocumentObjectModel.ParagraphAlignment.Left;
                row.Cells[0].VerticalAlignment = MigraDoc.DocumentObjectModel.Tables.VerticalAlignment.Center;
                
                
                // GPSTable stays null until the first base point is seen. first stays true only
                // for that base point, so only the first base table carries the section heading
                // rows.
                MigraDoc.DocumentObjectModel.Tables.Table GPSTable = null;
                bool first = true;
                // Mérések kiiratása a dokumentumra.
                foreach (object o in my_gps_file_parser.gListOfGPSSection)
                {
                    // Each base point opens a new base table, followed by a new, empty point
                    // table, and every later point goes into the most recent point table. For
                    // example, with the sequence P1, B1, P2, P3, B2, P4: P1 comes before any base
                    // point and is not printed, P2 and P3 land under B1, and P4 lands under B2.
                    if (o is gps_file_parser.structBASEPOINTInfo)
                    {
                        // The list holds boxed structs, so this cast unboxes a copy; changes made
                        // to baseStation would not reach the list.
                        gps_file_parser.structBASEPOINTInfo baseStation = (gps_file_parser.structBASEPOINTInfo)o;

                        // A spacer paragraph is placed before every base table, including the
                        // first one.
                        paragraph = section.AddParagraph();
                        paragraph.Style = "Focim";
                        paragraph.Format.Alignment = MigraDoc.DocumentObjectModel.ParagraphAlignment.Center;
                        paragraph.AddLineBreak();

                        createBPTable(section, baseStation, first);
                        first = false;
                        GPSTable = createGPSTable(section);
                    }
                    if (o is gps_file_parser.structGPSPOINTInfo)
                    {
                        gps_file_parser.structGPSPOINTInfo gpsPoint = (gps_file_parser.structGPSPOINTInfo)o;
                        // A point that arrives before any base point has no table to go into, so
                        // it is skipped here.
                        if (GPSTable != null)
                        {
                            addRowToGPSTable(GPSTable, gpsPoint);
                        }//if( GPSTable != null )
                    }
                }

                // CMYK colour is switched on just before rendering, so it applies to the whole
                // rendered PDF.
                document.UseCmykColor = true;

                // A dokumentum alapján PDF generálása
                MigraDoc.Rendering.PdfDocumentRenderer Renderer = new MigraDoc.Rendering.PdfDocumentRenderer();
                // RenderDocument lays out the document into Renderer.PdfDocument. It runs in both
                // branches below, but only the licensed branch saves that result.
                Renderer.Document = document;

                Renderer.RenderDocument();
                // Without a valid license nothing is written to disk; the report is only shown as
                // a preview inside mainPanel.
                if (!globalvariables.this_software_licenced())
                {

                    // Clearing the panel first means each build replaces the previous preview
                    // instead of stacking another control on top of it.
                    mainPanel.Controls.Clear();

                    MigraDoc.Rendering.Forms.DocumentPreview pagePreview = new MigraDoc.Rendering.Forms.DocumentPreview();
                    // Setting Parent adds the preview to mainPanel's controls. With Dock set to
                    // Fill, it takes up the whole panel.
                    pagePreview.Parent = mainPanel;
                    pagePreview.BorderStyle = BorderStyle.Fixed3D;
                    pagePreview.Ddl = null;
                    pagePreview.DesktopColor = System.Drawing.SystemColors.ControlDark;
                    pagePreview.Dock = System.Windows.Forms.DockStyle.Fill;

                    pagePreview.Document = null;
                    pagePreview.Location = new System.Drawing.Point(0, 0);
                    pagePreview.Name = "pagePreview";
                    pagePreview.Page = 0;
                    pagePreview.PageColor = System.Drawing.Color.Snow;
                    pagePreview.PrivateFonts = null;
                    pagePreview.Zoom = MigraDoc.Rendering.Forms.Zoom.BestFit;

                    // The preview renders from DDL text, so the document is serialized with
                    // DdlWriter and the resulting string is assigned to Ddl, while Document stays
                    // null.
                    string ddl = MigraDoc.DocumentObjectModel.IO.DdlWriter.WriteToString(document);
                    pagePreview.Ddl = ddl;
                    pagePreview.Show();
                }
                else
                {
                    // The output path is the input path with its extension swapped; for example,
                    // survey.rw5 becomes survey.pdf in the same folder.
                    string filename = Path.ChangeExtension(strFilename, ".pdf");
                    // An existing PDF is deleted first. If deletion fails, for example because
                    // another program has the file open, the user is told, the file still exists,
                    // and the save below is skipped.
                    if (File.Exists(filename))
                    {
                        try
                        {
                            File.Delete(filename);
                        }
                        catch
                        {
                            MessageBox.Show("A jegyzőkönyv mentése sikertelen, ellenőrizze hogy a " + filename + Environment.NewLine + " nincs-e megnyitva más programmal !", "PDF mentési hiba", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        }
                    }
                    // The existence check is repeated so that saving and starting the viewer only
                    // happen when the old file is gone or never existed.
                    if (!File.Exists(filename))
                    {
                        // Save the document...
                        Renderer.PdfDocument.Save(filename);

                        // ...and start a viewer.
                        Process.Start(filename);
                    }
                }
            }//try
            catch (Exception e)
            {
                // The full exception text, stack trace included, goes both to the log and to the
                // message box.
                Program.mylog.logMessage("buildPDFDocument() Exception: " + e.ToString());
                MessageBox.Show("Hiba történt a következő helyen: buildPDFDocument() !!!" + e.ToString(), "PDF hiba", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }


        /// <summary>
        /// Creates an empty point table with nine columns totalling 195mm
        /// (15+30+45+30+20+15+10+15+15) and one heading row. addRowToGPSTable fills cell indexes 0
        /// to 8, so these columns must stay in step with it.
        /// </summary>
        private MigraDoc.DocumentObjectModel.Tables.Table createGPSTable(MigraDoc.DocumentObjectModel.Section section)
        {
            // Tabella létrehozása
            MigraDoc.DocumentObjectModel.Tables.Table table;
            table = section.AddTable();
            table.Style = "Table_GPS";
            table.Borders.Visible = true;
            table.Borders.Color = MigraDoc.DocumentObjectModel.Colors.LightGray;
            table.Borders.Width = 0.25;
            table.Rows.LeftIndent = 5;


            MigraDoc.DocumentObjectModel.Tables.Column column;
            column = table.AddColumn("15mm");
            column.Format.Alignment = MigraDoc.DocumentObjectModel.ParagraphAlignment.Center;
            column = table.AddColumn("30mm");
            column.Format.Alignment = MigraDoc.DocumentObjectModel.ParagraphAlignment.Left;
            column = table.AddColumn("45mm");
            column.Format.Alignment = MigraDoc.DocumentObjectModel.ParagraphAlignment.Left;
            column = table.AddColumn("30mm");
            column.Format.Alignment = MigraDoc.DocumentObjectModel.ParagraphAlignment.Left;
            column = table.AddColumn("20mm");
            column.Format.Alignment = MigraDoc.DocumentObjectModel.ParagraphAlignment.Left;
            column = table.AddColumn("15mm");
            column.Format.Alignment = MigraDoc.DocumentObjectModel.ParagraphAlignment.Left;
            column = table.AddColumn("10mm");
            column.Format.Alignment = MigraDoc.DocumentObjectModel.ParagraphAlignment.Left;
            column = table.AddColumn("15mm");
            column.Format.Alignment = MigraDoc.DocumentObjectModel.ParagraphAlignment.Left;
            column = table.AddColumn("15mm");
            column.Format.Alignment = MigraDoc.DocumentObjectModel.ParagraphAlignment.Left;


            MigraDoc.DocumentObjectModel.Tables.Row row;

            // Felcímek
            row = table.AddRow();
            // The heading row repeats at the top of each page the table spans.
            row.HeadingFormat = true;
            row.Format.Alignment = MigraDoc.DocumentObjectModel.ParagraphAlignment.Center;
            row.Format.Font.Bold = true;
            row.Shading.Color = MigraDoc.DocumentObjectModel.Colors.White;
            row.Cells[0].AddParagraph("Pont");
            row.Cells[0].Format.Font.Bold = true;
            row.Cells[0].Format.Alignment = MigraDoc.DocumentObjectModel.ParagraphAlignment.Left;
            row.Cells[0].VerticalAlignment = MigraDoc.DocumentObjectModel.Tables.VerticalAlignment.Center;

            row.Cells[1].AddParagraph("Időpont");
            row.Cells[1].Format.Font.Bold = true;
            row.Cells[1].Format.Alignment = MigraDoc.DocumentObjectModel.ParagraphAlignment.Left;
            row.Cells[1].VerticalAlignment = MigraDoc.DocumentObjectModel.Tables.VerticalAlignment.Center;

            row.Cells[2].AddParagraph("Pozício WGS84 (fok.tizedfok)");
            row.Cells[2].Format.Font.Bold = true;
            row.Cells[2].Format.Alignment = MigraDoc.DocumentObjectModel.ParagraphAlignment.Left;
            row.Cells[2].VerticalAlignment = MigraDoc.DocumentObjectModel.Tables.VerticalAlignment.Center;

            row.Cells[3].AddParagraph("Pozíció EOV");
            row.Cells[3].Format.Font.Bold = true;
            row.Cells[3].Format.Alignment = MigraDoc.DocumentObjectModel.ParagraphAlignment.Left;
            row.Cells[3].VerticalAlignment = MigraDoc.DocumentObjectModel.Tables.VerticalAlignment.Center;

            row.Cells[4].AddParagraph("RMS");
            row.Cells[4].Format.Font.Bold = true;
            row.Cells[4].Format.Alignment = MigraDoc.DocumentObjectModel.ParagraphAlignment.Left;
            row.Cells[4].VerticalAlignment = MigraDoc.DocumentObjectModel.Tables.VerticalAlignment.Center;

            row.Cells[5].AddParagraph("Minőség");
            row.Cells[5].Format.Font.Bold = true;
            row.Cells[5].Format.Alignment = MigraDoc.DocumentObjectModel.ParagraphAlignment.Left;
            row.Cells[5].VerticalAlignment = MigraDoc.DocumentObjectModel.Tables.VerticalAlignment.Center;

            row.Cells[6].AddParagraph("Hold");
            row.Cells[6].Format.Font.Bold = true;
            row.Cells[6].Format.Alignment = MigraDoc.DocumentObjectModel.ParagraphAlignment.Left;
            row.Cells[6].VerticalAlignment = MigraDoc.DocumentObjectModel.Tables.VerticalAlignment.Center;

            row.Cells[7].AddParagraph("DOP");
            row.Cells[7].Format.Font.Bold = true;
            row.Cells[7].Format.Alignment = MigraDoc.DocumentObjectModel.ParagraphAlignment.Left;
            row.Cells[7].VerticalAlignment = MigraDoc.DocumentObjectModel.Tables.VerticalAlignment.Center;

            row.Cells[8].AddParagraph("EPOCH");
            row.Cells[8].Format.Font.Bold = true;
            row.Cells[8].Format.Alignment = MigraDoc.DocumentObjectModel.ParagraphAlignment.Left;
            row.Cells[8].VerticalAlignment = MigraDoc.DocumentObjectModel.Tables.VerticalAlignment.Center;

            return table;
        }

        /// <summary>
        /// Appends one measured point as a row under the nine headings from createGPSTable. For
        /// staked points it adds two more rows in the smaller "Kituzes" style.
        /// </summary>
        private void addRowToGPSTable(MigraDoc.DocumentObjectModel.Tables.Table table, gps_file_parser.structGPSPOINTInfo gpsPoint)
        {
            MigraDoc.DocumentObjectModel.Tables.Row row;

            // SORok
            row = table.AddRow();
            row.Format.Alignment = MigraDoc.DocumentObjectModel.ParagraphAlignment.Center;
            // Bold is set for the whole row and then cleared cell by cell, so only the quality
            // cell (index 5) stays bold.
            row.Format.Font.Bold = true;
            row.Shading.Color = MigraDoc.DocumentObjectModel.Colors.White;
            row.Cells[0].AddParagraph(gpsPoint.Point);
            row.Cells[0].Format.Font.Bold = false;
            row.Cells[0].Format.Alignment = MigraDoc.DocumentObjectModel.ParagraphAlignment.Center;
            row.Cells[0].VerticalAlignment = MigraDoc.DocumentObjectModel.Tables.VerticalAlignment.Center;

            // The date goes through convertHunDateFormat and is placed above the time, with a
            // newline between them.
            string cellStr = globalvariables.convertHunDateFormat(gpsPoint.Date) + "\n" + gpsPoint.Time;
            row.Cells[1].AddParagraph(cellStr);
            row.Cells[1].Format.Font.Bold = false;
            row.Cells[1].Format.Alignment = MigraDoc.DocumentObjectModel.ParagraphAlignment.Center;
            row.Cells[1].VerticalAlignment = MigraDoc.DocumentObjectModel.Tables.VerticalAlignment.Center;

            string tmpStr = "Lat: " + gpsPoint.Position_LAT_WGS84 + "\nLon: " + gpsPoint.Position_LON_WGS84 + "\nH: " + gpsPoint.Position_H_WGS84;
            row.Cells[2].AddParagraph(tmpStr);
            row.Cells[2].Format.Font.Bold = false;
            row.Cells[2].Format.Alignment = MigraDoc.DocumentObjectModel.ParagraphAlignment.Left;
            row.Cells[2].VerticalAlignment = MigraDoc.DocumentObjectModel.Tables.VerticalAlignment.Center;

            // The EOV cell labels the easting Y and the northing X, so Y shows Position_E_EOV and
            // X shows Position_N_EOV.
            tmpStr = "Y: " + gpsPoint.Position_E_EOV + "\nX: " + gpsPoint.Position_N_EOV + "\nh: " + gpsPoint.Position_H_EOV;
            row.Cells[3].AddParagraph(tmpStr);
            row.Cells[3].Format.Font.Bold = false;
            row.Cells[3].Format.Alignment = MigraDoc.DocumentObjectModel.ParagraphAlignment.Left;
            row.Cells[3].VerticalAlignment = MigraDoc.DocumentObjectModel.Tables.VerticalAlignment.Center;

            tmpStr = "H: " + gpsPoint.RMS_H + "\nV: " + gpsPoint.RMS_V;
            row.Cells[4].AddParagraph(tmpStr);
            row.Cells[4].Format.Font.Bold = false;
            row.Cells[4].Format.Alignment = MigraDoc.DocumentObjectModel.ParagraphAlignment.Left;
            row.Cells[4].VerticalAlignment = MigraDoc.DocumentObjectModel.Tables.VerticalAlignment.Center;

            row.Cells[5].AddParagraph(gpsPoint.Quality);
            row.Cells[5].Format.Font.Bold = true;
            row.Cells[5].Format.Alignment = MigraDoc.DocumentObjectModel.ParagraphAlignment.Center;
            row.Cells[5].VerticalAlignment = MigraDoc.DocumentObjectModel.Tables.VerticalAlignment.Center;

            row.Cells[6].AddParagraph(gpsPoint.SatCount);
            row.Cells[6].Format.Font.Bold = false;
            row.Cells[6].Format.Alignment = MigraDoc.DocumentObjectModel.ParagraphAlignment.Center;
            row.Cells[6].VerticalAlignment = MigraDoc.DocumentObjectModel.Tables.VerticalAlignment.Center;

            row.Cells[7].AddParagraph("P " + gpsPoint.DOP_P);
            row.Cells[7].Format.Font.Bold = false;
            row.Cells[7].Format.Alignment = MigraDoc.DocumentObjectModel.ParagraphAlignment.Left;
            row.Cells[7].VerticalAlignment = MigraDoc.DocumentObjectModel.Tables.VerticalAlignment.Center;

            // EPOCH is converted with ToString before being placed in the cell.
            row.Cells[8].AddParagraph(gpsPoint.EPOCH.ToString());
            row.Cells[8].Format.Font.Bold = false;
            row.Cells[8].Format.Alignment = MigraDoc.DocumentObjectModel.ParagraphAlignment.Center;
            row.Cells[8].VerticalAlignment = MigraDoc.DocumentObjectModel.Tables.VerticalAlignment.Center;

            // Staked points get a label row and a value row. Both leave cells 0, 7 and 8 empty,
            // and the value row also leaves cell 1 empty, so the values line up under their labels
            // in cells 2 to 6.
            if (gpsPoint.isSTK)
            {
                row = table.AddRow();
                row.Style = "Kituzes";
                row.HeadingFormat = true;
                row.Format.Alignment = MigraDoc.DocumentObjectModel.ParagraphAlignment.Center;
                row.Format.Font.Bold = true;
                row.Shading.Color = MigraDoc.DocumentObjectModel.Colors.White;

                row.Cells[1].AddParagraph("Kitűzési adatok");
                row.Cells[1].Format.Font.Bold = true;
                row.Cells[1].Format.Alignment = MigraDoc.DocumentObjectModel.ParagraphAlignment.Center;
                row.Cells[1].VerticalAlignment = MigraDoc.DocumentObjectModel.Tables.VerticalAlignment.Center;

                row.Cells[2].AddParagraph("Kitűzött pont");
                row.Cells[2].Format.Font.Bold = true;
                row.Cells[2].Format.Alignment = MigraDoc.DocumentObjectModel.ParagraphAlignment.Center;
                row.Cells[2].VerticalAlignment = MigraDoc.DocumentObjectModel.Tables.VerticalAlignment.Center;

                row.Cells[3].AddParagraph("Kitűzött pozíció");
                row.Cells[3].Format.Font.Bold = true;
                row.Cells[3].Format.Alignment = MigraDoc.DocumentObjectModel.ParagraphAlignment.Center;
                row.Cells[3].VerticalAlignment = MigraDoc.DocumentObjectModel.Tables.VerticalAlignment.Center;

                row.Cells[4].AddParagraph(" hiba\ndelta y");
                row.Cells[4].Format.Font.Bold = true;
                row.Cells[4].Format.Alignment = MigraDoc.DocumentObjectModel.ParagraphAlignment.Center;
                row.Cells[4].VerticalAlignment = MigraDoc.DocumentObjectModel.Tables.VerticalAlignment.Center;

                row.Cells[5].AddParagraph(" hiba\ndelta x");
                row.Cells[5].Format.Font.Bold = true;
                row.Cells[5].Format.Alignment = MigraDoc.DocumentObjectModel.ParagraphAlignment.Center;
                row.Cells[5].VerticalAlignment = MigraDoc.DocumentObjectModel.Tables.VerticalAlignment.Center;

                row.Cells[6].AddParagraph(" hiba\ndelta h");
                row.Cells[6].Format.Font.Bold = true;
                row.Cells[6].Format.Alignment = MigraDoc.DocumentObjectModel.ParagraphAlignment.Center;
                row.Cells[6].VerticalAlignment = MigraDoc.DocumentObjectModel.Tables.VerticalAlignment.Center;



                // The value row for the staked point: point id, target Y/X, then the y, x and h
                // deltas, each under its label from the row above.
                row = table.AddRow();
                row.Style = "Kituzes";
                row.Format.Alignment = MigraDoc.DocumentObjectModel.ParagraphAlignment.Center;
                row.Format.Font.Bold = true;
                row.Shading.Color = MigraDoc.DocumentObjectModel.Colors.White;

                row.Cells[2].AddParagraph(gpsPoint.STK_ID);
                row.Cells[2].Format.Font.Bold = false;
                row.Cells[2].Format.Alignment = MigraDoc.DocumentObjectModel.ParagraphAlignment.Center;
                row.Cells[2].VerticalAlignment = MigraDoc.DocumentObjectModel.Tables.VerticalAlignment.Center;

                row.Cells[3].AddParagraph("Y: " + gpsPoint.STK_Y + "\nX: " + gpsPoint.STK_X);
                row.Cells[3].Format.Font.Bold = false;
                row.Cells[3].Format.Alignment = MigraDoc.DocumentObjectModel.ParagraphAlignment.Left;
                row.Cells[3].VerticalAlignment = MigraDoc.DocumentObjectModel.Tables.VerticalAlignment.Center;

                row.Cells[4].AddParagraph(gpsPoint.STK_delta_y);
                row.Cells[4].Format.Font.Bold = false;
                row.Cells[4].Format.Alignment = MigraDoc.DocumentObjectModel.ParagraphAlignment.Center;
                row.Cells[4].VerticalAlignment = MigraDoc.DocumentObjectModel.Tables.VerticalAlignment.Center;

                row.Cells[5].AddParagraph(gpsPoint.STK_delta_x);
                row.Cells[5].Format.Font.Bold = false;
                row.Cells[5].Format.Alignment = MigraDoc.DocumentObjectModel.ParagraphAlignment.Center;
                row.Cells[5].VerticalAlignment = MigraDoc.DocumentObjectModel.Tables.VerticalAlignment.Center;

                row.Cells[6].AddParagraph(gpsPoint.STK_delta_h);
                row.Cells[6].Format.Font.Bold = false;
                row.Cells[6].Format.Alignment = MigraDoc.DocumentObjectModel.ParagraphAlignment.Center;
                row.Cells[6].VerticalAlignment = MigraDoc.DocumentObjectModel.Tables.VerticalAlignment.Center;
            }
        }

        /// <summary>
        /// Adds a two-column table (4cm + 10cm) describing one base station. It holds optional
        /// section heading rows when firstBase is true, then a label row with the stream name, then
        /// rows for WGS84 latitude, longitude and height, and finally an empty spacer row.
        /// </summary>
        private void createBPTable(MigraDoc.DocumentObjectModel.Section section, gps_file_parser.structBASEPOINTInfo baseStation, bool firstBase)
        {
            // Bázis
            MigraDoc.DocumentObjectModel.Tables.Table baseTable;
            baseTable = section.AddTable();
            baseTable.Style = "Table_GPS";
            baseTable.Borders.Visible = true;
            baseTable.Borders.Color = MigraDoc.DocumentObjectModel.Colors.LightGray;
            baseTable.Borders.Width = 0.25;
            baseTable.Rows.LeftIndent = 5;


            MigraDoc.DocumentObjectModel.Tables.Column tableColumn;
            tableColumn = baseTable.AddColumn("4cm");
            tableColumn.Format.Alignment = MigraDoc.DocumentObjectModel.ParagraphAlignment.Center;

            tableColumn = baseTable.AddColumn("10cm");
            tableColumn.Format.Alignment = MigraDoc.DocumentObjectModel.ParagraphAlignment.Left;

            MigraDoc.DocumentObjectModel.Tables.Row row;


            // Only the first base table gets the section title row and the blank row below it, so
            // that heading appears once in the report.
            if (firstBase)
            {
                row = baseTable.AddRow();
                row.HeadingFormat = true;
                row.Format.Alignment = MigraDoc.DocumentObjectModel.ParagraphAlignment.Center;
                row.Format.Font.Bold = true;
                row.Shading.Color = MigraDoc.DocumentObjectModel.Colors.White;
                row.Cells[0].AddParagraph("Észlelések");
                row.Cells[0].Format.Font.Bold = true;
                row.Cells[0].Format.Alignment = MigraDoc.DocumentObjectModel.ParagraphAlignment.Left;
                row.Cells[0].VerticalAlignment = MigraDoc.DocumentObjectModel.Tables.VerticalAlignment.Center;
                
                row = baseTable.AddRow();
                row.HeadingFormat = true;
                row.Format.Alignment = MigraDoc.DocumentObjectModel.ParagraphAlignment.Center;
                row.Format.Font.Bold = true;
                row.Shading.Color = MigraDoc.DocumentObjectModel.Colors.White;
                row.Cells[0].AddParagraph("");
                row.Cells[0].Format.Font.Bold = true;
                row.Cells[0].Format.Alignment = MigraDoc.DocumentObjectModel.ParagraphAlignment.Left;
                row.Cells[0].VerticalAlignment = MigraDoc.DocumentObjectModel.Tables.VerticalAlignment.Center;
            }
                // This row is marked as a heading, so it is repeated if the base table breaks
                // across pages.
                row = baseTable.AddRow();
                row.HeadingFormat = true;
                row.Format.Alignment = MigraDoc.DocumentObjectModel.ParagraphAlignment.Center;
                row.Format.Font.Bold = false;
                row.Shading.Color = MigraDoc.DocumentObjectModel.Colors.White;
                row.Cells[0].AddParagraph("Bázis:");
                row.Cells[0].Format.Font.Bold = true;
                row.Cells[0].Format.Alignment = MigraDoc.DocumentObjectModel.ParagraphAlignment.Left;
                row.Cells[0].VerticalAlignment = MigraDoc.DocumentObjectModel.Tables.VerticalAlignment.Center;
                
                // A null StreamName leaves the value cell empty, but the label row is still
                // printed.
                if (baseStation.StreamName != null)
                {
                    row.Cells[1].AddParagraph(baseStation.StreamName);
                    row.Cells[1].Format.Font.Bold = true;
                    row.Cells[1].Format.Alignment = MigraDoc.DocumentObjectModel.ParagraphAlignment.Left;
                    row.Cells[1].VerticalAlignment = MigraDoc.DocumentObjectModel.Tables.VerticalAlignment.Center;
                }
                row = baseTable.AddRow();
                row.Cells[1].AddParagraph("Pozíció WGS84");
                row.Cells[1].Format.Font.Bold = true;
                row.Cells[1].Format.Alignment = MigraDoc.DocumentObjectModel.ParagraphAlignment.Left;
                row.Cells[1].VerticalAlignment = MigraDoc.DocumentObjectModel.Tables.VerticalAlignment.Center;

                row = baseTable.AddRow();
                row.HeadingFormat = false;
                row.Format.Alignment = MigraDoc.DocumentObjectModel.ParagraphAlignment.Center;
                row.Format.Font.Bold = true;
                row.Shading.Color = MigraDoc.DocumentObjectModel.Colors.White;
                // A tab separates the label from the value, e.g. "Lat.\t" followed by the stored
                // latitude string.
                row.Cells[1].AddParagraph("Lat.\t" + baseStation.Position_LAT_WGS84);
                row.Cells[1].Format.Font.Bold = true;
                row.Cells[1].Format.Alignment = MigraDoc.DocumentObjectModel.ParagraphAlignment.Left;
                row.Cells[1].VerticalAlignment = MigraDoc.DocumentObjectModel.Tables.VerticalAlignment.Center;

                row = baseTable.AddRow();
                row.HeadingFormat = false;
                row.Format.Alignment = MigraDoc.DocumentObjectModel.ParagraphAlignment.Center;
                row.Format.Font.Bold = true;
                row.Shading.Color = MigraDoc.DocumentObjectModel.Colors.White;
                row.Cells[1].AddParagraph("Lon.\t" + baseStation.Position_LON_WGS84);
                row.Cells[1].Format.Font.Bold = true;
                row.Cells[1].Format.Alignment = MigraDoc.DocumentObjectModel.ParagraphAlignment.Left;
                row.Cells[1].VerticalAlignment = MigraDoc.DocumentObjectModel.Tables.VerticalAlignment.Center;

                row = baseTable.AddRow();
                row.HeadingFormat = false;
                row.Format.Alignment = MigraDoc.DocumentObjectModel.ParagraphAlignment.Center;
                row.Format.Font.Bold = true;
                row.Shading.Color = MigraDoc.DocumentObjectModel.Colors.White;
                row.Cells[1].AddParagraph("H.\t" + baseStation.Position_H_WGS84);
                row.Cells[1].Format.Font.Bold = true;
                row.Cells[1].Format.Alignment = MigraDoc.DocumentObjectModel.ParagraphAlignment.Left;
                row.Cells[1].VerticalAlignment = MigraDoc.DocumentObjectModel.Tables.VerticalAlignment.Center;

                // The empty trailing row gives some space before the point table that follows.
                row = baseTable.AddRow();
        }

        /// <summary>
        /// Runs the whole flow for one report: pick an .rw5 file, parse it, confirm the options,
        /// build the report. Cancelling either dialog, a missing file or a failed pre-parse each
        /// stop the handler before any PDF work starts.
        /// </summary>
        private void menuCreateJegyzokonyv_Click(object sender, EventArgs e)
        {
            openFileDialog.Filter = "rw5 files|*.rw5";
            DialogResult result = openFileDialog.ShowDialog();
            if (result == DialogResult.OK)
            {
                if (File.Exists(openFileDialog.FileName))
                {
                    // A fresh parser is created for each file, so nothing carries over from a
                    // previous build. The field is replaced before parsing, so after a failed
                    // pre-parse it still holds that failed instance.
                    my_gps_file_parser = new gps_file_parser();
                    my_gps_file_parser.tryOpenFile(openFileDialog.FileName, toolStripProgressBar1);
                    // A false result from the pre-parse shows a generic message and ends the
                    // handler.
                    if (!my_gps_file_parser.preParseOpenedFile())
                    {
                        MessageBox.Show("File feldolgozási hiba !");
                        return;
                    }

                    // The parser field is passed by reference, so the options dialog works on the
                    // same object that buildPDFDocument reads next.
                    myFormGenOptions = new formGenOptions(ref my_gps_file_parser);
                    DialogResult dialogResult = myFormGenOptions.ShowDialog();
                    if (dialogResult == DialogResult.OK)
                    {
                        try
                        {
                            // The wait cursor shows during the build, and the finally block
                            // restores the default cursor even if something escapes
                            // buildPDFDocument.
                            this.Cursor = Cursors.WaitCursor;
                            buildPDFDocument(openFileDialog.FileName);
                        }
                        finally
                        {
                            this.Cursor = Cursors.Default;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// InitializeComponent attaches this handler to Load, but it does nothing; all setup
        /// happens in the constructor.
        /// </summary>
        private void formMain_Load(object sender, EventArgs e)
        {

        }
    }
}
