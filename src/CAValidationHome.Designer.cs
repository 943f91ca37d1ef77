using System.Windows.Forms;

namespace CancerCDAValidationTool
{
    public partial class CAValidationHome : Form
    {
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The paste area and the file list share the same spot at (26, 164). The paste area starts
        /// hidden, so the file list shows first.
        /// </summary>
        void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CAValidationHome));
            this.pBar1 = new System.Windows.Forms.ProgressBar();
            txtMessageDisplayArea = new System.Windows.Forms.TextBox();
            this.btnClose = new System.Windows.Forms.Button();
            this.lblPBar = new System.Windows.Forms.Label();
            this.lblFolderOption = new System.Windows.Forms.Label();
            this.radioFolder = new System.Windows.Forms.RadioButton();
            this.listFiles = new System.Windows.Forms.ListBox();
            this.panelRadiobtn = new System.Windows.Forms.Panel();
            this.radioSampleMessage = new System.Windows.Forms.RadioButton();
            this.radioCopyPaste = new System.Windows.Forms.RadioButton();
            this.radioUploadFile = new System.Windows.Forms.RadioButton();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.lblTxtAreaHeader = new System.Windows.Forms.Label();
            this.btnClear = new System.Windows.Forms.Button();
            this.btnValidate = new System.Windows.Forms.Button();
            this.btnRawMessage = new System.Windows.Forms.Button();
            this.btnUpload = new System.Windows.Forms.Button();
            this.folderBrowserDialog1 = new System.Windows.Forms.FolderBrowserDialog();
            this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
            this.panelRadiobtn.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // pBar1
            // 
            this.pBar1.Location = new System.Drawing.Point(661, 118);
            this.pBar1.Name = "pBar1";
            this.pBar1.Size = new System.Drawing.Size(101, 23);
            this.pBar1.Style = System.Windows.Forms.ProgressBarStyle.Continuous;
            this.pBar1.TabIndex = 11;
            this.pBar1.Visible = false;
            // 
            // txtMessageDisplayArea
            // 
            txtMessageDisplayArea.Location = new System.Drawing.Point(26, 164);
            txtMessageDisplayArea.MaxLength = 999999999;
            txtMessageDisplayArea.Multiline = true;
            txtMessageDisplayArea.Name = "txtMessageDisplayArea";
            txtMessageDisplayArea.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            txtMessageDisplayArea.Size = new System.Drawing.Size(835, 318);
            txtMessageDisplayArea.TabIndex = 3;
            txtMessageDisplayArea.Visible = false;
            // 
            // btnClose
            // 
            this.btnClose.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnClose.Location = new System.Drawing.Point(897, 670);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(128, 30);
            this.btnClose.TabIndex = 11;
            this.btnClose.Text = "Close";
            this.btnClose.UseVisualStyleBackColor = true;
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // lblPBar
            // 
            this.lblPBar.AutoSize = true;
            this.lblPBar.Location = new System.Drawing.Point(768, 124);
            this.lblPBar.MaximumSize = new System.Drawing.Size(100, 30);
            this.lblPBar.Name = "lblPBar";
            this.lblPBar.Size = new System.Drawing.Size(73, 15);
            this.lblPBar.TabIndex = 12;
            this.lblPBar.Text = "processing..";
            this.lblPBar.Visible = false;
            // 
            // lblFolderOption
            // 
            this.lblFolderOption.AutoSize = true;
            this.lblFolderOption.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblFolderOption.Location = new System.Drawing.Point(26, 132);
            this.lblFolderOption.Name = "lblFolderOption";
            this.lblFolderOption.Size = new System.Drawing.Size(300, 15);
            this.lblFolderOption.TabIndex = 9;
            this.lblFolderOption.Text = "List of cancer CDA documents to be validated:";
            // 
            // radioFolder
            // 
            this.radioFolder.AutoSize = true;
            this.radioFolder.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.radioFolder.Location = new System.Drawing.Point(359, 5);
            this.radioFolder.Name = "radioFolder";
            this.radioFolder.Size = new System.Drawing.Size(161, 19);
            this.radioFolder.TabIndex = 3;
            this.radioFolder.TabStop = true;
            this.radioFolder.Text = "Select a folder to validate";
            this.radioFolder.UseVisualStyleBackColor = true;
            this.radioFolder.CheckedChanged += new System.EventHandler(this.radioFolder_CheckedChanged);
            // 
            // listFiles
            // 
            this.listFiles.FormattingEnabled = true;
            this.listFiles.ItemHeight = 15;
            this.listFiles.Location = new System.Drawing.Point(26, 164);
            this.listFiles.Name = "listFiles";
            this.listFiles.ScrollAlwaysVisible = true;
            this.listFiles.Size = new System.Drawing.Size(832, 319);
            this.listFiles.TabIndex = 8;
            // 
            // panelRadiobtn
            // 
            this.panelRadiobtn.Controls.Add(this.radioFolder);
            this.panelRadiobtn.Controls.Add(this.radioSampleMessage);
            this.panelRadiobtn.Controls.Add(this.radioCopyPaste);
            this.panelRadiobtn.Controls.Add(this.radioUploadFile);
            this.panelRadiobtn.Location = new System.Drawing.Point(26, 52);
            this.panelRadiobtn.Name = "panelRadiobtn";
            this.panelRadiobtn.Size = new System.Drawing.Size(581, 67);
            this.panelRadiobtn.TabIndex = 2;
            // 
            // radioSampleMessage
            // 
            this.radioSampleMessage.AutoSize = true;
            this.radioSampleMessage.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.radioSampleMessage.Location = new System.Drawing.Point(359, 30);
            this.radioSampleMessage.Name = "radioSampleMessage";
            this.radioSampleMessage.Size = new System.Drawing.Size(217, 19);
            this.radioSampleMessage.TabIndex = 2;
            this.radioSampleMessage.TabStop = true;
            this.radioSampleMessage.Text = "Sample CDA documents to validate";
            this.radioSampleMessage.UseVisualStyleBackColor = true;
            this.radioSampleMessage.CheckedChanged += new System.EventHandler(this.radioSampleMessage_CheckedChanged);
            // 
            // radioCopyPaste
            // 
            this.radioCopyPaste.AutoSize = true;
            this.radioCopyPaste.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.radioCopyPaste.Location = new System.Drawing.Point(43, 33);
            this.radioCopyPaste.Name = "radioCopyPaste";
            this.radioCopyPaste.Size = new System.Drawing.Size(262, 19);
            this.radioCopyPaste.TabIndex = 1;
            this.radioCopyPaste.TabStop = true;
            this.radioCopyPaste.Text = "Copy and paste a CDA document to validate";
            this.radioCopyPaste.UseVisualStyleBackColor = true;
            this.radioCopyPaste.CheckedChanged += new System.EventHandler(this.radioCopyPaste_CheckedChanged);
            // 
            // radioUploadFile
            // 
            this.radioUploadFile.AutoSize = true;
            this.radioUploadFile.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.radioUploadFile.Location = new System.Drawing.Point(43, 5);
            this.radioUploadFile.Name = "radioUploadFile";
            this.radioUploadFile.Size = new System.Drawing.Size(310, 19);
            this.radioUploadFile.TabIndex = 0;
            this.radioUploadFile.TabStop = true;
            this.radioUploadFile.Text = "Select a document or multiple documents to validate";
            this.radioUploadFile.UseVisualStyleBackColor = true;
            this.radioUploadFile.CheckedChanged += new System.EventHandler(this.radioUploadFile_CheckedChanged);
            // 
            // groupBox1
            // 
            this.groupBox1.BackColor = System.Drawing.SystemColors.Control;
            this.groupBox1.Controls.Add(this.pBar1);
            this.groupBox1.Controls.Add(txtMessageDisplayArea);
            this.groupBox1.Controls.Add(this.lblPBar);
            this.groupBox1.Controls.Add(this.listFiles);
            this.groupBox1.Controls.Add(this.lblFolderOption);
            this.groupBox1.Controls.Add(this.panelRadiobtn);
            this.groupBox1.Controls.Add(this.lblTxtAreaHeader);
            this.groupBox1.Controls.Add(this.btnClear);
            this.groupBox1.Controls.Add(this.btnValidate);
            this.groupBox1.Controls.Add(this.btnRawMessage);
            this.groupBox1.Controls.Add(this.btnUpload);
            this.groupBox1.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.groupBox1.Location = new System.Drawing.Point(30, 42);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(1032, 611);
            this.groupBox1.TabIndex = 10;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Validate Cancer CDA Document";
            // 
            // lblTxtAreaHeader
            // 
            this.lblTxtAreaHeader.AutoSize = true;
            this.lblTxtAreaHeader.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblTxtAreaHeader.Location = new System.Drawing.Point(25, 132);
            this.lblTxtAreaHeader.Name = "lblTxtAreaHeader";
            this.lblTxtAreaHeader.Size = new System.Drawing.Size(319, 15);
            this.lblTxtAreaHeader.TabIndex = 6;
            this.lblTxtAreaHeader.Text = "Paste a CDA document into the message window";
            this.lblTxtAreaHeader.Visible = false;
            // 
            // btnClear
            // 
            this.btnClear.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnClear.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnClear.Location = new System.Drawing.Point(867, 246);
            this.btnClear.Name = "btnClear";
            this.btnClear.Size = new System.Drawing.Size(128, 30);
            this.btnClear.TabIndex = 7;
            this.btnClear.Text = "Clear";
            this.btnClear.UseVisualStyleBackColor = true;
            this.btnClear.Click += new System.EventHandler(this.btnClear_Click);
            // 
            // btnValidate
            // 
            this.btnValidate.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnValidate.AutoSize = true;
            this.btnValidate.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnValidate.Location = new System.Drawing.Point(867, 206);
            this.btnValidate.Name = "btnValidate";
            this.btnValidate.Size = new System.Drawing.Size(128, 30);
            this.btnValidate.TabIndex = 1;
            this.btnValidate.Text = "Validate";
            this.btnValidate.UseVisualStyleBackColor = true;
            this.btnValidate.Click += new System.EventHandler(this.btnValidate_Click);
            // 
            // btnRawMessage
            // 
            this.btnRawMessage.AutoSize = true;
            this.btnRawMessage.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnRawMessage.Location = new System.Drawing.Point(658, 51);
            this.btnRawMessage.Name = "btnRawMessage";
            this.btnRawMessage.Size = new System.Drawing.Size(157, 30);
            this.btnRawMessage.TabIndex = 0;
            this.btnRawMessage.Text = "View Raw Message";
            this.btnRawMessage.UseVisualStyleBackColor = true;
            this.btnRawMessage.Visible = false;
            this.btnRawMessage.Click += new System.EventHandler(this.btnRawMessage_Click);
            // 
            // btnUpload
            // 
            this.btnUpload.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnUpload.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnUpload.Location = new System.Drawing.Point(868, 164);
            this.btnUpload.Name = "btnUpload";
            this.btnUpload.Size = new System.Drawing.Size(128, 30);
            this.btnUpload.TabIndex = 5;
            this.btnUpload.Text = "Browse";
            this.btnUpload.UseVisualStyleBackColor = true;
            this.btnUpload.Visible = false;
            this.btnUpload.Click += new System.EventHandler(this.btnUpload_Click);
            // 
            // openFileDialog1
            // 
            this.openFileDialog1.InitialDirectory = "C:\\RegPlus\\CDAValidationPlus\\Imports";
            // 
            // CAValidationHome
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1093, 742);
            this.Controls.Add(this.btnClose);
            this.Controls.Add(this.groupBox1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "CAValidationHome";
            this.Text = "CDA Validation Plus";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.CAValidationHome_FormClosing);
            this.panelRadiobtn.ResumeLayout(false);
            this.panelRadiobtn.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.ResumeLayout(false);

        }

    }
}
