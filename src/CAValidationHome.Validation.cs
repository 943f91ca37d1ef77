using System;
using System.Collections;
using System.Data;
using System.Data.OleDb;
using System.Globalization;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using System.Xml;
using Stimulsoft.Report;

namespace CancerCDAValidationTool
{
    public partial class CAValidationHome : Form
    {
        public bool IsValidXML(string xml)
        {
            try
            {
                new XmlDocument().LoadXml(xml);
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// Makes the result holders of one run; every validate call of the run adds to them.
        /// </summary>
        public void InitializeCommonValidationTables()
        {
            htFileReportSummary = new Hashtable();
            htFileValidationReport = new Hashtable();
            htUnprocessedFiles = new Hashtable();
            htReportSummaryWithLevels = new Hashtable();

            dtValidationGrid = new DataTable("ValidationGrid");
            foreach (string column in new string[] { "CDA Document Name", "Status", "Total", "Number Of Critical Errors", "Number Of Errors", "Number Of Warnings", "Number Of Info", "MUVersion" })
                dtValidationGrid.Columns.Add(column, typeof(string));

            dtProviderNameAndNPI = new DataTable("ProviderNameAndNPI");
            foreach (string column in new string[] { "Data Element", "Name", "NPI Number" })
                dtProviderNameAndNPI.Columns.Add(column, typeof(string));
        }

        /// <summary>
        /// True for an HL7 date or date/time: yyyyMMdd, optionally HHmm or HHmmss, optionally a
        /// +/-zzzz offset, that is a real calendar date and time.
        /// </summary>
        public bool ValidateDate(string value)
        {
            Match match = Regex.Match(value ?? "", @"^(\d{8})(\d{4}|\d{6})?([+-]\d{4})?$");
            DateTime date;
            return match.Success && DateTime.TryParseExact(match.Groups[1].Value + (match.Groups[2].Value + "000000").Substring(0, 6),
                "yyyyMMddHHmmss", CultureInfo.InvariantCulture, DateTimeStyles.None, out date);
        }

        /// <summary>
        /// True when the value is a code in one of the named code tables.
        /// </summary>
        public bool CheckValueInDB(string[] tables, string value)
        {
            foreach (string table in tables)
            {
                if (CheckValueInDBTable(table, value))
                    return true;
            }
            return false;
        }

        /// <summary>
        /// True when the value is a code (column CODE) of the named code table.
        /// </summary>
        public bool CheckValueInDBTable(string table, string value)
        {
            OleDbDataAdapter adapter = new OleDbDataAdapter();
            adapter.SelectCommand = new OleDbCommand();
            adapter.SelectCommand.Connection = new OleDbConnection(connString);
            adapter.SelectCommand.CommandText = "Select CODE from " + table.Trim() + " where CODE = ?";
            adapter.SelectCommand.CommandType = CommandType.Text;
            adapter.SelectCommand.Parameters.AddWithValue("CODE", value);

            DataSet dsCodes = new DataSet();
            adapter.Fill(dsCodes);
            return dsCodes.Tables[0].Rows.Count > 0;
        }

        /// <summary>
        /// Takes the findings counted twice off the "Total Errors" row.
        /// </summary>
        private DataTable UpdateErrorSummaryTable(DataTable dtSummary)
        {
            foreach (DataRow row in dtSummary.Select("ErrorType = 'Total Errors'"))
                row["ErrorCount"] = (Convert.ToInt32(row["ErrorCount"]) - countDouble).ToString();
            return dtSummary;
        }

        /// <summary>
        /// Shows the report of one document: its error summary and its error report.
        /// </summary>
        private void ShowReport(DataTable dtErrors, DataTable dtSummary, string errorSummary)
        {
            StiReport report = new StiReport();
            report.RegData("ErrorSummary", dtSummary);
            report.RegData("ErrorReport", dtErrors);
            report.ReportName = errorSummary == "" ? "CDA Validation Report" : errorSummary;
            report.Show();
        }

        private void btnValidate_Click(object sender, EventArgs e)
        {
            if (radioCopyPaste.Checked && txtMessageDisplayArea.Text != "")
            {
                string xml = txtMessageDisplayArea.Text;
                if (!IsValidXML(xml))
                {
                    MessageBox.Show("Invalid XML");
                    return;
                }
                _myParser.ReadXML(xml);
                string type = CheckValidationType();
                InitializeCommonValidationTables();
                if (type == "MU2")
                    validateMU2Xml(xml, "");
                else if (type == "MU3")
                    validateMU3Xml(xml, "");
                else
                    MessageBox.Show("The document is neither an MU2 nor an MU3 cancer CDA document");
            }
            else if (!radioCopyPaste.Checked && listFiles.Items.Count > 0)
            {
                ReadAllFiles();
            }
            else
            {
                MessageBox.Show("Please select a CDA document to validate");
            }
        }
    }
}
