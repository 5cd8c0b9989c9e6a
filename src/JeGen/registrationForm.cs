/*
 * Shows the stored licence key for editing and, on save, trims it and persists it through
 * globalvariables, which also updates the in-memory key; cancel writes nothing.
 */
using System;
using System.Windows.Forms;

namespace JeGen
{
    public partial class registrationForm : Form
    {
        public registrationForm()
        {
            InitializeComponent();
            licenseKeyTextBox.Text = globalvariables.userLicenseKey;
        }

        private void saveButton_Click(object sender, EventArgs e)
        {
            globalvariables.saveUserLicenseKeyToFile(licenseKeyTextBox.Text.Trim());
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
