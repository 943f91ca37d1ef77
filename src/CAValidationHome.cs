/*
 * A Windows Forms screen for choosing CDA XML documents to check. The user picks a file, a whole
 * folder, the sample folder or pasted text, and each mode shows or hides the list, text area and
 * buttons to match. Chosen paths build up in the file list, and the raw text of a listed document
 * can be opened in the message area. Two methods read XPath mapping rows from Access database
 * tables into CDAMapTable objects. The last used folder and file locations are kept in application
 * settings, which are written to disk only when the form closes.
 */
using System;
using System.Collections;
using System.IO;
using System.Windows.Forms;
using System.Data.OleDb;
using System.Data;

namespace CancerCDAValidationTool
{
    public partial class CAValidationHome : System.Windows.Forms.Form
    {
        /// <summary>
        /// Jet 4.0 OLE DB connection to a local Access .mdb file; Share Deny None lets other
        /// processes open the file at the same time. Both XPath loaders build their adapters from
        /// this string.
        /// </summary>
        string connString = @"Provider=Microsoft.Jet.OLEDB.4.0;Data Source=C:\RegPlus\CDAValidationPlus\MDBS\Cancer_Validation.mdb;User Id=admin;Password=;Mode=Share Deny None;Persist Security Info=False;";

        public CDAXPath _myParser = new CDAXPath();
        private ValidationTable _dsValidation;
        /// <summary>
        /// Holds the row object most recently built by GetXPathsFromDB. Each loop pass assigns a
        /// new instance, so every list entry is a distinct object, and afterwards this field points
        /// at the last row's entry.
        /// </summary>
        CDAMapTable _objCDAMap;
        CDAMapTable _objCDAMap_mu3;
        DataTable dtErrorLevels = new DataTable();
        DataTable dtProviderNameAndNPI = new DataTable();
        Hashtable htDuplicates;
        DataTable dtValidationSummary;
        Hashtable htFileReportSummary;
        Hashtable htReportSummaryWithLevels;
        Hashtable htFileValidationReport; //to hold file validation report
        Hashtable htUnprocessedFiles;
        DataTable dtValidationGrid;
        string validationType = string.Empty;
        private string _sourceFolder = string.Empty;
        /// <summary>
        /// Fixed report root, with one subfolder beneath it for each kind of outcome.
        /// </summary>
        private string _reportFolder = @"C:\RegPlus\CDAValidationPlus\Reports";
        private string _folderErrors = @"C:\RegPlus\CDAValidationPlus\Reports\Errors";
        private string _folderNoErrors = @"C:\RegPlus\CDAValidationPlus\Reports\Success";
        private string _folderNonProcessed = @"C:\RegPlus\CDAValidationPlus\Reports\Unprocessed_Files";
        private string _folderWarnings = @"C:\RegPlus\CDAValidationPlus\Reports\Warning_Info_Only";
        ArrayList alUnprocessed;
        ArrayList alProcessedWithErrors;
        ArrayList alProcessedNoErrors;
        ArrayList alProcessedWithWarnings;
        int countMissing = 0, countIV = 0, countNF = 0, countPhone = 0, countNPI = 0, countSSN = 0, countOID = 0, countCR = 0, countDate = 0,
                countTotal = 0,  countDouble =0, countError =0, countCritical=0, countWarning=0,countInfo =0;
        // A US telephone number of ten digits, as an HL7 telecom value ("tel:+1(217)555-0101") or plain.
        private const string patternPhone = @"^(tel:)?(\+?1[-. ]?)?\(?\d{3}\)?[-. ]?\d{3}[-. ]?\d{4}$";
        DataSet dsExcelSource = null;

