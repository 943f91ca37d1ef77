/*
 * Tests drive the validation window by setting its private controls, found by field name, and
 * clicking its buttons. They then check the forms it opens, the DataTables bound to their grids,
 * and the report files written under the installed layout. Every fact follows the same order:
 * choose an input mode, supply a document through the list or the text box, click Validate, then
 * inspect what opened.
 */
using System;
using System.Data;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;
using static CancerCDAValidationTool.Tests.TestSupport;

namespace CancerCDAValidationTool.Tests
{
    /// <summary>
    /// The window's jobs through its own handlers. The file and folder dialogs cannot be driven
    /// here, so documents are listed as the folder and sample modes list them.
    /// </summary>
    public class WindowTests : IDisposable
    {
        /// <summary>
        /// xUnit builds a new class instance for each fact, so every test starts with its own
        /// freshly shown window.
        /// </summary>
        private readonly CAValidationHome home;

        public WindowTests()
        {
            home = new CAValidationHome();
            home.Show();
        }

        /// <summary>
        /// xUnit calls Dispose after each fact.
        /// </summary>
        public void Dispose()
        {
            CloseOtherForms();
        }

        /// <summary>
        /// Reads a private field of the window by its exact field name, so renaming a control
        /// breaks every lookup that uses it.
        /// </summary>
        private T Control<T>(string name)
        {
            return Field<T>(home, name);
        }

        [Fact]
        public void ValidatingTheSampleDocumentsShowsTheResultsWindowAndFilesTheReports()
        {
            string root = InstallLayout("MU2 Valid Cancer CDA Document", "MU2 Cancer CDA Document with Errors", "MU3 Cancer CDA Document");
            // Only checking the sample option fills listFiles here, so the three installed samples
            // must appear without any dialog.
            Control<RadioButton>("radioSampleMessage").Checked = true;
            Assert.Equal(3, Control<ListBox>("listFiles").Items.Count);

            Control<Button>("btnValidate").PerformClick();

            // The predicate accepts any open ValidationView.
            ValidationView view = OpenForm<ValidationView>(f => true);
            DataGridView documents = Field<DataGridView>(view, "gridDocuments");
            Assert.Equal(3, documents.Rows.Count);
            DataTable grid = (DataTable)documents.DataSource;
            // DataTable.Select treats * as a LIKE wildcard, and Single fails if no row or more
            // than one row matches.
            DataRow faulty = grid.Select("[CDA Document Name] LIKE '*with Errors.xml'").Single();
            // Skip(1) drops the document-name column, so the cells that follow are compared in
            // column order as strings.
            Assert.Equal(new object[] { "Processed", "21", "1", "8", "8", "4", "2" }, faulty.ItemArray.Skip(1).ToArray());
            Assert.Equal("3", grid.Select("[CDA Document Name] LIKE '*MU3*'").Single()["MUVersion"]);

            // The document name is passed exactly as stored in the grid, and the detail grids are
            // read only after this call.
            view.ShowDocument(faulty["CDA Document Name"].ToString());
            Assert.Equal(21, ((DataTable)Field<DataGridView>(view, "gridErrorReport").DataSource).Rows.Count);
            // The summary's 'Total Errors' row must agree with the 21 rows in the error report.
            Assert.Equal("21", ((DataTable)Field<DataGridView>(view, "gridErrorSummary").DataSource).Select("ErrorType = 'Total Errors'").Single()["ErrorCount"]);
            Assert.Equal(9, ((DataTable)Field<DataGridView>(view, "gridErrorLevels").DataSource).Rows.Count);
            Assert.Equal(7, ((DataTable)Field<DataGridView>(view, "gridProviders").DataSource).Rows.Count);

            // Reports are filed into Errors, Success or Warning_Info_Only, and the document name
            // plus its MU version forms each report's file name.
            string reports = Path.Combine(root, "Reports");
            Assert.True(File.Exists(Path.Combine(reports, "Errors", "MU2 Cancer CDA Document with Errors_MU2_Report.xlsx")));
            Assert.True(File.Exists(Path.Combine(reports, "Success", "MU2 Valid Cancer CDA Document_MU2_XMLReport.xml")));
            Assert.True(File.Exists(Path.Combine(reports, "Warning_Info_Only", "MU3 Cancer CDA Document_MU3_Report.xlsx")));
            Assert.True(File.Exists(Path.Combine(reports, "Warning_Info_Only", "MU3 Cancer CDA Document.xml")));
        }

        [Fact]
        public void ValidatingAPastedDocumentShowsItsReport()
        {
            Control<RadioButton>("radioCopyPaste").Checked = true;
            Control<TextBox>("txtMessageDisplayArea").Text = Sample("MU2 Cancer CDA Document with Errors");

            Control<Button>("btnValidate").PerformClick();

            // The report form is found by its caption, and Controls.Find with true also searches
            // nested child controls by Name.
            Form report = OpenForm<Form>(f => f.Text == "CDA Validation Report");
            DataGridView summary = (DataGridView)report.Controls.Find("ErrorSummary", true).Single();
            DataGridView errors = (DataGridView)report.Controls.Find("ErrorReport", true).Single();
            Assert.Equal("21", ((DataTable)summary.DataSource).Select("ErrorType = 'Total Errors'").Single()["ErrorCount"]);
            Assert.Equal(21, ((DataTable)errors.DataSource).Rows.Count);
        }

        [Fact]
        public void ValidateWithoutADocumentOrWithTextThatIsNotXmlOnlyShowsAMessage()
        {
            // With no mode chosen and no document listed, Validate should only show this prompt.
            Assert.Equal(new[] { "Please select a CDA document to validate" },
                MessagesOf(() => Control<Button>("btnValidate").PerformClick()));

            Control<RadioButton>("radioCopyPaste").Checked = true;
            // An unclosed root element is not well-formed XML.
            Control<TextBox>("txtMessageDisplayArea").Text = "<ClinicalDocument>";
            Assert.Equal(new[] { "Invalid XML" }, MessagesOf(() => Control<Button>("btnValidate").PerformClick()));
            // Only the home window may remain open, so no report form was created.
            Assert.Single(Application.OpenForms.Cast<Form>());
        }

        [Fact]
        public void ClearEmptiesTheListAndTheTextAndRawMessageShowsTheSelectedDocument()
        {
            string document = Write(NewFolder(), "document.xml", Valid);
            ListBox list = Control<ListBox>("listFiles");
            TextBox text = Control<TextBox>("txtMessageDisplayArea");
            list.Items.Add(document);
            list.SelectedIndex = 0;

            // The handler is invoked through reflection with a null sender, so it must not depend
            // on the sender.
            typeof(CAValidationHome).GetMethod("btnRawMessage_Click", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic)
                .Invoke(home, new object[] { null, EventArgs.Empty });
            Assert.Equal(Valid, text.Text);
            Assert.True(text.Visible);

            Control<Button>("btnClear").PerformClick();
            Assert.Empty(list.Items);
            Assert.Equal("", text.Text);
        }

        [Fact]
        public void CloseClosesTheWindowAndSavesTheFoldersLastChosen()
        {
            string folder = NewFolder();
            Properties.Settings.Default.btnFolderPath = folder;

            Control<Button>("btnClose").PerformClick();

            Assert.True(home.IsDisposed);
            // Reload rereads the stored settings, so this passes only if Close saved the folder
            // value set above.
            Properties.Settings.Default.Reload();
            Assert.Equal(folder, Properties.Settings.Default.btnFolderPath);
        }
    }
}
