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
            // PDFsharp 6 finds no system fonts on Linux; this resolver ships with the package.
            PdfSharp.Fonts.GlobalFontSettings.FontResolver = new PdfSharp.Snippets.Font.FailsafeFontResolver();

            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new formMain());
        }
    }
}
