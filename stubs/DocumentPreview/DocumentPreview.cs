// Stand-in for MigraDoc.Rendering.Forms.DocumentPreview, MigraDoc's WinForms preview control,
// which ships only in the Windows GDI build of MigraDoc. It holds just the members that
// formMain sets and shows the DDL text it is given in a read-only text box.
using System.Drawing;
using System.Windows.Forms;

namespace MigraDoc.Rendering.Forms
{
    public enum Zoom { BestFit }

    public class DocumentPreview : UserControl
    {
        private readonly TextBox ddlTextBox = new TextBox();

        public DocumentPreview()
        {
            ddlTextBox.Multiline = true;
            ddlTextBox.ReadOnly = true;
            ddlTextBox.ScrollBars = ScrollBars.Both;
            ddlTextBox.Dock = DockStyle.Fill;
            Controls.Add(ddlTextBox);
        }

        public string Ddl
        {
            get { return ddlTextBox.Text; }
            set { ddlTextBox.Text = value; }
        }

        public Color DesktopColor { get; set; }
        public MigraDoc.DocumentObjectModel.Document Document { get; set; }
        public int Page { get; set; }
        public Color PageColor { get; set; }
        public object PrivateFonts { get; set; }
        public Zoom Zoom { get; set; }
    }
}
