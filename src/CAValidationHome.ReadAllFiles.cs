/*
 * Sorts the XML files listed in the form into two groups by the templateId roots in each document,
 * then validates each group with its own routine. A first pass reads every listed file, skips
 * those that fail the XML check, loads the rest into the shared parser and records each one's
 * type. A second pass re-reads the MU2 files and then the MU3 files and validates them while a
 * progress bar advances. Finally the form's report collections are handed to a new results window.
 */
using System;
using System.Windows.Forms;
using System.IO;
using System.Collections.Generic;

namespace CancerCDAValidationTool {
    public partial class CAValidationHome : Form {
        /// <summary>
        /// Reads every ClinicalDocument templateId root from the document last loaded into the
        /// parser and returns "MU2" or "MU3" for the known roots. If a document holds both, the
        /// later match overwrites the earlier one. With no match, or when GetRepeats reports zero
        /// or less, it returns an empty string.
        /// </summary>
        public string CheckValidationType()
        {
            string valtype = string.Empty;
            string path = string.Empty;
            string val = string.Empty;
            
            path = "ClinicalDocument/templateId/@root";
            path = _myParser.DecorateXPathWithNameSpace(path, "urn");
            int repeats = _myParser.GetRepeats(path);
            if (repeats > 0)
            {
                // The bound is inclusive, so indexes 0 through repeats are each passed to
                // GetValue.
                for (int i = 0; i <= repeats; i++)
                {
                    val = _myParser.GetValue(path, i);
                    if(val == "1.3.6.1.4.1.19376.1.7.3.1.1.14.1")
                    {
                        valtype = "MU2";
                    }
                    else if(val == "2.16.840.1.113883.10.13.1")
                    {
                        valtype = "MU3";
                    }
                }
             }
        
            return valtype;
            
        }

        /// <summary>
        /// Classifies all listed files first and validates only afterwards, so the common tables
        /// are set up once before any validation runs.
        /// </summary>
        public void ReadAllFiles()
        {
            string sFileName = string.Empty;
            string sFileNameWithExt = string.Empty;
            bool isValidXML = false;
            List<string> mu2FileList = new List<string>();
            List<string> mu3FileList = new List<string>();
            
            int stage = 1;
            
            try
            {
                //List of common tables used across the validation
                InitializeCommonValidationTables();
                
                stage = 2;
                lblPBar.Visible = true;
                pBar1.Visible = true;
                //set maximum allowed value
                pBar1.Minimum = 1;
                // The bar only advances for files placed in one of the two lists, so skipped or
                // unrecognised files leave it short of Maximum.
                pBar1.Maximum = listFiles.Items.Count;
                //set start value for progress bar
                pBar1.Value = 1;
                //set increment amount
                pBar1.Step = 1;

                //loop through the ListBox and read each file and validate it
                foreach (Object item in listFiles.Items)
                {
                    sFileName = item.ToString();
                    // Keeps the text after the last backslash, e.g. "C:\data\a.xml" gives "a.xml".
                    // A name with no backslash is kept whole. A path ending in a backslash gives
                    // "" and is skipped.
                    sFileNameWithExt = sFileName.Substring(sFileName.LastIndexOf('\\') + 1);
                    
                    string sXMLTxt = string.Empty;
                    if (sFileNameWithExt != "")
                    {
                        using (StreamReader sr = new StreamReader(sFileName))
                        {
                            sXMLTxt = sr.ReadToEnd();
                            sr.Close();
                        }
                        //check whether the given XML document is valid xml
                        isValidXML = IsValidXML(sXMLTxt);
                        
                        // if xml file is valid then check MU2 or MU3
                        if (isValidXML)
                        {
                            // CheckValidationType reads from the parser, so this Read must come
                            // first. It sets the validationType field, which afterwards holds the
                            // last classified file's result.
                            _myParser.Read(sFileName);
                            // check the validation type
                            validationType = CheckValidationType();
                            if (validationType == "MU2")
                            {
                                mu2FileList.Add(sFileName);
                            }
                            else if (validationType == "MU3")
                            {
                                mu3FileList.Add(sFileName);
                            }
                        }                            
                    }                    
                }
                stage = 3;

                // Files are opened again here. A file deleted since classification is skipped but
                // still advances the bar.
                foreach (string fileName in mu2FileList)
                {
                    if (File.Exists(fileName))
                    {
                        using (StreamReader sr = new StreamReader(fileName))
                        {
                            string sXMLTxt = sr.ReadToEnd();
                            sr.Close();
                            validateMU2Xml(sXMLTxt, fileName, "");
                        }

                    }
                    pBar1.PerformStep();
                }
                stage = 4;

                foreach (string fileName in mu3FileList)
                {
                    if (File.Exists(fileName))
                    {
                        using (StreamReader sr = new StreamReader(fileName))
                        {
                            string sXMLTxt = sr.ReadToEnd();
                            sr.Close();
                            validateMU3Xml(sXMLTxt, fileName, "");
                        }
                    }
                    pBar1.PerformStep();
                }

                stage = 5;
                
                pBar1.Visible = false;
                lblPBar.Visible = false;

                // The view gets the form's report tables as they stand after both validation
                // passes.
                ValidationView valView = new ValidationView(htFileReportSummary, htFileValidationReport, dtValidationGrid, htUnprocessedFiles, htReportSummaryWithLevels, dtProviderNameAndNPI);
                stage = 6;

                valView.Show();
                
            }
            catch (Exception ex)
            {
                // Any exception ends the whole run at that point, so no results window is shown.
                MessageBox.Show("Error in ReadAllFiles - " + ex.ToString());
            }
        }
    }
}