        private System.Windows.Forms.ProgressBar pBar1;
        private System.Windows.Forms.TextBox txtMessageDisplayArea;
        private System.Windows.Forms.Button btnClose;
        private System.Windows.Forms.Label lblPBar;
        private System.Windows.Forms.Label lblFolderOption;
        private System.Windows.Forms.RadioButton radioFolder;
        private System.Windows.Forms.ListBox listFiles;
        private System.Windows.Forms.Panel panelRadiobtn;
        private System.Windows.Forms.RadioButton radioSampleMessage;
        private System.Windows.Forms.RadioButton radioCopyPaste;
        private System.Windows.Forms.RadioButton radioUploadFile;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Label lblTxtAreaHeader;
        private System.Windows.Forms.Button btnClear;
        private System.Windows.Forms.Button btnValidate;
        private System.Windows.Forms.Button btnRawMessage;
        private System.Windows.Forms.Button btnUpload;
        private System.Windows.Forms.FolderBrowserDialog folderBrowserDialog1;
        private System.Windows.Forms.OpenFileDialog openFileDialog1;
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// InitializeComponent must run first because CAValidationHome_Load sets properties on the
        /// controls it creates. The load method is called directly here rather than through the
        /// Form.Load event.
        /// </summary>
        public CAValidationHome()
        {
            InitializeComponent();
            CAValidationHome_Load();
        }

        /// <summary>
        /// Starts the form in single-file upload mode, with the list and Upload button shown and
        /// the raw-message button hidden.
        /// </summary>
        private void CAValidationHome_Load()
        {
            radioUploadFile.Checked = true;
            listFiles.Visible = true;
            btnUpload.Visible = true;           
            btnRawMessage.Visible = false;
        } 

        /// <summary>
        /// The handler does not test Checked, so the same reset runs whether this button was just
        /// checked or unchecked. Either way the list and the pasted text are emptied.
        /// </summary>
        private void radioUploadFile_CheckedChanged(object sender, EventArgs e)
        {
            listFiles.Visible = true;
            btnUpload.Visible = true;
            lblTxtAreaHeader.Visible = false;
            txtMessageDisplayArea.Visible = false;
            txtMessageDisplayArea.Text = "";
            lblFolderOption.Visible = true;            
            btnRawMessage.Visible = false;
            listFiles.Items.Clear();

        }

        /// <summary>
        /// Uses the same layout as upload mode. The difference lies in btnUpload_Click, which opens
        /// a folder browser when this button is checked.
        /// </summary>
        private void radioFolder_CheckedChanged(object sender, EventArgs e)
        {
            lblTxtAreaHeader.Visible = false;
            btnUpload.Visible = true;
            txtMessageDisplayArea.Visible = false;
            txtMessageDisplayArea.Text = "";
            lblFolderOption.Visible = true;
            listFiles.Visible = true;
            btnRawMessage.Visible = false;
            listFiles.Items.Clear();
        }

        /// <summary>
        /// Paste mode shows the text area and hides the list and Upload button. Unlike the other
        /// modes, it leaves any text already in the area in place.
        /// </summary>
        private void radioCopyPaste_CheckedChanged(object sender, EventArgs e)
        {
            btnUpload.Visible = false;
            lblTxtAreaHeader.Visible = true;
            txtMessageDisplayArea.Visible = true;
            btnValidate.Visible = true;  
            btnRawMessage.Visible = false;
            lblFolderOption.Visible = false;
            listFiles.Visible = false;
            listFiles.Items.Clear();


        }

        private void radioSampleMessage_CheckedChanged(object sender, EventArgs e)
        {
            btnUpload.Visible = true;
            lblTxtAreaHeader.Visible = false;
            txtMessageDisplayArea.Visible = false;
            txtMessageDisplayArea.Text = "";
            lblFolderOption.Visible = false;
            listFiles.Visible = true;
            btnRawMessage.Visible = false;

            // Returns full paths of every file directly in the sample folder, of any extension,
            // and throws if the folder does not exist. No Contains check is made before AddRange,
            // unlike the upload paths.
            string[] sFiles = Directory.GetFiles(@"C:\RegPlus\CDAValidationPlus\IMPORTS\Samples");
            listFiles.Items.AddRange(sFiles); 
           
            btnValidate.Enabled = true;
        }

