using System;
using System.Windows.Forms;

namespace JeGen
{
    static class Program
    {
        public static log mylog = new log();

        [STAThread]
        static void Main()
        {
            // PDFsharp finds no system fonts on every platform; this resolver ships with it.
            PdfSharp.Fonts.GlobalFontSettings.FontResolver = new PdfSharp.Snippets.Font.FailsafeFontResolver();

            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new formMain());
        }
    }
}
