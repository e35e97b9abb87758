/*
 * Reads a "logoexcelinterface:" URI from the first command-line argument, Base64-decodes it as
 * UTF-8 and parses it into a workbook path and a list of cell writes. It opens that workbook in a
 * visible Excel instance and writes each value into a range on a worksheet, both named by the
 * write. Any error ends the run in a message box.
 */
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;
using System;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Text;
using System.Text.RegularExpressions;

namespace TalreTor
{
    [StandardModule]
    internal sealed class Module1
    {
        [STAThread]
        public static void Main()
        {
            try
            {
                // Decode the URI and split it into parts
                var input = decode64(Strings.Replace(Environment.GetCommandLineArgs()[1], "logoexcelinterface:", ""));
                // Ten pipes separate the path from the writes, for example
                // "C:\a.xlsx||||||||||Sheet1||||||||A1||||||||5".
                var splits = Regex.Split(input, @"\|\|\|\|\|\|\|\|\|\|");
                // Nine pipes separate writes, so this split runs only after the ten-pipe split.
                var cellQueries = Regex.Split(RuntimeHelpers.GetObjectValue(RuntimeHelpers.GetObjectValue(splits[1])) + "", @"\|\|\|\|\|\|\|\|\|");
                var workbookPath = RuntimeHelpers.GetObjectValue(RuntimeHelpers.GetObjectValue(splits[0])) + "";

                // Open the excel instance
                var excelApp = new Microsoft.Office.Interop.Excel.ApplicationClass();
                excelApp.DisplayAlerts = false;
                excelApp.Visible = true;
                var workbook = excelApp.Workbooks.Open(workbookPath);

                // Go through the queries and execute them
                foreach (string queryEntry in cellQueries)
                {
                    // Eight pipes separate sheet name, range address and value; fewer than three
                    // fields throws.
                    var query = Regex.Split(RuntimeHelpers.GetObjectValue(queryEntry) + "", @"\|\|\|\|\|\|\|\|");
                    var worksheet = (Microsoft.Office.Interop.Excel.Worksheet)workbook.Worksheets[RuntimeHelpers.GetObjectValue(RuntimeHelpers.GetObjectValue(query[0]))];
                    // The value is written as the decoded string.
                    worksheet.get_Range((string)RuntimeHelpers.GetObjectValue(query[1])).set_Value(System.Reflection.Missing.Value, RuntimeHelpers.GetObjectValue(query[2]));
                    ((Microsoft.Office.Interop.Excel._Worksheet)worksheet).Activate();
                }
            }
            catch (Exception ex)
            {
                Exception z = ex;
                // Also reached when no argument is given or the input is not valid Base64.
                Interaction.MsgBox(z.ToString(), MsgBoxStyle.OkOnly);
            }
        }

        private static string decode64(string str)
        {
            return Encoding.UTF8.GetString(Convert.FromBase64String(str));
        }
    }
}