        /// <summary>
        /// Fills the list according to the selected mode; in any other mode the click does nothing.
        /// Saved locations are only set in memory here and are persisted by the FormClosing
        /// handler.
        /// </summary>
        private void btnUpload_Click(object sender, EventArgs e)
        {
            if (radioFolder.Checked)
            {
                // Opens the browser at the folder remembered from the last folder choice.
                folderBrowserDialog1.SelectedPath = Properties.Settings.Default.btnFolderPath;

                DialogResult folderResult = folderBrowserDialog1.ShowDialog();
                string extension = string.Empty;
                if (folderResult == DialogResult.OK)
                {
                    DirectoryInfo dir = new DirectoryInfo(folderBrowserDialog1.SelectedPath);
                    _sourceFolder = dir.FullName;
                    // Only files directly in the chosen folder are read, not subfolders.
                    FileInfo[] fi = dir.GetFiles();
                    Properties.Settings.Default.btnFolderPath = folderBrowserDialog1.SelectedPath;

                    foreach (FileInfo fileInf in fi)
                    {
                        // The extension is the text after the last dot, compared lowercased.
                        // "Report.XML" gives "XML", then "xml", and is listed. A name with no dot
                        // gives LastIndexOf -1 and Substring(0), so the whole name is compared.
                        extension = fileInf.Name;
                        extension = extension.Substring(extension.LastIndexOf('.') + 1);
                        if (extension.ToLower() == "xml")
                        {
                            // Duplicate check is an exact string match on the full path, so the
                            // same folder can be chosen again without repeating entries.
                            if (!listFiles.Items.Contains(_sourceFolder + "\\" + fileInf.Name))
                            {
                                listFiles.Items.Add(_sourceFolder + "\\" + fileInf.Name);
                            }
                            // Validate is enabled only when at least one .xml file is found.
                            btnRawMessage.Visible = false;
                            btnValidate.Enabled = true;
                        }
                    }
                }

            }
            else if (radioUploadFile.Checked)
            {
                //Openfile dialog
                openFileDialog1.FileName = "";
                // Several files can be picked at once, and FileNames returns all of them.
                openFileDialog1.Multiselect = true;
                openFileDialog1.Title = "Open CDA Message XML files";
                openFileDialog1.Filter = "XML Files|*.xml";
                openFileDialog1.InitialDirectory = Properties.Settings.Default.btnFilePath;
                openFileDialog1.CheckFileExists = true;
                openFileDialog1.CheckPathExists = true;

                // Show the Dialog.
                DialogResult result = openFileDialog1.ShowDialog();
                // If the user clicked OK in the dialog and
                // a .xml file was selected, upload it.
                if (result == DialogResult.OK)
                {
                    try
                    {
                        foreach (string file in openFileDialog1.FileNames)
                        {
                            if (!listFiles.Items.Contains(file))
                            {
                                listFiles.Items.Add(file);  
                            }
                        }    

                        //save the path to the default settings . When reopend , the default folder opened is same as saved.
                        Properties.Settings.Default.btnFilePath = Path.GetDirectoryName(openFileDialog1.FileName);

                        btnRawMessage.Visible = false;
                        btnValidate.Enabled = true;
                    }
                    catch (IOException)
                    {
                    }
                }       
            }           
        }

        /// <summary>
        /// Reads every row of CDAMAP_MU2 into one CDAMapTable per row, in the order the adapter
        /// returns them. Fill opens and closes the connection itself. ToString turns DBNull values
        /// into empty strings, and a missing column name throws. An empty table yields an empty
        /// list.
        /// </summary>
        private ArrayList GetXPathsFromDB()
        {
            OleDbDataAdapter adapter = new OleDbDataAdapter();
            adapter.SelectCommand = new OleDbCommand();
            adapter.SelectCommand.Connection = new OleDbConnection(connString);
            adapter.SelectCommand.CommandText = "Select * from CDAMAP_MU2 ";
            adapter.SelectCommand.CommandType = CommandType.Text;

            DataSet dsXPath = new DataSet();
            adapter.Fill(dsXPath);

            DataTable dtXPath = dsXPath.Tables[0];

            ArrayList alXpath = new ArrayList();
            if (dtXPath.Rows.Count > 0)
                for (int i = 0; i < dtXPath.Rows.Count; i++)
                {
                    _objCDAMap = new CDAMapTable();
                    _objCDAMap.ID = dtXPath.Rows[i]["ID"].ToString();
                    _objCDAMap.XPATH = dtXPath.Rows[i]["XPATH"].ToString();
                    _objCDAMap.Label = dtXPath.Rows[i]["LABEL"].ToString();
                    _objCDAMap.ValidValues = dtXPath.Rows[i]["VALIDVALUES"].ToString();
                    _objCDAMap.ErrorMessage = dtXPath.Rows[i]["ERRORMESSAGE"].ToString();
                    _objCDAMap.ErrorType = dtXPath.Rows[i]["ERRORTYPE"].ToString();
                    _objCDAMap.ErrorLevel = dtXPath.Rows[i]["ERRORLEVEL"].ToString();
                    _objCDAMap.LabelValidation = dtXPath.Rows[i]["LABELFORVALIDATION"].ToString();
                    _objCDAMap.ValueSetOID = dtXPath.Rows[i]["VALUESETOID"].ToString();
                    _objCDAMap.SectionName = dtXPath.Rows[i]["SECTIONNAME"].ToString();
                    alXpath.Add(_objCDAMap);
                }

            return alXpath;
        }

