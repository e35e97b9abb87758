/*
 * Runs Program.exe under mono with a base64-encoded UTF-8 payload after the logoexcelinterface:
 * prefix. It then checks the printed stub calls: the workbook opens once, and each range is set
 * before its sheet is activated.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Text;
using Xunit;

namespace TalreTor.Tests
{
    public class Module1Tests
    {
        [Fact]
        public void LinkFillsCellsOnTheirSheets()
        {
            // GetTempFileName creates an empty file, so the stub's File.Exists check passes for
            // this workbook path.
            var book = Path.GetTempFileName();
            var data = book + "||||||||||Sheet1||||||||A1||||||||Grüße|||||||||Data||||||||B2:C3||||||||42";
            var start = new ProcessStartInfo("mono", "Program.exe logoexcelinterface:" + Convert.ToBase64String(Encoding.UTF8.GetBytes(data)))
            {
                WorkingDirectory = AppDomain.CurrentDomain.BaseDirectory,
                UseShellExecute = false,
                RedirectStandardOutput = true,
                StandardOutputEncoding = Encoding.UTF8
            };
            // LANG and the UTF-8 output encoding keep Grüße intact through the child's console.
            start.EnvironmentVariables["LANG"] = "C.UTF-8";
            using (var program = Process.Start(start))
            {
                var output = program.StandardOutput.ReadToEnd();
                program.WaitForExit();
                Assert.Equal(new[] { "Open " + book, "Sheet1!A1 = Grüße", "Activate Sheet1", "Data!B2:C3 = 42", "Activate Data" },
                    output.TrimEnd('\n').Split('\n'));
            }
            File.Delete(book);
        }
    }
}
