/*
 * Copies six header fields from the parser into the text boxes when the dialog is built, and
 * writes the edited texts back to the stored parser only when the create button is pressed. Cancel
 * closes with DialogResult.Cancel and leaves the parser's fields as they were, so a caller should
 * use the fields only after an OK result.
 */
using System;
using System.Windows.Forms;

namespace JeGen
{
    /// <summary>
    /// Lets the user edit the report's header fields, read from the parsed file, before the
    /// report is built.
    /// </summary>
    public partial class formGenOptions : Form
    {
        private gps_file_parser my_gps_file_parser;

        public formGenOptions(ref gps_file_parser parser)
        {
            InitializeComponent();
            my_gps_file_parser = parser;
            munkaallomanyTextBox.Text = parser.tb_Munkaallomany;
            datumTextBox.Text = parser.tb_Datum;
            munkaszamTextBox.Text = parser.tb_Munkaszam;
            megnevezesTextBox.Text = parser.tb_Megnevezes;
            felmeroNeveTextBox.Text = parser.tb_FelmeroNeve;
            vitelTextBox.Text = parser.tb_VITEL;
        }

        /// <summary>
        /// Every box is written back before OK is set, so a caller that checks for OK sees the
        /// edited values; because this is the AcceptButton, pressing Enter takes this path too.
        /// </summary>
        private void createButton_Click(object sender, EventArgs e)
        {
            my_gps_file_parser.tb_Munkaallomany = munkaallomanyTextBox.Text;
            my_gps_file_parser.tb_Datum = datumTextBox.Text;
            my_gps_file_parser.tb_Munkaszam = munkaszamTextBox.Text;
            my_gps_file_parser.tb_Megnevezes = megnevezesTextBox.Text;
            my_gps_file_parser.tb_FelmeroNeve = felmeroNeveTextBox.Text;
            my_gps_file_parser.tb_VITEL = vitelTextBox.Text;
            DialogResult = DialogResult.OK;
            Close();
        }

        private void cancelButton_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
            Close();
        }
    }
}
