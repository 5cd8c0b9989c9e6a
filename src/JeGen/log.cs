/*
 * Appends one timestamped line per call to a log file under the application settings folder, and
 * shows an error message box rather than throwing when the write fails.
 */
using System;
using System.IO;
using System.Windows.Forms;

namespace JeGen
{
    class log
    {
        public void logMessage(string messageText)
        {
            string dataPath = Path.Combine(globalvariables.appSettingsFolder, globalvariables.logfilePath);
            try
            {
                // true opens in append mode, creating the file if absent.
                using (StreamWriter sw = new StreamWriter(dataPath, true))
                {
                    sw.WriteLine(DateTime.Now.ToString() + " : " + messageText);
                    sw.Flush();
                    sw.Close();
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("Log file írás sikertelen : " + dataPath + " Ex:" + ex.Message, "Hiba", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
    }
}
