/*
 * The constructor takes the result tables of a run, binds the document list and provider table
 * directly, fills the unprocessed list from the hashtable's values, and shows the first document.
 * After that, each selection change in the document grid looks up the three per-document tables by
 * the row's "CDA Document Name" and rebinds the lower grids. Controls are built in code by
 * InitializeComponent.
 */
using System;
using System.Collections;
using System.Data;
using System.Windows.Forms;

namespace CancerCDAValidationTool
{
    /// <summary>
    /// The results of one validation run: a row per document; choosing a row shows that
    /// document's error report, error summary and error level counts (the hashtables are keyed by
    /// the document's path). The unprocessed documents and the provider names and NPIs are shown
    /// below.
    /// </summary>
    public class ValidationView : Form
    {
        private Hashtable _htFileReportSummary;
        private Hashtable _htFileValidationReport;
        private Hashtable _htReportSummaryWithLevels;

        private System.Windows.Forms.DataGridView gridDocuments;
        private System.Windows.Forms.DataGridView gridErrorReport;
        private System.Windows.Forms.DataGridView gridErrorSummary;
        private System.Windows.Forms.DataGridView gridErrorLevels;
        private System.Windows.Forms.DataGridView gridProviders;
        private System.Windows.Forms.ListBox listUnprocessed;

        public ValidationView(Hashtable htFileReportSummary, Hashtable htFileValidationReport, DataTable dtValidationGrid,
            Hashtable htUnprocessedFiles, Hashtable htReportSummaryWithLevels, DataTable dtProviderNameAndNPI)
        {
            _htFileReportSummary = htFileReportSummary;
            _htFileValidationReport = htFileValidationReport;
            _htReportSummaryWithLevels = htReportSummaryWithLevels;
            // InitializeComponent must run before the DataSource assignments, because the grids
            // are null until it creates them.
            InitializeComponent();

            gridDocuments.DataSource = dtValidationGrid;
            gridProviders.DataSource = dtProviderNameAndNPI;
            foreach (DictionaryEntry entry in htUnprocessedFiles)
            {
                // Hashtable enumeration order is not fixed, so this list may not follow the order
                // in which the documents were read.
                listUnprocessed.Items.Add(entry.Value.ToString());
            }
            // With no validated rows an empty name is passed, which clears all three report grids.
            ShowDocument(dtValidationGrid.Rows.Count > 0 ? dtValidationGrid.Rows[0]["CDA Document Name"].ToString() : "");
        }

        /// <summary>
        /// Shows the error report, error summary and level counts of the document at this path.
        /// </summary>
        public void ShowDocument(string documentName)
        {
            // A Hashtable lookup with an unknown key returns null, so a path missing from one
            // table clears that grid instead of throwing.
            gridErrorReport.DataSource = _htFileValidationReport[documentName];
            gridErrorSummary.DataSource = _htFileReportSummary[documentName];
            gridErrorLevels.DataSource = _htReportSummaryWithLevels[documentName];
        }

        private void gridDocuments_SelectionChanged(object sender, EventArgs e)
        {
            if (gridDocuments.CurrentRow != null && gridDocuments.CurrentRow.DataBoundItem is DataRowView)
            {
                ShowDocument(((DataRowView)gridDocuments.CurrentRow.DataBoundItem)["CDA Document Name"].ToString());
            }
        }

        private DataGridView NewGrid(string name, int x, int y, int width, int height)
        {
            DataGridView grid = new DataGridView();
            grid.Name = name;
            grid.Location = new System.Drawing.Point(x, y);
            grid.Size = new System.Drawing.Size(width, height);
            grid.ReadOnly = true;
            grid.AllowUserToAddRows = false;
            grid.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.AllCells;
            this.Controls.Add(grid);
            return grid;
        }

        private void NewLabel(string text, int x, int y)
        {
            Label label = new Label();
            label.AutoSize = true;
            label.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold);
            label.Location = new System.Drawing.Point(x, y);
            label.Text = text;
            this.Controls.Add(label);
        }

        /// <summary>
        /// Controls sit at fixed pixel positions on a 1084 by 869 client area; SuspendLayout and
        /// ResumeLayout bracket the additions so layout runs once at the end.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            NewLabel("Validated CDA documents (choose one to see its report):", 12, 9);
            this.gridDocuments = NewGrid("gridDocuments", 12, 30, 1060, 160);
            this.gridDocuments.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            this.gridDocuments.MultiSelect = false;
            this.gridDocuments.SelectionChanged += new System.EventHandler(this.gridDocuments_SelectionChanged);
            NewLabel("Error report:", 12, 198);
            this.gridErrorReport = NewGrid("gridErrorReport", 12, 219, 1060, 230);
            NewLabel("Error summary:", 12, 457);
            this.gridErrorSummary = NewGrid("gridErrorSummary", 12, 478, 300, 230);
            NewLabel("Error levels:", 324, 457);
            this.gridErrorLevels = NewGrid("gridErrorLevels", 324, 478, 440, 230);
            NewLabel("Unprocessed documents:", 776, 457);
            this.listUnprocessed = new System.Windows.Forms.ListBox();
            this.listUnprocessed.Name = "listUnprocessed";
            this.listUnprocessed.Location = new System.Drawing.Point(776, 478);
            this.listUnprocessed.Size = new System.Drawing.Size(296, 230);
            this.Controls.Add(this.listUnprocessed);
            NewLabel("Provider names and NPIs:", 12, 716);
            this.gridProviders = NewGrid("gridProviders", 12, 737, 1060, 120);
            this.ClientSize = new System.Drawing.Size(1084, 869);
            this.Name = "ValidationView";
            this.Text = "CDA Validation Results";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