        /// <summary>
        /// Identical to GetXPathsFromDB except for the table read, CDAMAP_MU3, and the field that
        /// keeps the last row object.
        /// </summary>
        private ArrayList GetXPathsFromDB_mu3()
        {
            OleDbDataAdapter adapter = new OleDbDataAdapter();
            adapter.SelectCommand = new OleDbCommand();
            adapter.SelectCommand.Connection = new OleDbConnection(connString);
            adapter.SelectCommand.CommandText = "Select * from CDAMAP_MU3 ";
            adapter.SelectCommand.CommandType = CommandType.Text;

            DataSet dsXPath = new DataSet();
            adapter.Fill(dsXPath);

            DataTable dtXPath = dsXPath.Tables[0];

            ArrayList alXpath = new ArrayList();
            if (dtXPath.Rows.Count > 0)
                for (int i = 0; i < dtXPath.Rows.Count; i++)
                {
                    _objCDAMap_mu3 = new CDAMapTable();
                    _objCDAMap_mu3.ID = dtXPath.Rows[i]["ID"].ToString();
                    _objCDAMap_mu3.XPATH = dtXPath.Rows[i]["XPATH"].ToString();
                    _objCDAMap_mu3.Label = dtXPath.Rows[i]["LABEL"].ToString();
                    _objCDAMap_mu3.ValidValues = dtXPath.Rows[i]["VALIDVALUES"].ToString();
                    _objCDAMap_mu3.ErrorMessage = dtXPath.Rows[i]["ERRORMESSAGE"].ToString();
                    _objCDAMap_mu3.ErrorType = dtXPath.Rows[i]["ERRORTYPE"].ToString();
                    _objCDAMap_mu3.ErrorLevel = dtXPath.Rows[i]["ERRORLEVEL"].ToString();
                    _objCDAMap_mu3.LabelValidation = dtXPath.Rows[i]["LABELFORVALIDATION"].ToString();
                    _objCDAMap_mu3.ValueSetOID = dtXPath.Rows[i]["VALUESETOID"].ToString();
                    _objCDAMap_mu3.SectionName = dtXPath.Rows[i]["SECTIONNAME"].ToString();
                    alXpath.Add(_objCDAMap_mu3);
                }

            return alXpath;
        }

        /// <summary>
        /// Empties the list and text area only; the selected mode and the visibility of controls
        /// stay as they are.
        /// </summary>
        private void btnClear_Click(object sender, EventArgs e)
        {
            listFiles.Items.Clear();
            txtMessageDisplayArea.Text = "";
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Shows the text of the document selected in the list in the message area.
        /// </summary>
        private void btnRawMessage_Click(object sender, EventArgs e)
        {
            // Reads the whole file at the selected path, which throws if the file has been moved
            // or deleted. The list stays hidden until a mode handler makes it visible again.
            if (listFiles.SelectedItem != null)
            {
                txtMessageDisplayArea.Text = File.ReadAllText(listFiles.SelectedItem.ToString());
                listFiles.Visible = false;
                txtMessageDisplayArea.Visible = true;
            }
        }

        /// <summary>
        /// Writes the btnFolderPath and btnFilePath values set during uploads. Without this call,
        /// the remembered locations last only for the current session.
        /// </summary>
        private void CAValidationHome_FormClosing(object sender, FormClosingEventArgs e)
        {
            Properties.Settings.Default.Save();
        }
    }
}
