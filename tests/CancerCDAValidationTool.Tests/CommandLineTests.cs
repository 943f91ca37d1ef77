/*
 * Calls the private static Program.Main through RunMain with "command=", "import=" and "reports="
 * arguments and checks the captured console text. Validating one document, or each file of an
 * import folder, must file the reports and the moved document under a result folder inside the
 * reports path. A missing reports or import path must be answered with a message that names the
 * path as supplied.
 */
using System.IO;
using System.Windows.Forms;
using Xunit;
using static CancerCDAValidationTool.Tests.TestSupport;

namespace CancerCDAValidationTool.Tests
{
    public class CommandLineTests
    {
        [Fact]
        public void ValidatesOneDocumentIntoTheReportsFolderForItsResult()
        {
            string reports = NewFolder();
            string document = Write(NewFolder(), "faulty.xml", Sample("MU2 Cancer CDA Document with Errors"));

            // RunMain swaps Console.Out for a StringWriter during the call and restores it
            // afterwards, so output holds everything Main printed.
            string output = RunMain("command=validate", "import=" + document, "reports=" + reports);

            Assert.Contains("Processing file: " + document, output);
            Assert.Contains("Processed file: " + document, output);
            string errors = Path.Combine(reports, "Errors");
            // Report names are built from the document's base name, the generation and the report
            // kind, so faulty.xml gives faulty_MU2_Report.xlsx and faulty_MU2_XMLReport.xml under
            // Errors.
            Assert.True(File.Exists(Path.Combine(errors, "faulty_MU2_Report.xlsx")));
            Assert.True(File.Exists(Path.Combine(errors, "faulty_MU2_XMLReport.xml")));
            // The document is moved unchanged: its copy under Errors matches the sample, and the
            // import path no longer holds it.
            Assert.Equal(Sample("MU2 Cancer CDA Document with Errors"), File.ReadAllText(Path.Combine(errors, "faulty.xml")));
            Assert.False(File.Exists(document));
        }

        [Fact]
        public void ValidatesEveryFileOfAFolderAndLogsTheOneThatFails()
        {
            string reports = NewFolder();
            string import = NewFolder();
            Write(import, "clean.xml", Valid);
            Write(import, "mu3.xml", Sample("MU3 Cancer CDA Document"));
            // A text file and a file without an extension sit beside the two documents, so the
            // test can show how names without an .xml extension are handled.
            Write(import, "notes.txt", "not a document");
            Write(import, "noextension", Valid);
            // Error.log sits in a Log folder beside the executable and can grow across runs, so
            // its length before this run lets the last assertion look only at the text this run
            // appended.
            string log = Path.Combine(Path.GetDirectoryName(Application.ExecutablePath), "Log", "Error.log");
            long logLength = File.Exists(log) ? new FileInfo(log).Length : 0;

            string output = RunMain("command=validate", "import=" + import, "reports=" + reports);

            Assert.True(File.Exists(Path.Combine(reports, "Success", "clean_MU2_XMLReport.xml")));
            // The MU3 sample is named with MU3 and gives only a warning, so its reports and the
            // document land in Warning_Info_Only.
            Assert.True(File.Exists(Path.Combine(reports, "Warning_Info_Only", "mu3_MU3_Report.xlsx")));
            Assert.True(File.Exists(Path.Combine(reports, "Warning_Info_Only", "mu3.xml")));
            // notes.txt is reported as processed, while noextension holds the valid document and
            // is still reported as an error, both on the console and in the log.
            Assert.Contains("Processed file: " + Path.Combine(import, "notes.txt"), output);
            Assert.Contains("Error processing file: " + Path.Combine(import, "noextension"), output);
            Assert.Contains("Error processing file: " + Path.Combine(import, "noextension"), File.ReadAllText(log).Substring((int)logLength));
        }

        [Fact]
        public void AnswersAMissingReportsOrImportFolderWithItsMessage()
        {
            string missing = Path.Combine(NewFolder(), "missing");

            Assert.Contains("Reports path does not exist. Supplied Reports path = " + missing,
                RunMain("command=validate", "import=" + NewFolder(), "reports=" + missing));
            Assert.Contains("Import path does not exist. Supplied Import path = " + missing,
                RunMain("command=validate", "import=" + missing, "reports=" + NewFolder()));
        }
    }
}
