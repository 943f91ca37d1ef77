using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;

namespace CancerCDAValidationTool
{
    public partial class CAValidationHome
    {
        /// <summary>
        /// Validate XML against its CDA template
        /// </summary>
        public void validateMU2Xml(String xml, String xmlFileName, String ReportsPath = "")
        {
            validateMUXml(xml, xmlFileName, ReportsPath, "2");
        }

        /// <summary>
        /// Validate XML against its CDA template, with the rows of CDAMAP_MU3
        /// </summary>
        public void validateMU3Xml(String xml, String xmlFileName, String ReportsPath = "")
        {
            validateMUXml(xml, xmlFileName, ReportsPath, "3");
        }

        /// <summary>
        /// The validation of both generations: muVersion ("2" or "3") chooses the CDAMAP table,
        /// the report names (_MU2, _MU3) and the MUVersion of the grid row.
        /// </summary>
        private void validateMUXml(String xml, String xmlFileName, String ReportsPath, String muVersion)
        {
            if (ReportsPath != "")
                _reportFolder = ReportsPath;

            string xmlFileNameWithOutPath = string.Empty;
            DataTable dtErrorSummary = null;
            DataTable dtReport = null;
            htDuplicates = new Hashtable();
            Hashtable htIgnorePhone = new Hashtable();
            Hashtable htTobeConsolidated = new Hashtable();
            Hashtable htNormalMissing = new Hashtable();
            Hashtable htCriticalDate = new Hashtable();
            Hashtable htModerateMissing = new Hashtable();
            Hashtable htModerateSSN = new Hashtable();
            Hashtable htModeratePhone = new Hashtable();
            Hashtable htErrorPhone = new Hashtable();
            Hashtable htNormalOID = new Hashtable();
            Hashtable htCancerReportability = new Hashtable();
            Hashtable htNormalIV = new Hashtable();
            Hashtable htErrorOID = new Hashtable();
            Hashtable htErrorNPI = new Hashtable();
            Hashtable htNormalNPI = new Hashtable();
            Hashtable htModerateDate = new Hashtable();
            ArrayList alXPath = new ArrayList();
            bool isValueInDB = false;

            string label = string.Empty;

            DataRow drCode = null;
            string[] aLabelValidation = null;
            string[] aValidValuesSplit = null;
            string[] aErrorMessage = null;
            string[] aValidOIDs = null;
            string[] aValidValuesTables = null;
            string[] aValidValues = null;
            string[] aErrorMessageParts = null;
            string[] aCodeParts = null;

            string errorMessage = string.Empty;
            string validOIDList = string.Empty;

            validationType = string.Empty;
            countMissing = countIV = countNF = countPhone = countSSN = countOID = countDate = countTotal = 0;
            countCR = countCritical = countError = countWarning = countInfo = 0;

            dtErrorLevels = new DataTable("ErrorSummaryWithLevels");
            dtErrorLevels.Columns.Add("Error Type", typeof(string));
            dtErrorLevels.Columns.Add("Total", typeof(int));
            dtErrorLevels.Columns.Add("Critical", typeof(int));
            dtErrorLevels.Columns.Add("Error", typeof(int));
            dtErrorLevels.Columns.Add("Warning", typeof(int));
            dtErrorLevels.Columns.Add("Info", typeof(int));

            alXPath = muVersion == "3" ? GetXPathsFromDB_mu3() : GetXPathsFromDB();
            _dsValidation = new ValidationTable();

            DataRow drGrid = null;
            alProcessedNoErrors = new ArrayList();
            alProcessedWithErrors = new ArrayList();
            alUnprocessed = new ArrayList();
            alProcessedWithWarnings = new ArrayList();
            bool isValid = false;
            dsExcelSource = new DataSet();
            countMissing = countDate = countIV = countNF = countPhone = countSSN = countNPI = countOID = countCR = countTotal = 0;
            drGrid = dtValidationGrid.NewRow();

            if (xmlFileName != "")
                xmlFileNameWithOutPath = xmlFileName.Substring(xmlFileName.LastIndexOf('\\') + 1);

            xmlFileNameWithOutPath = Path.GetFileNameWithoutExtension(xmlFileNameWithOutPath) + "_MU" + muVersion + Path.GetExtension(xmlFileNameWithOutPath);

            dtReport = new DataTable("ErrorReport");
            dtReport.Columns.Add("Error Type", typeof(string));
            dtReport.Columns.Add("Data Element", typeof(string));
            dtReport.Columns.Add("Error Message", typeof(string));
            dtReport.Columns.Add("Error Level", typeof(string));
            dtReport.Columns.Add("XPath", typeof(string));

            dtReport.Rows.Clear();
            DataRow dr = null;
            DataRow drSummaryError = null;
            DataRow drReport = null;
            string dataColumn = string.Empty;
            string translationXPath = string.Empty;
            string dataCol = string.Empty;
            string xmlStr = xml;

            if (xmlFileName != "")
            {
                if (File.Exists(xmlFileName))
                {
                    using (System.IO.StreamReader sr = new System.IO.StreamReader(xmlFileName))
                    {
                        xmlStr = sr.ReadToEnd();
                    }
                }
            }

            isValid = IsValidXML(xmlStr);

            if (isValid)
            {
                _myParser.ReadXML(xmlStr);

                Hashtable htLocalNPI;
                string nfAttribute, attribute;
                int nfSearch, nfLast;
                string telecomValue, telecomUseValue, telecomExtraValue;
                int totalErrors;

                #region Categorize CDAMapTables Retrieved from Database

                foreach (CDAMapTable cdaMapObj in alXPath)
                {
                    if (cdaMapObj.ErrorType == "Missing required field|Invalid Value" || cdaMapObj.ErrorType == "Missing required field|Invalid Value|Null Flavor")
                    {
                        htTobeConsolidated.Add(cdaMapObj.ID, cdaMapObj);
                    }
                    else if (cdaMapObj.ErrorType == "Missing required field" || cdaMapObj.ErrorType == "Missing required field|Null Flavor" || cdaMapObj.ErrorType == "Critical: Missing required field|Null Flavor")
                    {
                        htNormalMissing.Add(cdaMapObj.ID, cdaMapObj);
                    }
                    else if (cdaMapObj.ErrorType == "Critical: Missing required field|Null Flavor|Date formatting")
                    {
                        htCriticalDate.Add(cdaMapObj.ID, cdaMapObj);
                    }
                    else if (cdaMapObj.ErrorType == "Missing required field|Date formatting")
                    {
                        htModerateMissing.Add(cdaMapObj.ID, cdaMapObj);
                    }
                    else if (cdaMapObj.ErrorType == "NPI number formatting")
                    {
                        htErrorNPI.Add(cdaMapObj.ID, cdaMapObj);
                    }
                    else if (cdaMapObj.ErrorType == "Missing required field|NPI number formatting" || cdaMapObj.ErrorType == "Critical: Missing required field|Null Flavor|NPI number formatting" || cdaMapObj.ErrorType == "Missing required field|Null Flavor|NPI number formatting")
                    {
                        htNormalNPI.Add(cdaMapObj.ID, cdaMapObj);
                    }
                    else if (cdaMapObj.ErrorType == "Missing required field|Social Security number formatting")
                    {
                        htModerateSSN.Add(cdaMapObj.ID, cdaMapObj);
                    }
                    else if (cdaMapObj.ErrorType == "Missing required field|Telephone number formatting")
                    {
                        htModeratePhone.Add(cdaMapObj.ID, cdaMapObj);
                    }
                    else if (cdaMapObj.ErrorType == "Telephone number formatting")
                    {
                        htErrorPhone.Add(cdaMapObj.ID, cdaMapObj);
                    }
                    else if (cdaMapObj.ErrorType == "Invalid Code System OID|Invalid Value")
                    {
                        htNormalOID.Add(cdaMapObj.ID, cdaMapObj);
                    }
                    else if (cdaMapObj.ErrorType == "Invalid Code System OID")
                    {
                        htErrorOID.Add(cdaMapObj.ID, cdaMapObj);
                    }
                    else if (cdaMapObj.ErrorType == "Invalid Value")
                    {
                        htNormalIV.Add(cdaMapObj.ID, cdaMapObj);
                    }
                    else if (cdaMapObj.ErrorType == "Date formatting")
                    {
                        htModerateDate.Add(cdaMapObj.ID, cdaMapObj);
                    }
                    PopulateProviderNameAndNPI(cdaMapObj);
                }

                #endregion

                drGrid["Status"] = EnumValidationStatus.Processed.ToString();

                htIgnorePhone.Clear();

                #region NPI Validation

                htLocalNPI = new Hashtable();
                htLocalNPI.Clear();
                foreach (DictionaryEntry dictEntry in htErrorNPI)
                {
                    CDAMapTable xpathCDA = (CDAMapTable)dictEntry.Value;
                    string tmp = xpathCDA.XPATH;

                    dataColumn = _myParser.DecorateXPathWithNameSpace(tmp, "urn");

                    int repeats = _myParser.GetRepeats(dataColumn);

                    dr = dtReport.NewRow();
                    string errorLevels = xpathCDA.ErrorLevel;
                    List<string> listErrorLevels = new List<string>();
                    string errorErrorLevel = string.Empty;
                    string warnErrorLevel = string.Empty;
                    string patternNPI = @"^[0-9]{10}$";
                    if (errorLevels != string.Empty)
                    {
                        listErrorLevels = errorLevels.Split('|').ToList();
                        if (listErrorLevels.Count > 0) errorErrorLevel = listErrorLevels[0];
                        if (listErrorLevels.Count > 1) errorErrorLevel = listErrorLevels[1];
                        if (listErrorLevels.Count > 2) warnErrorLevel = listErrorLevels[2];
                    }

                    try
                    {
                        dataColumn = _myParser.DecorateXPathWithNameSpace(tmp, "urn");
                        repeats = _myParser.GetRepeats(dataColumn);
                        if (repeats == 0)
                        {
                            dr["Data Element"] = xpathCDA.Label;
                            dr["XPath"] = xpathCDA.XPATH;

                            if ((xpathCDA.ErrorType.ToLower().IndexOf("critical") != -1))
                            {
                                dr["Error Message"] = "Critical Field: " + xpathCDA.Label + " is not present or is structurally incorrect";
                            }
                            else
                            {
                                dr["Error Message"] = xpathCDA.Label + " is not present or is structurally incorrect";
                            }
                            dr["Error Type"] = "Missing required field";
                            dr["Error Level"] = errorErrorLevel;

                            if ((xpathCDA.Label == "Author NPI") || (xpathCDA.Label == "Physician NPI (Encompassing Encounter)") || (xpathCDA.Label == "Physician NPI (Service Event)"))
                            {
                                htLocalNPI.Add(xpathCDA.ID, dr);
                            }
                        }
                        else if (repeats == 1)
                        {
                            dataCol = _myParser.GetValue(dataColumn, 1);
                            if ((dataCol == "") && (dataCol.Length == 0))
                            {
                                dr = dtReport.NewRow();
                                dr["Data Element"] = xpathCDA.Label;
                                dr["XPath"] = xpathCDA.XPATH;
                                if ((xpathCDA.ErrorType.ToLower().IndexOf("critical") != -1))
                                {
                                    dr["Error Message"] = "Critical Field: " + xpathCDA.Label + " is not present or is structurally incorrect";
                                }
                                else
                                {
                                    dr["Error Message"] = xpathCDA.Label + " is not present or is structurally incorrect";
                                }
                                dr["Error Type"] = "Missing required field";
                                dr["Error Level"] = errorErrorLevel;

                                if ((xpathCDA.Label == "Author NPI") || (xpathCDA.Label == "Physician NPI (Encompassing Encounter)") || (xpathCDA.Label == "Physician NPI (Service Event)"))
                                {
                                    htLocalNPI.Add(xpathCDA.ID, dr);
                                }
                            }
                            else
                            {
                                Match m = (Regex.Match(dataCol, patternNPI));
                                if (m.Success)
                                {
                                }
                                else
                                {
                                    dr["Data Element"] = xpathCDA.Label;
                                    dr["XPath"] = xpathCDA.XPATH;
                                    aErrorMessage = xpathCDA.ErrorMessage.Split('|');
                                    errorMessage = xpathCDA.ErrorMessage;
                                    dr["Error Message"] = errorMessage;
                                    dr["Error Type"] = ("NPI number formatting ");
                                    dr["Error Level"] = errorErrorLevel;

                                    if ((xpathCDA.Label == "Author NPI") || (xpathCDA.Label == "Physician NPI (Encompassing Encounter)") || (xpathCDA.Label == "Physician NPI (Service Event)"))
                                    {
                                        htLocalNPI.Add(xpathCDA.ID, dr);
                                    }
                                    else
                                    {
                                        dtReport.Rows.Add(dr);
                                        countNPI++;
                                        AddErrorLevelCount(dr["Error Type"].ToString(), dr["Error Level"].ToString());
                                    }
                                }
                            }
                        }
                        else if (repeats > 1)
                        {
                            for (int i = 1; i <= repeats; i++)
                            {
                                dataCol = _myParser.GetValue(dataColumn, i);
                                dr = dtReport.NewRow();

                                if ((dataCol == "") && (dataCol.Length == 0))
                                {
                                    dr["Data Element"] = xpathCDA.Label;
                                    dr["XPath"] = xpathCDA.XPATH;

                                    if ((xpathCDA.ErrorType.ToLower().IndexOf("critical") != -1))
                                    {
                                        dr["Error Message"] = "Critical Field: " + xpathCDA.Label + " is not present or is structurally incorrect";
                                    }
                                    else
                                    {
                                        dr["Error Message"] = xpathCDA.Label + " is not present or is structurally incorrect";
                                    }

                                    dr["Error Type"] = "Missing required field";
                                    dr["Error Level"] = errorErrorLevel;

                                    if ((xpathCDA.Label == "Author NPI") || (xpathCDA.Label == "Physician NPI (Encompassing Encounter)") || (xpathCDA.Label == "Physician NPI (Service Event)"))
                                    {
                                        htLocalNPI[xpathCDA.ID] = dr;
                                    }
                                }
                                else
                                {
                                    Match m = (Regex.Match(dataCol, patternNPI));
                                    if (m.Success)
                                    {
                                    }
                                    else
                                    {
                                        dr["Data Element"] = xpathCDA.Label;
                                        dr["XPath"] = xpathCDA.XPATH;
                                        aErrorMessage = xpathCDA.ErrorMessage.Split('|');
                                        errorMessage = xpathCDA.ErrorMessage;
                                        dr["Error Message"] = errorMessage;
                                        dr["Error Type"] = ("NPI number formatting ");
                                        dr["Error Level"] = errorErrorLevel;

                                        if ((xpathCDA.Label == "Author NPI") || (xpathCDA.Label == "Physician NPI (Encompassing Encounter)") || (xpathCDA.Label == "Physician NPI (Service Event)"))
                                        {
                                            htLocalNPI[xpathCDA.ID] = dr;
                                        }
                                        else
                                        {
                                            AddErrorLevelCount(dr["Error Type"].ToString(), dr["Error Level"].ToString());
                                            dtReport.Rows.Add(dr);
                                            countNPI++;
                                        }
                                    }
                                }
                            }
                        }
                    }
                    catch (Exception)
                    {

                    }
                }

                //if all three NPI fields are missing - counts 1
                if (htLocalNPI.Count == 3)
                {
                    dr = dtReport.NewRow();
                    dr["Data Element"] = "Author NPI or Physician NPI (Encompassing Encounter) or Physician NPI (Service Event)";
                    dr["XPath"] = "";
                    dr["Error Message"] = "The document does not contain any of the possible physician NPI numbers that map to the NAACCR NPI--Physician—Managing or NPI--Physician--Follow Up items.";
                    dr["Error Type"] = "Missing required field";
                    dr["Error Level"] = "Error";

                    AddErrorLevelCount(dr["Error Type"].ToString(), dr["Error Level"].ToString());
                    dtReport.Rows.Add(dr);
                    countMissing++;
                    htLocalNPI.Clear();
                }

                nfAttribute = string.Empty;
                attribute = string.Empty;
                nfSearch = 0;
                nfLast = 0;
                htLocalNPI.Clear();

                foreach (DictionaryEntry dictEntry in htNormalNPI)
                {
                    CDAMapTable xpathCDA = (CDAMapTable)dictEntry.Value;
                    string tmp = xpathCDA.XPATH;
                    nfSearch = tmp.Length;
                    nfSearch--;
                    nfLast = tmp.LastIndexOf('/');

                    bool isAttribute = false;
                    string patternNPI = @"^[0-9]{10}$";

                    dataColumn = string.Empty;
                    int repeats = 0;
                    errorMessage = string.Empty;

                    string critErrorLevel = string.Empty;
                    string errorErrorLevel = string.Empty;
                    string warnErrorLevel = string.Empty;

                    string errorLevels = xpathCDA.ErrorLevel;
                    List<string> listErrorLevels = new List<string>();
                    if (errorLevels != string.Empty)
                    {
                        listErrorLevels = errorLevels.Split('|').ToList();
                        if (listErrorLevels.Count > 0) critErrorLevel = listErrorLevels[0];
                        if (listErrorLevels.Count > 1) errorErrorLevel = listErrorLevels[1];
                        if (listErrorLevels.Count > 2) warnErrorLevel = listErrorLevels[2];
                    }

                    try
                    {
                        isAttribute = _myParser.IsAttribute(tmp);
                        dataColumn = string.Empty;
                        dataColumn = xpathCDA.XPATH.Substring(0, xpathCDA.XPATH.LastIndexOf('/'));
                        dataColumn = _myParser.DecorateXPathWithNameSpace(dataColumn, "urn");
                        string nfXpath = string.Empty;
                        attribute = string.Empty;
                        nfAttribute = "/@nullFlavor";
                        nfXpath = dataColumn + nfAttribute;

                        if (isAttribute)
                        {
                            repeats = _myParser.GetRepeats(dataColumn);
                            tmp = _myParser.DecorateXPathWithNameSpace(tmp, "urn");
                            if (repeats == 0)
                            {
                                dr = dtReport.NewRow();
                                dr["Data Element"] = xpathCDA.Label;
                                dr["XPath"] = xpathCDA.XPATH;
                                if ((xpathCDA.ErrorType.ToLower().IndexOf("critical") != -1))
                                {
                                    dr["Error Message"] = "Critical Field: " + xpathCDA.Label + " is not present or is structurally incorrect";
                                }
                                else
                                {
                                    dr["Error Message"] = xpathCDA.Label + " is not present or is structurally incorrect";
                                }
                                dr["Error Type"] = "Missing required field";
                                dr["Error Level"] = critErrorLevel;
                                AddErrorLevelCount(dr["Error Type"].ToString(), dr["Error Level"].ToString());
                                dtReport.Rows.Add(dr);
                                countMissing++;
                            }
                            else if (repeats > 0)
                            {
                                for (int i = 1; i <= repeats; i++)
                                {
                                    dataCol = _myParser.GetValue(tmp, i);
                                    if (dataCol == "*INVALID*" || dataCol == "")
                                    {
                                        attribute = _myParser.GetValue(nfXpath, i);
                                        if (attribute != "*INVALID*" && attribute != "")
                                        {
                                            if (xpathCDA.ErrorType != "Missing required field|NPI number formatting" && xpathCDA.ErrorType != "Missing required field|NPI Formatting")
                                            {
                                                drReport = dtReport.NewRow();
                                                drReport["Data Element"] = xpathCDA.Label;
                                                drReport["XPath"] = xpathCDA.XPATH;
                                                aErrorMessage = xpathCDA.ErrorMessage.Split('|');
                                                errorMessage = aErrorMessage[1];
                                                errorMessage = errorMessage.Trim().Substring(0, errorMessage.Length - 19);
                                                drReport["Error Message"] = errorMessage + xpathCDA.Label;
                                                drReport["Error Type"] = "Null Flavor";
                                                drReport["Error Level"] = warnErrorLevel;
                                                AddErrorLevelCount(drReport["Error Type"].ToString(), drReport["Error Level"].ToString());
                                                dtReport.Rows.Add(drReport);
                                                countNF++;
                                                if (!htDuplicates.ContainsKey(xpathCDA.ID))
                                                {
                                                    htDuplicates.Add(xpathCDA.ID, xpathCDA.Label);
                                                }
                                            }
                                        }
                                        else
                                        {
                                            dr = dtReport.NewRow();
                                            dr["Data Element"] = xpathCDA.Label;
                                            dr["XPath"] = xpathCDA.XPATH;
                                            if ((xpathCDA.ErrorType.ToLower().IndexOf("critical") != -1))
                                            {
                                                dr["Error Message"] = "Critical Field: " + xpathCDA.Label + " is not present or is structurally incorrect";
                                            }
                                            else
                                            {
                                                dr["Error Message"] = xpathCDA.Label + " is not present or is structurally incorrect";
                                            }
                                            dr["Error Type"] = "Missing required field";
                                            dr["Error Level"] = critErrorLevel;
                                            AddErrorLevelCount(dr["Error Type"].ToString(), dr["Error Level"].ToString());
                                            dtReport.Rows.Add(dr);
                                            countMissing++;
                                        }
                                    }
                                    else
                                    {
                                        Match m = (Regex.Match(dataCol, patternNPI));
                                        if (m.Success)
                                        {
                                        }
                                        else
                                        {
                                            dr = dtReport.NewRow();
                                            dr["Data Element"] = xpathCDA.Label;
                                            dr["XPath"] = xpathCDA.XPATH;
                                            aErrorMessage = xpathCDA.ErrorMessage.Split('|');
                                            errorMessage = aErrorMessage[2];
                                            dr["Error Message"] = errorMessage;
                                            dr["Error Type"] = ("NPI number formatting ");
                                            dr["Error Level"] = errorErrorLevel;
                                            AddErrorLevelCount(dr["Error Type"].ToString(), dr["Error Level"].ToString());
                                            dtReport.Rows.Add(dr);
                                            countNPI++;
                                        }
                                    }
                                }
                            }
                        }
                    }
                    catch (Exception)
                    {

                    }
                }

                #endregion

                #region Telephone validation

                foreach (DictionaryEntry dictEntry in htModeratePhone)
                {
                    CDAMapTable cdaObj = (CDAMapTable)dictEntry.Value;
                    string xpathWithTable = cdaObj.XPATH;

                    dataColumn = _myParser.DecorateXPathWithNameSpace(xpathWithTable, "urn");

                    int repeats = _myParser.GetRepeats(dataColumn);
                    dr = dtReport.NewRow();
                    aErrorMessageParts = cdaObj.ErrorMessage.Split('|');
                    try
                    {
                        if (repeats == 0)
                        {
                            dr["Data Element"] = cdaObj.Label;
                            dr["XPath"] = cdaObj.XPATH;
                            errorMessage = aErrorMessageParts[0];
                            errorMessage = errorMessage.Substring(20);
                            errorMessage = cdaObj.Label + " " + errorMessage;
                            dr["Error Message"] = errorMessage;
                            dr["Error Type"] = "Missing required field";
                            dr["Error Level"] = cdaObj.ErrorLevel;
                            AddErrorLevelCount(dr["Error Type"].ToString(), dr["Error Level"].ToString());
                            dtReport.Rows.Add(dr);
                            countMissing++;
                        }
                        else
                        {
                            for (int i = 1; i <= repeats; i++)
                            {
                                dataCol = _myParser.GetValue(dataColumn, i);
                                dr = dtReport.NewRow();
                                if (cdaObj.ErrorMessage.IndexOf('|') != -1)
                                {
                                    aErrorMessageParts = cdaObj.ErrorMessage.Split('|');
                                }

                                if (dataCol == "*INVALID*")
                                {
                                    dr["Data Element"] = cdaObj.Label;
                                    dr["XPath"] = cdaObj.XPATH;
                                    errorMessage = aErrorMessageParts[0];
                                    errorMessage = errorMessage.Substring(20);
                                    errorMessage = cdaObj.Label + " " + errorMessage;
                                    dr["Error Message"] = errorMessage;
                                    dr["Error Type"] = "Missing required field";
                                    dr["Error Level"] = cdaObj.ErrorLevel;
                                    AddErrorLevelCount(dr["Error Type"].ToString(), dr["Error Level"].ToString());
                                    dtReport.Rows.Add(dr);
                                    countMissing++;
                                }
                                else if (dataCol.Length < 1 || dataCol == "")
                                {
                                    dr["Data Element"] = cdaObj.Label;
                                    dr["XPath"] = cdaObj.XPATH;
                                    errorMessage = aErrorMessageParts[0];
                                    errorMessage = errorMessage.Substring(20);
                                    errorMessage = cdaObj.Label + " " + errorMessage;
                                    dr["Error Message"] = errorMessage;
                                    dr["Error Type"] = "Missing required field";
                                    dr["Error Level"] = cdaObj.ErrorLevel;
                                    AddErrorLevelCount(dr["Error Type"].ToString(), dr["Error Level"].ToString());
                                    dtReport.Rows.Add(dr);
                                    countMissing++;
                                }
                                else if (!Regex.IsMatch(dataCol, patternPhone))
                                {
                                    dr["Data Element"] = cdaObj.Label;
                                    dr["XPath"] = cdaObj.XPATH;
                                    dr["Error Message"] = aErrorMessageParts[1];
                                    dr["Error Type"] = "Telephone number formatting";
                                    dr["Error Level"] = cdaObj.ErrorLevel;
                                    AddErrorLevelCount(dr["Error Type"].ToString(), dr["Error Level"].ToString());
                                    dtReport.Rows.Add(dr);
                                    countPhone++;
                                }
                            }
                        }
                    }
                    catch (Exception)
                    {

                    }
                }

                foreach (DictionaryEntry dictEntry in htErrorPhone)
                {
                    CDAMapTable cdaObj = (CDAMapTable)dictEntry.Value;
                    dataColumn = _myParser.DecorateXPathWithNameSpace(cdaObj.XPATH, "urn");
                    int repeats = _myParser.GetRepeats(dataColumn);
                    for (int i = 1; i <= repeats; i++)
                    {
                        dataCol = _myParser.GetValue(dataColumn, i);
                        if (!Regex.IsMatch(dataCol, patternPhone))
                        {
                            dr = dtReport.NewRow();
                            dr["Data Element"] = cdaObj.Label;
                            dr["XPath"] = cdaObj.XPATH;
                            dr["Error Message"] = cdaObj.ErrorMessage;
                            dr["Error Type"] = "Telephone number formatting";
                            dr["Error Level"] = cdaObj.ErrorLevel;
                            AddErrorLevelCount(dr["Error Type"].ToString(), dr["Error Level"].ToString());
                            dtReport.Rows.Add(dr);
                            countPhone++;
                        }
                    }
                }

                #endregion

                #region Date validation

                foreach (DictionaryEntry dictEntry in htModerateDate)
                {
                    CDAMapTable cdaObj = new CDAMapTable();
                    bool isAttribute = false;
                    bool isDateValid = false;
                    cdaObj = (CDAMapTable)dictEntry.Value;
                    string xpathWithTable = cdaObj.XPATH;

                    dataColumn = _myParser.DecorateXPathWithNameSpace(xpathWithTable, "urn");

                    int repeats;
                    repeats = _myParser.GetRepeats(dataColumn);

                    if (repeats == 0)
                    {
                        continue;
                    }
                    else
                    {
                        try
                        {
                            for (int i = 1; i <= repeats; i++)
                            {
                                isAttribute = _myParser.IsAttribute(xpathWithTable);

                                dataCol = _myParser.GetValue(dataColumn, i);
                                if (dataCol == "*INVALID*")
                                {
                                    continue;
                                }
                                else if (dataCol == "")
                                {
                                    dr = dtReport.NewRow();
                                    dr["Data Element"] = cdaObj.Label;
                                    dr["XPath"] = cdaObj.XPATH;
                                    dr["Error Message"] = "Date field is empty";
                                    dr["Error Type"] = "Date formatting";
                                    dr["Error Level"] = cdaObj.ErrorLevel;
                                    AddErrorLevelCount(dr["Error Type"].ToString(), dr["Error Level"].ToString());
                                    dtReport.Rows.Add(dr);
                                    countDate++;
                                }
                                else if (dataCol == "UNK" || dataCol == "NA" || dataCol == "NI")
                                {
                                    if (isAttribute) continue;
                                    dr = dtReport.NewRow();
                                    dr["Data Element"] = cdaObj.Label;
                                    dr["XPath"] = cdaObj.XPATH;
                                    dr["Error Message"] = dataCol + ":**Date data element is formatted incorrectly";
                                    dr["Error Type"] = "Date formatting";
                                    dr["Error Level"] = cdaObj.ErrorLevel;
                                    AddErrorLevelCount(dr["Error Type"].ToString(), dr["Error Level"].ToString());
                                    dtReport.Rows.Add(dr);
                                    countDate++;
                                }
                                else
                                {
                                    isDateValid = ValidateDate(dataCol);

                                    if (!isDateValid)
                                    {
                                        dr = dtReport.NewRow();
                                        dr["Data Element"] = cdaObj.Label;
                                        dr["XPath"] = cdaObj.XPATH;
                                        dr["Error Message"] = dataCol + ":**Date data element is formatted incorrectly";
                                        dr["Error Type"] = "Date formatting";
                                        dr["Error Level"] = cdaObj.ErrorLevel;
                                        AddErrorLevelCount(dr["Error Type"].ToString(), dr["Error Level"].ToString());
                                        dtReport.Rows.Add(dr);
                                        countDate++;
                                    }
                                }
                            }
                        }
                        catch (Exception)
                        {

                        }
                    }
                }

                #endregion

                #region SSN validation

                foreach (DictionaryEntry dictEntry in htModerateSSN)
                {
                    CDAMapTable cdaObj = (CDAMapTable)dictEntry.Value;
                    string xpathWithTable = cdaObj.XPATH;

                    dataColumn = _myParser.DecorateXPathWithNameSpace(xpathWithTable, "urn");

                    int repeats = 0;
                    string critErrorLevel = string.Empty;
                    string errorErrorLevel = string.Empty;

                    string errorLevels = cdaObj.ErrorLevel;
                    List<string> listErrorLevels = new List<string>();
                    if (errorLevels != string.Empty)
                    {
                        listErrorLevels = errorLevels.Split('|').ToList();
                        if (listErrorLevels.Count > 0) critErrorLevel = listErrorLevels[0];
                        if (listErrorLevels.Count > 1) errorErrorLevel = listErrorLevels[1];
                    }

                    string patternSSN = @"^(?!000)([0-6]\d{2}|7([0-6]\d|7[012]))([ -]?)(?!00)\d\d\3(?!0000)\d{4}$";
                    string patternSimple = @"^\d{9}$";

                    repeats = _myParser.GetRepeats(dataColumn);

                    if (repeats == 0)
                    {
                        dr = dtReport.NewRow();
                        dr["Data Element"] = cdaObj.Label;
                        dr["XPath"] = cdaObj.XPATH;
                        dr["Error Message"] = cdaObj.Label + " is not present or is structurally incorrect";
                        dr["Error Type"] = "Missing required field";
                        dr["Error Level"] = critErrorLevel;
                        AddErrorLevelCount(dr["Error Type"].ToString(), dr["Error Level"].ToString());
                        dtReport.Rows.Add(dr);
                        countMissing++;
                    }
                    else if (repeats > 0)
                    {
                        try
                        {
                            for (int i = 1; i <= repeats; i++)
                            {
                                dr = dtReport.NewRow();
                                dataCol = _myParser.GetValue(dataColumn, i);
                                if (cdaObj.ErrorMessage.IndexOf('|') != -1)
                                {
                                    aErrorMessageParts = cdaObj.ErrorMessage.Split('|');
                                }

                                if (dataCol == "*INVALID*")
                                {
                                    dr["Data Element"] = cdaObj.Label;
                                    dr["XPath"] = cdaObj.XPATH;
                                    dr["Error Message"] = cdaObj.Label + " is not present or is structurally incorrect";
                                    dr["Error Type"] = "Missing required field";
                                    dr["Error Level"] = critErrorLevel;
                                    AddErrorLevelCount(dr["Error Type"].ToString(), dr["Error Level"].ToString());
                                    dtReport.Rows.Add(dr);
                                    countMissing++;
                                }
                                else if (dataCol.Length < 1 || dataCol == "")
                                {
                                    dr["Data Element"] = cdaObj.Label;
                                    dr["XPath"] = cdaObj.XPATH;
                                    dr["Error Message"] = cdaObj.Label + " is not present or is structurally incorrect";
                                    dr["Error Type"] = "Missing required field";
                                    dr["Error Level"] = critErrorLevel;
                                    AddErrorLevelCount(dr["Error Type"].ToString(), dr["Error Level"].ToString());
                                    dtReport.Rows.Add(dr);
                                    countMissing++;
                                }
                                else
                                {
                                    Match m = (Regex.Match(dataCol, patternSSN));

                                    if (m.Success)
                                    {
                                    }
                                    else
                                    {
                                        m = (Regex.Match(dataCol, patternSimple));
                                        if (m.Success)
                                        { }
                                        else
                                        {
                                            dr["Data Element"] = cdaObj.Label;
                                            dr["XPath"] = cdaObj.XPATH;
                                            dr["Error Message"] = aErrorMessageParts[1].ToString();
                                            dr["Error Type"] = "SSN number formatting";
                                            dr["Error Level"] = errorErrorLevel;
                                            AddErrorLevelCount(dr["Error Type"].ToString(), dr["Error Level"].ToString());
                                            dtReport.Rows.Add(dr);
                                            countSSN++;
                                        }
                                    }
                                }
                            }
                        }
                        catch (Exception)
                        {

                        }
                    }
                }

                #endregion

                #region Missing required field, Invalid Value and Null Flavor validation

                nfAttribute = string.Empty;
                attribute = string.Empty;
                nfSearch = 0;
                nfLast = 0;

                foreach (DictionaryEntry dictEntry in htTobeConsolidated)
                {
                    CDAMapTable cdaObj = (CDAMapTable)dictEntry.Value;
                    string xpathWithTable = cdaObj.XPATH;
                    nfSearch = xpathWithTable.Length;
                    nfSearch--;
                    nfLast = xpathWithTable.LastIndexOf('/');
                    bool isAttribute = false;
                    dataColumn = _myParser.DecorateXPathWithNameSpace(xpathWithTable, "urn");

                    int repeats = 0;
                    errorMessage = string.Empty;

                    string critErrorLevel = string.Empty;
                    string errorErrorLevel = string.Empty;
                    string warnErrorLevel = string.Empty;

                    string errorLevels = cdaObj.ErrorLevel;
                    List<string> listErrorLevels = new List<string>();
                    if (errorLevels != string.Empty)
                    {
                        listErrorLevels = errorLevels.Split('|').ToList();
                        if (listErrorLevels.Count > 0) critErrorLevel = listErrorLevels[0];
                        if (listErrorLevels.Count > 1) errorErrorLevel = listErrorLevels[1];
                        if (listErrorLevels.Count > 2) warnErrorLevel = listErrorLevels[2];
                    }

                    try
                    {
                        xpathWithTable = _myParser.DecorateXPathWithNameSpace(xpathWithTable, "urn");
                        isAttribute = _myParser.IsAttribute(xpathWithTable);
                        dataColumn = string.Empty;
                        translationXPath = string.Empty;
                        nfAttribute = cdaObj.XPATH.Substring(cdaObj.XPATH.LastIndexOf('/'), nfSearch - nfLast);
                        dataColumn = cdaObj.XPATH.Substring(0, cdaObj.XPATH.LastIndexOf('/'));
                        translationXPath = cdaObj.XPATH.Substring(0, cdaObj.XPATH.LastIndexOf('/'));
                        if (isAttribute)
                        {
                            nfAttribute = "/@nullFlavor";
                            dataColumn = dataColumn + nfAttribute;
                        }
                        else
                        {
                            nfAttribute = "/@nullFlavor";
                            dataColumn = cdaObj.XPATH + nfAttribute;
                        }

                        if (dataColumn.EndsWith("code/@nullFlavor") || dataColumn.EndsWith("value/@nullFlavor"))
                        {
                            translationXPath = translationXPath + "/translation/@code";
                            translationXPath = _myParser.DecorateXPathWithNameSpace(translationXPath, "urn");
                            attribute = _myParser.GetValue(translationXPath, 1);
                            if (attribute != "" && attribute.Length > 0 && attribute != "*INVALID*")
                            {
                                dr = dtReport.NewRow();
                                dr["Data Element"] = cdaObj.Label;
                                dr["XPath"] = cdaObj.XPATH;
                                dr["Error Message"] = "Translation Code provided for this data element. May need review";
                                dr["Error Type"] = "Null Flavor";
                                dr["Error Level"] = warnErrorLevel;
                                AddErrorLevelCount(dr["Error Type"].ToString(), dr["Error Level"].ToString());
                                dtReport.Rows.Add(dr);
                                countNF++;
                            }
                            else
                            {
                                dataColumn = _myParser.DecorateXPathWithNameSpace(dataColumn, "urn");
                                repeats = _myParser.GetRepeats(dataColumn);
                                if (repeats == 0)
                                {
                                    attribute = "*INVALID*";
                                }
                                else
                                {
                                    attribute = _myParser.GetValue(dataColumn, 1);
                                }

                                if (attribute.Length < 1 || attribute == "" || attribute == "*INVALID*")
                                {
                                    repeats = 0;
                                    dataColumn = cdaObj.XPATH;
                                    dataColumn = _myParser.DecorateXPathWithNameSpace(dataColumn, "urn");
                                    repeats = _myParser.GetRepeats(dataColumn);
                                    if (repeats == 0)
                                    {
                                        dataCol = "*INVALID*";
                                        dr = dtReport.NewRow();
                                        dr["Data Element"] = cdaObj.Label;
                                        dr["XPath"] = cdaObj.XPATH;
                                        if ((cdaObj.ErrorType.ToLower().IndexOf("critical") != -1))
                                        {
                                            dr["Error Message"] = "Critical Field: " + cdaObj.Label + " is not present or is structurally incorrect";
                                        }
                                        else
                                        {
                                            dr["Error Message"] = cdaObj.Label + " is not present or is structurally incorrect";
                                        }
                                        dr["Error Type"] = "Missing required field";
                                        dr["Error Level"] = critErrorLevel;
                                        AddErrorLevelCount(dr["Error Type"].ToString(), dr["Error Level"].ToString());
                                        dtReport.Rows.Add(dr);
                                        countMissing++;
                                        if (!htDuplicates.ContainsKey(cdaObj.ID))
                                        {
                                            htDuplicates.Add(cdaObj.ID, cdaObj.Label);
                                        }
                                    }
                                    else
                                    {
                                        for (int i = 1; i <= repeats; i++)
                                        {
                                            dataCol = _myParser.GetValue(dataColumn, i);
                                            if (dataCol == "*INVALID*" || dataCol == "")
                                            {
                                                dr = dtReport.NewRow();
                                                dr["Data Element"] = cdaObj.Label;
                                                dr["XPath"] = cdaObj.XPATH;
                                                if ((cdaObj.ErrorType.ToLower().IndexOf("critical") != -1))
                                                {
                                                    dr["Error Message"] = "Critical Field: " + cdaObj.Label + " is not present or is structurally incorrect";
                                                }
                                                else
                                                {
                                                    dr["Error Message"] = cdaObj.Label + " is not present or is structurally incorrect";
                                                }
                                                dr["Error Type"] = "Missing required field";
                                                dr["Error Level"] = critErrorLevel;
                                                AddErrorLevelCount(dr["Error Type"].ToString(), dr["Error Level"].ToString());
                                                dtReport.Rows.Add(dr);
                                                countMissing++;
                                                if (!htDuplicates.ContainsKey(cdaObj.ID))
                                                {
                                                    htDuplicates.Add(cdaObj.ID, cdaObj.Label);
                                                }
                                            }
                                            else if (dataCol.Length > 0)
                                            {
                                                if (cdaObj.ValidValues.Length > 0)
                                                {
                                                    aValidValuesTables = new string[1];
                                                    aValidValuesTables[0] = (cdaObj.ValidValues);
                                                    isValueInDB = CheckValueInDB(aValidValuesTables, dataCol);
                                                    if (!isValueInDB)
                                                    {
                                                        dr = dtReport.NewRow();
                                                        dr["Data Element"] = cdaObj.Label;
                                                        dr["XPath"] = cdaObj.XPATH;
                                                        if (cdaObj.ErrorMessage.IndexOf('|') != -1)
                                                        {
                                                            aErrorMessage = cdaObj.ErrorMessage.Split('|');
                                                            errorMessage = aErrorMessage[1];
                                                            errorMessage = errorMessage.Substring(15);
                                                            errorMessage = dataCol + " " + errorMessage;
                                                            dr["Error Message"] = errorMessage;
                                                        }
                                                        dr["Error Type"] = "Invalid Value";
                                                        dr["Error Level"] = errorErrorLevel;
                                                        AddErrorLevelCount(dr["Error Type"].ToString(), dr["Error Level"].ToString());
                                                        dtReport.Rows.Add(dr);
                                                        countIV++;
                                                        if (!htDuplicates.ContainsKey(cdaObj.ID))
                                                        {
                                                            htDuplicates.Add(cdaObj.ID, cdaObj.Label);
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                                else
                                {
                                    dr = dtReport.NewRow();
                                    dr["Data Element"] = cdaObj.Label;
                                    dr["XPath"] = cdaObj.XPATH;
                                    dr["Error Message"] = "A null flavor is not expected for the required data element " + cdaObj.Label;
                                    dr["Error Type"] = "Null Flavor";
                                    dr["Error Level"] = warnErrorLevel;
                                    AddErrorLevelCount(dr["Error Type"].ToString(), dr["Error Level"].ToString());
                                    dtReport.Rows.Add(dr);
                                    countNF++;
                                    if (!htDuplicates.ContainsKey(cdaObj.ID))
                                    {
                                        htDuplicates.Add(cdaObj.ID, cdaObj.Label);
                                    }
                                }
                            }
                        }
                        else
                        {
                            dataColumn = _myParser.DecorateXPathWithNameSpace(dataColumn, "urn");
                            repeats = _myParser.GetRepeats(dataColumn);
                            if (repeats == 0)
                            {
                                attribute = "*INVALID*";
                            }
                            else
                            {
                                attribute = _myParser.GetValue(dataColumn, 1);
                            }

                            if (attribute.Length < 1 || attribute == "" || attribute == "*INVALID*")
                            {
                                repeats = 0;
                                dataColumn = cdaObj.XPATH;
                                dataColumn = _myParser.DecorateXPathWithNameSpace(dataColumn, "urn");
                                repeats = _myParser.GetRepeats(dataColumn);
                                if (repeats == 0)
                                {
                                    dataCol = "*INVALID*";
                                    dr = dtReport.NewRow();
                                    dr["Data Element"] = cdaObj.Label;
                                    dr["XPath"] = cdaObj.XPATH;
                                    if ((cdaObj.ErrorType.ToLower().IndexOf("critical") != -1))
                                    {
                                        dr["Error Message"] = "Critical Field: " + cdaObj.Label + " is not present or is structurally incorrect";
                                    }
                                    else
                                    {
                                        dr["Error Message"] = cdaObj.Label + " is not present or is structurally incorrect";
                                    }
                                    dr["Error Type"] = "Missing required field";
                                    dr["Error Level"] = critErrorLevel;
                                    AddErrorLevelCount(dr["Error Type"].ToString(), dr["Error Level"].ToString());
                                    dtReport.Rows.Add(dr);
                                    countMissing++;
                                    if (!htDuplicates.ContainsKey(cdaObj.ID))
                                    {
                                        htDuplicates.Add(cdaObj.ID, cdaObj.Label);
                                    }
                                }
                                else
                                {
                                    for (int i = 1; i <= repeats; i++)
                                    {
                                        dataCol = _myParser.GetValue(dataColumn, i);
                                        if (dataCol == "*INVALID*" || dataCol == "")
                                        {
                                            dr = dtReport.NewRow();
                                            dr["Data Element"] = cdaObj.Label;
                                            dr["XPath"] = cdaObj.XPATH;
                                            if ((cdaObj.ErrorType.ToLower().IndexOf("critical") != -1))
                                            {
                                                dr["Error Message"] = "Critical Field: " + cdaObj.Label + " is not present or is structurally incorrect";
                                            }
                                            else
                                            {
                                                dr["Error Message"] = cdaObj.Label + " is not present or is structurally incorrect";
                                            }
                                            dr["Error Type"] = "Missing required field";
                                            dr["Error Level"] = critErrorLevel;
                                            AddErrorLevelCount(dr["Error Type"].ToString(), dr["Error Level"].ToString());
                                            dtReport.Rows.Add(dr);
                                            countMissing++;
                                            if (!htDuplicates.ContainsKey(cdaObj.ID))
                                            {
                                                htDuplicates.Add(cdaObj.ID, cdaObj.Label);
                                            }
                                        }
                                        else if (dataCol.Length > 0)
                                        {
                                            if (cdaObj.ValidValues.Length > 0)
                                            {
                                                aValidValuesTables = new string[1];
                                                aValidValuesTables[0] = (cdaObj.ValidValues);
                                                isValueInDB = CheckValueInDB(aValidValuesTables, dataCol);
                                                if (!isValueInDB)
                                                {
                                                    dr = dtReport.NewRow();
                                                    dr["Data Element"] = cdaObj.Label;
                                                    dr["XPath"] = cdaObj.XPATH;
                                                    if (cdaObj.ErrorMessage.IndexOf('|') != -1)
                                                    {
                                                        aErrorMessage = cdaObj.ErrorMessage.Split('|');
                                                        errorMessage = aErrorMessage[1];
                                                        errorMessage = errorMessage.Substring(15);
                                                        errorMessage = dataCol + " " + errorMessage;
                                                        dr["Error Message"] = errorMessage;
                                                    }
                                                    dr["Error Type"] = "Invalid Value";
                                                    dr["Error Level"] = errorErrorLevel;
                                                    AddErrorLevelCount(dr["Error Type"].ToString(), dr["Error Level"].ToString());
                                                    dtReport.Rows.Add(dr);
                                                    countIV++;
                                                    if (!htDuplicates.ContainsKey(cdaObj.ID))
                                                    {
                                                        htDuplicates.Add(cdaObj.ID, cdaObj.Label);
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                            else
                            {
                                if (cdaObj.ErrorType != "Missing required field|Invalid Value")
                                {
                                    dr = dtReport.NewRow();
                                    dr["Data Element"] = cdaObj.Label;
                                    dr["XPath"] = cdaObj.XPATH;
                                    dr["Error Message"] = "A null flavor is not expected for the required data element " + cdaObj.Label;
                                    dr["Error Type"] = "Null Flavor";
                                    dr["Error Level"] = warnErrorLevel;
                                    AddErrorLevelCount(dr["Error Type"].ToString(), dr["Error Level"].ToString());
                                    dtReport.Rows.Add(dr);
                                    countNF++;
                                    if (!htDuplicates.ContainsKey(cdaObj.ID))
                                    {
                                        htDuplicates.Add(cdaObj.ID, cdaObj.Label);
                                    }
                                }
                            }
                        }
                    }
                    catch (Exception)
                    {

                    }
                }

                #endregion

                #region Critical Date validation

                foreach (DictionaryEntry dictEntry in htCriticalDate)
                {
                    CDAMapTable cdaObj = (CDAMapTable)dictEntry.Value;
                    string xpathWithTable = cdaObj.XPATH;
                    nfSearch = xpathWithTable.Length;
                    nfSearch--;
                    nfLast = xpathWithTable.LastIndexOf('/');
                    bool isAttribute = false;
                    bool isDateValid = false;
                    int nfRepeats = 0;

                    dataColumn = _myParser.DecorateXPathWithNameSpace(xpathWithTable, "urn");
                    int repeats = 0;
                    errorMessage = string.Empty;
                    aErrorMessage = null;
                    aErrorMessageParts = cdaObj.ErrorMessage.Split('|');

                    string critErrorLevel = string.Empty;
                    string errorErrorLevel = string.Empty;
                    string warnErrorLevel = string.Empty;

                    string errorLevels = cdaObj.ErrorLevel;
                    List<string> listErrorLevels = new List<string>();
                    if (errorLevels != string.Empty)
                    {
                        listErrorLevels = errorLevels.Split('|').ToList();
                        if (listErrorLevels.Count > 0) critErrorLevel = listErrorLevels[0];
                        if (listErrorLevels.Count > 1) errorErrorLevel = listErrorLevels[1];
                        if (listErrorLevels.Count > 2) warnErrorLevel = listErrorLevels[2];
                    }

                    try
                    {
                        dataCol = string.Empty;
                        attribute = string.Empty;
                        string nfParent = string.Empty;
                        string nfXpath = string.Empty;
                        dataColumn = string.Empty;

                        isAttribute = _myParser.IsAttribute(cdaObj.XPATH);
                        dataColumn = _myParser.DecorateXPathWithNameSpace(cdaObj.XPATH, "urn");
                        repeats = _myParser.GetRepeats(dataColumn);
                        if (isAttribute)
                        {
                            nfParent = cdaObj.XPATH.Substring(0, cdaObj.XPATH.LastIndexOf('/'));
                            nfXpath = nfParent + "/@nullFlavor";
                            nfParent = _myParser.DecorateXPathWithNameSpace(nfParent, "urn");
                        }
                        else
                        {
                            nfAttribute = "/@nullFlavor";
                            nfXpath = cdaObj.XPATH + nfAttribute;
                        }

                        bool dataExists = false;
                        bool nfExists = false;

                        if (repeats == 0)
                        {
                            dr = dtReport.NewRow();
                            dr["Data Element"] = cdaObj.Label;
                            dr["XPath"] = cdaObj.XPATH;
                            if ((cdaObj.ErrorType.ToLower().IndexOf("critical") != -1))
                            {
                                dr["Error Message"] = "Critical Field: " + cdaObj.Label + " is not present or is structurally incorrect";
                            }
                            else
                            {
                                dr["Error Message"] = cdaObj.Label + " is not present or is structurally incorrect";
                            }
                            dr["Error Type"] = "Missing required field";
                            dr["Error Level"] = critErrorLevel;
                            AddErrorLevelCount(dr["Error Type"].ToString(), dr["Error Level"].ToString());
                            dtReport.Rows.Add(dr);
                            countMissing++;
                            if (!htDuplicates.ContainsKey(cdaObj.ID))
                            {
                                htDuplicates.Add(cdaObj.ID, cdaObj.Label);
                            }
                        }
                        else if (repeats == 1)
                        {
                            dataCol = _myParser.GetValue(dataColumn, 1);
                            if (dataCol == "*INVALID*" || (dataCol == "" && dataCol.Length == 0))
                            {
                                nfXpath = _myParser.DecorateXPathWithNameSpace(nfXpath, "urn");
                                attribute = _myParser.GetValue(nfXpath, 1);
                                if (attribute == "*INVALID*" || attribute == "")
                                {
                                    dr = dtReport.NewRow();
                                    dr["Data Element"] = cdaObj.Label;
                                    dr["XPath"] = cdaObj.XPATH;
                                    if ((cdaObj.ErrorType.ToLower().IndexOf("critical") != -1))
                                    {
                                        dr["Error Message"] = "Critical Field: " + cdaObj.Label + " is missing";
                                    }
                                    else
                                    {
                                        dr["Error Message"] = cdaObj.Label + " is missing";
                                    }
                                    dr["Error Type"] = "Missing required field";
                                    dr["Error Level"] = critErrorLevel;
                                    AddErrorLevelCount(dr["Error Type"].ToString(), dr["Error Level"].ToString());
                                    dtReport.Rows.Add(dr);
                                    countMissing++;
                                    if (!htDuplicates.ContainsKey(cdaObj.ID))
                                    {
                                        htDuplicates.Add(cdaObj.ID, cdaObj.Label);
                                    }
                                }
                                else
                                {
                                    if (cdaObj.ErrorType != "Missing required field")
                                    {
                                        drReport = dtReport.NewRow();
                                        drReport["Data Element"] = cdaObj.Label;
                                        drReport["XPath"] = cdaObj.XPATH;
                                        aErrorMessage = cdaObj.ErrorMessage.Split('|');
                                        errorMessage = aErrorMessage[1];
                                        errorMessage = errorMessage.Trim().Substring(0, errorMessage.Length - 19);
                                        drReport["Error Message"] = errorMessage + cdaObj.Label;
                                        drReport["Error Type"] = "Null Flavor";
                                        drReport["Error Level"] = errorErrorLevel;
                                        AddErrorLevelCount(drReport["Error Type"].ToString(), drReport["Error Level"].ToString());
                                        dtReport.Rows.Add(drReport);
                                        countNF++;
                                        if (!htDuplicates.ContainsKey(cdaObj.ID))
                                        {
                                            htDuplicates.Add(cdaObj.ID, cdaObj.Label);
                                        }
                                    }
                                }
                            }
                            else
                            {
                                isDateValid = ValidateDate(dataCol);
                                if (!isDateValid)
                                {
                                    dr = dtReport.NewRow();
                                    dr["Data Element"] = cdaObj.Label;
                                    dr["XPath"] = cdaObj.XPATH;
                                    dr["Error Message"] = dataCol + ":**Date data element is formatted incorrectly";
                                    dr["Error Type"] = "Date formatting";
                                    dr["Error Level"] = warnErrorLevel;
                                    AddErrorLevelCount(dr["Error Type"].ToString(), dr["Error Level"].ToString());
                                    dtReport.Rows.Add(dr);
                                    countDate++;
                                }
                            }
                        }
                        else if (repeats > 1)
                        {
                            nfXpath = _myParser.DecorateXPathWithNameSpace(nfXpath, "urn");
                            nfRepeats = _myParser.GetRepeats(nfXpath);
                            dataColumn = _myParser.DecorateXPathWithNameSpace(cdaObj.XPATH, "urn");

                            for (int i = 1; i <= repeats; i++)
                            {
                                dataCol = _myParser.GetValue(dataColumn, i);
                                if (dataCol == "*INVALID*" || (dataCol == "" && dataCol.Length == 0))
                                {
                                    for (int j = 1; j <= nfRepeats; j++)
                                    {
                                        attribute = _myParser.GetValue(nfXpath, j);

                                        if (attribute == "*INVALID*" || attribute == "")
                                        {
                                            dr = dtReport.NewRow();
                                            dr["Data Element"] = cdaObj.Label;
                                            dr["XPath"] = cdaObj.XPATH;
                                            if ((cdaObj.ErrorType.ToLower().IndexOf("critical") != -1))
                                            {
                                                dr["Error Message"] = "Critical Field: " + cdaObj.Label + " is missing";
                                            }
                                            else
                                            {
                                                dr["Error Message"] = cdaObj.Label + " is missing";
                                            }
                                            dr["Error Type"] = "Missing required field";
                                            dr["Error Level"] = critErrorLevel;
                                            AddErrorLevelCount(dr["Error Type"].ToString(), dr["Error Level"].ToString());
                                            dtReport.Rows.Add(dr);
                                            countMissing++;
                                            if (!htDuplicates.ContainsKey(cdaObj.ID))
                                            {
                                                htDuplicates.Add(cdaObj.ID, cdaObj.Label);
                                            }
                                        }
                                        else
                                        {
                                            if (dataExists)
                                            {
                                                if (attribute.Length > 0)
                                                {
                                                    if (!htDuplicates.ContainsKey(cdaObj.ID))
                                                    {
                                                        htDuplicates.Add(cdaObj.ID, cdaObj.Label);
                                                    }
                                                }
                                                break;
                                            }
                                            nfExists = true;
                                        }
                                    }
                                }
                                else
                                {
                                    dataExists = true;
                                    isDateValid = ValidateDate(dataCol);

                                    if (!isDateValid)
                                    {
                                        dr = dtReport.NewRow();
                                        dr["Data Element"] = cdaObj.Label;
                                        dr["XPath"] = cdaObj.XPATH;
                                        dr["Error Message"] = dataCol + ":**Date data element is formatted incorrectly";
                                        dr["Error Type"] = "Date formatting";
                                        dr["Error Level"] = warnErrorLevel;
                                        AddErrorLevelCount(dr["Error Type"].ToString(), dr["Error Level"].ToString());
                                        dtReport.Rows.Add(dr);
                                        countDate++;
                                    }
                                    nfExists = false;
                                }
                            }

                            if (nfExists)
                            {
                                if (cdaObj.ErrorType != "Missing required field")
                                {
                                    drReport = dtReport.NewRow();
                                    drReport["Data Element"] = cdaObj.Label;
                                    drReport["XPath"] = cdaObj.XPATH;
                                    aErrorMessage = cdaObj.ErrorMessage.Split('|');
                                    errorMessage = aErrorMessage[1];
                                    errorMessage = errorMessage.Trim().Substring(0, errorMessage.Length - 19);
                                    drReport["Error Message"] = errorMessage + cdaObj.Label;
                                    drReport["Error Type"] = "Null Flavor";
                                    drReport["Error Level"] = errorErrorLevel;
                                    AddErrorLevelCount(drReport["Error Type"].ToString(), drReport["Error Level"].ToString());
                                    dtReport.Rows.Add(drReport);
                                    countNF++;
                                    if (!htDuplicates.ContainsKey(cdaObj.ID))
                                    {
                                        htDuplicates.Add(cdaObj.ID, cdaObj.Label);
                                    }
                                }
                            }
                        }
                    }
                    catch (Exception)
                    {

                    }
                }

                #endregion

                #region Missing required field with Date validation

                foreach (DictionaryEntry dictEntry in htModerateMissing)
                {
                    CDAMapTable cdaObj = (CDAMapTable)dictEntry.Value;
                    string xpathWithTable = cdaObj.XPATH;
                    nfSearch = xpathWithTable.Length;
                    nfSearch--;
                    nfLast = xpathWithTable.LastIndexOf('/');
                    bool isAttribute = false;
                    bool isDateValid = false;

                    string critErrorLevel = string.Empty;
                    string errorErrorLevel = string.Empty;

                    string errorLevels = cdaObj.ErrorLevel;
                    List<string> listErrorLevels = new List<string>();
                    if (errorLevels != string.Empty)
                    {
                        listErrorLevels = errorLevels.Split('|').ToList();
                        if (listErrorLevels.Count > 0) critErrorLevel = listErrorLevels[0];
                        if (listErrorLevels.Count > 1) errorErrorLevel = listErrorLevels[1];
                    }

                    dataColumn = _myParser.DecorateXPathWithNameSpace(xpathWithTable, "urn");

                    int repeats = 0;
                    attribute = string.Empty;
                    string nfXpath = string.Empty;
                    errorMessage = string.Empty;
                    aErrorMessage = cdaObj.ErrorMessage.Split('|');
                    errorMessage = aErrorMessage[1];
                    bool dataExists = false;

                    try
                    {
                        xpathWithTable = _myParser.DecorateXPathWithNameSpace(xpathWithTable, "urn");
                        isAttribute = _myParser.IsAttribute(xpathWithTable);
                        nfXpath = cdaObj.XPATH.Substring(0, cdaObj.XPATH.LastIndexOf('/')) + "/@nullFlavor";
                        nfXpath = _myParser.DecorateXPathWithNameSpace(nfXpath, "urn");

                        repeats = _myParser.GetRepeats(dataColumn);

                        if (repeats == 0)
                        {
                            dr = dtReport.NewRow();
                            dr["Data Element"] = cdaObj.Label;
                            dr["XPath"] = cdaObj.XPATH;
                            if ((cdaObj.ErrorType.ToLower().IndexOf("critical") != -1))
                            {
                                dr["Error Message"] = "Critical Field: " + cdaObj.Label + " is not present or is structurally incorrect";
                            }
                            else
                            {
                                dr["Error Message"] = cdaObj.Label + " is not present or is structurally incorrect";
                            }
                            dr["Error Type"] = "Missing required field";
                            dr["Error Level"] = critErrorLevel;
                            AddErrorLevelCount(dr["Error Type"].ToString(), dr["Error Level"].ToString());
                            dtReport.Rows.Add(dr);
                            countMissing++;
                            if (!htDuplicates.ContainsKey(cdaObj.ID))
                            {
                                htDuplicates.Add(cdaObj.ID, cdaObj.Label);
                            }
                        }
                        else if (repeats > 0)
                        {
                            for (int i = 1; i <= repeats; i++)
                            {
                                dataColumn = _myParser.DecorateXPathWithNameSpace(cdaObj.XPATH, "urn");
                                dataCol = _myParser.GetValue(dataColumn, i);
                                if (dataCol == "*INVALID*")
                                {
                                    attribute = _myParser.GetValue(nfXpath, i);

                                    if (attribute == "*INVALID*")
                                    {
                                        if (!dataExists)
                                        {
                                            dataExists = false;
                                        }
                                    }
                                    else
                                    {
                                        dataExists = true;
                                    }
                                }
                                else
                                {
                                    if (isAttribute)
                                    {
                                        dataExists = true;
                                        if (dataCol == "UNK" || dataCol == "NA" || dataCol == "NI")
                                        {
                                            continue;
                                        }
                                        isDateValid = ValidateDate(dataCol);

                                        if (!isDateValid)
                                        {
                                            dr = dtReport.NewRow();
                                            dr["Data Element"] = cdaObj.Label;
                                            dr["XPath"] = cdaObj.XPATH;
                                            dr["Error Message"] = dataCol + ":**Date data element is formatted incorrectly";
                                            dr["Error Type"] = "Date formatting";
                                            dr["Error Level"] = errorErrorLevel;
                                            AddErrorLevelCount(dr["Error Type"].ToString(), dr["Error Level"].ToString());
                                            dtReport.Rows.Add(dr);
                                            countDate++;
                                        }
                                    }
                                    else
                                    {
                                        dataExists = true;
                                        isDateValid = ValidateDate(dataCol);

                                        if (!isDateValid)
                                        {
                                            dr = dtReport.NewRow();
                                            dr["Data Element"] = cdaObj.Label;
                                            dr["XPath"] = cdaObj.XPATH;
                                            dr["Error Message"] = dataCol + ":**Date data element is formatted incorrectly";
                                            dr["Error Type"] = "Date formatting";
                                            dr["Error Level"] = errorErrorLevel;
                                            AddErrorLevelCount(dr["Error Type"].ToString(), dr["Error Level"].ToString());
                                            dtReport.Rows.Add(dr);
                                            countDate++;
                                        }
                                    }
                                }
                            }

                            if (!dataExists)
                            {
                                dr = dtReport.NewRow();
                                dr["Data Element"] = cdaObj.Label;
                                dr["XPath"] = cdaObj.XPATH;
                                if ((cdaObj.ErrorType.ToLower().IndexOf("critical") != -1))
                                {
                                    dr["Error Message"] = "Critical Field: " + cdaObj.Label + " is not present or is structurally incorrect";
                                }
                                else
                                {
                                    dr["Error Message"] = cdaObj.Label + " is not present or is structurally incorrect";
                                }
                                dr["Error Type"] = "Missing required field";
                                dr["Error Level"] = critErrorLevel;
                                AddErrorLevelCount(dr["Error Type"].ToString(), dr["Error Level"].ToString());
                                dtReport.Rows.Add(dr);
                                countMissing++;
                                if (!htDuplicates.ContainsKey(cdaObj.ID))
                                {
                                    htDuplicates.Add(cdaObj.ID, cdaObj.Label);
                                }
                            }
                        }
                    }
                    catch (Exception)
                    {

                    }
                }

                #endregion

                #region Missing required field and Null Flavor validation

                foreach (DictionaryEntry dictEntry in htNormalMissing)
                {
                    CDAMapTable cdaObj = (CDAMapTable)dictEntry.Value;
                    string xpathWithTable = cdaObj.XPATH;
                    nfSearch = xpathWithTable.Length;
                    nfSearch--;
                    nfLast = xpathWithTable.LastIndexOf('/');
                    bool isAttribute = false;
                    dataColumn = string.Empty;

                    string critErrorLevel = string.Empty;
                    string errorErrorLevel = string.Empty;

                    string errorLevels = cdaObj.ErrorLevel;
                    List<string> listErrorLevels = new List<string>();
                    if (errorLevels != string.Empty)
                    {
                        listErrorLevels = errorLevels.Split('|').ToList();
                        if (listErrorLevels.Count > 0) critErrorLevel = listErrorLevels[0];
                        if (listErrorLevels.Count > 1) errorErrorLevel = listErrorLevels[1];
                    }

                    int repeatsData;
                    dataColumn = _myParser.DecorateXPathWithNameSpace(xpathWithTable, "urn");
                    repeatsData = 0;

                    //Telecom fields are checked separately below
                    if (cdaObj.ID == "238" || cdaObj.ID == "239" || cdaObj.ID == "422")
                    {
                        htIgnorePhone.Add(cdaObj.ID, cdaObj);
                    }
                    else
                    {
                        try
                        {
                            int repeats = 0; int repeatsNF = 0; int fixLength = 0;
                            xpathWithTable = _myParser.DecorateXPathWithNameSpace(xpathWithTable, "urn");
                            isAttribute = _myParser.IsAttribute(xpathWithTable);

                            dataColumn = string.Empty;
                            dataColumn = cdaObj.XPATH.Substring(0, cdaObj.XPATH.LastIndexOf('/'));
                            string xPathCheck = cdaObj.XPATH;
                            xPathCheck = _myParser.DecorateXPathWithNameSpace(xPathCheck, "urn");
                            repeats = _myParser.GetRepeats(xPathCheck);

                            string nfValue = string.Empty;
                            string nfXpath = cdaObj.XPATH.Substring(0, cdaObj.XPATH.LastIndexOf('/'));
                            nfAttribute = "/@nullFlavor";
                            nfXpath = nfXpath + nfAttribute;
                            nfXpath = _myParser.DecorateXPathWithNameSpace(nfXpath, "urn");
                            repeatsNF = _myParser.GetRepeats(nfXpath);

                            if (isAttribute)
                            {
                                dataColumn = _myParser.DecorateXPathWithNameSpace(dataColumn, "urn");
                                repeatsData = _myParser.GetRepeats(dataColumn);
                                fixLength = repeatsData - (repeatsNF + repeats);

                                if (repeatsData == 0)
                                {
                                    dr = dtReport.NewRow();
                                    dr["Data Element"] = cdaObj.Label;
                                    dr["XPath"] = cdaObj.XPATH;
                                    if (cdaObj.ErrorType.ToLower().IndexOf("critical") != -1)
                                    {
                                        dr["Error Message"] = "Critical Field: " + cdaObj.Label + " is not present or is structurally incorrect";
                                    }
                                    else
                                    {
                                        dr["Error Message"] = cdaObj.Label + " is not present or is structurally incorrect";
                                    }
                                    dr["Error Type"] = "Missing required field";
                                    dr["Error Level"] = critErrorLevel;
                                    AddErrorLevelCount(dr["Error Type"].ToString(), dr["Error Level"].ToString());
                                    dtReport.Rows.Add(dr);
                                    countMissing++;
                                }
                                if (fixLength > 0)
                                {
                                    for (int i = 1; i <= fixLength; i++)
                                    {
                                        dr = dtReport.NewRow();
                                        dr["Data Element"] = cdaObj.Label;
                                        dr["XPath"] = cdaObj.XPATH;
                                        if (cdaObj.ErrorType.ToLower().IndexOf("critical") != -1)
                                        {
                                            dr["Error Message"] = "Critical Field: " + cdaObj.Label + " is not present or is structurally incorrect";
                                        }
                                        else
                                        {
                                            dr["Error Message"] = cdaObj.Label + " is not present or is structurally incorrect";
                                        }
                                        dr["Error Type"] = "Missing required field";
                                        dr["Error Level"] = critErrorLevel;
                                        AddErrorLevelCount(dr["Error Type"].ToString(), dr["Error Level"].ToString());
                                        dtReport.Rows.Add(dr);
                                        countMissing++;
                                    }
                                }

                                if (repeats > 0)
                                {
                                    for (int i = 1; i <= repeats; i++)
                                    {
                                        dataCol = _myParser.GetValue(xPathCheck, i);
                                        if (dataCol == "*INVALID*" || dataCol == "")
                                        {
                                            dr = dtReport.NewRow();
                                            dr["Data Element"] = cdaObj.Label;
                                            dr["XPath"] = cdaObj.XPATH;
                                            if (cdaObj.ErrorType.ToLower().IndexOf("critical") != -1)
                                            {
                                                dr["Error Message"] = "Critical Field: " + cdaObj.Label + " is not present or is structurally incorrect";
                                            }
                                            else
                                            {
                                                dr["Error Message"] = cdaObj.Label + " is not present or is structurally incorrect";
                                            }
                                            dr["Error Type"] = "Missing required field";
                                            dr["Error Level"] = critErrorLevel;
                                            AddErrorLevelCount(dr["Error Type"].ToString(), dr["Error Level"].ToString());
                                            dtReport.Rows.Add(dr);
                                            countMissing++;
                                        }
                                    }
                                }

                                if (repeatsNF > 0)
                                {
                                    for (int i = 1; i <= repeatsNF; i++)
                                    {
                                        nfValue = _myParser.GetValue(nfXpath, i);
                                        if (nfValue != "*INVALID*" && nfValue != "")
                                        {
                                            drReport = dtReport.NewRow();
                                            drReport["Data Element"] = cdaObj.Label;
                                            drReport["XPath"] = cdaObj.XPATH;
                                            aErrorMessage = cdaObj.ErrorMessage.Split('|');
                                            errorMessage = aErrorMessage[1];
                                            errorMessage = errorMessage.Trim().Substring(0, errorMessage.Length - 19);
                                            drReport["Error Message"] = errorMessage + cdaObj.Label;
                                            drReport["Error Type"] = "Null Flavor";
                                            drReport["Error Level"] = errorErrorLevel;
                                            AddErrorLevelCount(drReport["Error Type"].ToString(), drReport["Error Level"].ToString());
                                            dtReport.Rows.Add(drReport);
                                            countNF++;
                                            if (!htDuplicates.ContainsKey(cdaObj.ID))
                                            {
                                                htDuplicates.Add(cdaObj.ID, cdaObj.Label);
                                            }
                                        }
                                    }
                                }
                            }
                            else
                            {
                                repeatsData = 0;
                                dataColumn = cdaObj.XPATH;
                                dataColumn = _myParser.DecorateXPathWithNameSpace(dataColumn, "urn");
                                repeatsData = _myParser.GetRepeats(dataColumn);

                                bool dataExists = false;
                                bool nfOnly = false;

                                nfXpath = cdaObj.XPATH;
                                nfAttribute = "/@nullFlavor";
                                nfXpath = nfXpath + nfAttribute;
                                nfXpath = _myParser.DecorateXPathWithNameSpace(nfXpath, "urn");

                                if (repeatsData == 0)
                                {
                                    dr = dtReport.NewRow();
                                    dr["Data Element"] = cdaObj.Label;
                                    dr["XPath"] = cdaObj.XPATH;
                                    if (cdaObj.ErrorType.ToLower().IndexOf("critical") != -1)
                                    {
                                        dr["Error Message"] = "Critical Field: " + cdaObj.Label + " is not present or is structurally incorrect";
                                    }
                                    else
                                    {
                                        dr["Error Message"] = cdaObj.Label + " is not present or is structurally incorrect";
                                    }
                                    dr["Error Type"] = "Missing required field";
                                    dr["Error Level"] = critErrorLevel;
                                    AddErrorLevelCount(dr["Error Type"].ToString(), dr["Error Level"].ToString());
                                    dtReport.Rows.Add(dr);
                                    countMissing++;
                                }
                                else if (repeatsData > 0)
                                {
                                    for (int i = 1; i <= repeatsData; i++)
                                    {
                                        dataCol = _myParser.GetValue(dataColumn, i);
                                        if (dataCol == "*INVALID*" || dataCol == "")
                                        {
                                            nfValue = _myParser.GetValue(nfXpath, i);
                                            if (nfValue != "*INVALID*" && nfValue != "" && !dataExists)
                                            {
                                                nfOnly = true;
                                                dataExists = true;
                                            }
                                            else
                                            {
                                                if (!dataExists)
                                                {
                                                    dataExists = false;
                                                }
                                                else
                                                {
                                                    dataExists = true;
                                                    nfOnly = false;
                                                }
                                            }
                                        }
                                        else
                                        {
                                            dataExists = true;
                                            nfOnly = false;
                                        }
                                    }

                                    if (!dataExists)
                                    {
                                        dr = dtReport.NewRow();
                                        dr["Data Element"] = cdaObj.Label;
                                        dr["XPath"] = cdaObj.XPATH;
                                        if (cdaObj.ErrorType.ToLower().IndexOf("critical") != -1)
                                        {
                                            dr["Error Message"] = "Critical Field: " + cdaObj.Label + " is not present or is structurally incorrect";
                                        }
                                        else
                                        {
                                            dr["Error Message"] = cdaObj.Label + " is not present or is structurally incorrect";
                                        }
                                        dr["Error Type"] = "Missing required field";
                                        dr["Error Level"] = critErrorLevel;
                                        AddErrorLevelCount(dr["Error Type"].ToString(), dr["Error Level"].ToString());
                                        dtReport.Rows.Add(dr);
                                        countMissing++;
                                        if (!htDuplicates.ContainsKey(cdaObj.ID))
                                        {
                                            htDuplicates.Add(cdaObj.ID, cdaObj.Label);
                                        }
                                    }

                                    if (nfOnly)
                                    {
                                        if (cdaObj.ErrorType != "Missing required field")
                                        {
                                            drReport = dtReport.NewRow();
                                            drReport["Data Element"] = cdaObj.Label;
                                            drReport["XPath"] = cdaObj.XPATH;
                                            aErrorMessage = cdaObj.ErrorMessage.Split('|');
                                            errorMessage = aErrorMessage[1];
                                            errorMessage = errorMessage.Trim().Substring(0, errorMessage.Length - 19);
                                            drReport["Error Message"] = errorMessage + cdaObj.Label;
                                            drReport["Error Type"] = "Null Flavor";
                                            drReport["Error Level"] = errorErrorLevel;
                                            AddErrorLevelCount(drReport["Error Type"].ToString(), drReport["Error Level"].ToString());
                                            dtReport.Rows.Add(drReport);
                                            countNF++;
                                            if (!htDuplicates.ContainsKey(cdaObj.ID))
                                            {
                                                htDuplicates.Add(cdaObj.ID, cdaObj.Label);
                                            }
                                        }
                                    }
                                }
                            }
                        }
                        catch (Exception)
                        {

                        }
                    }
                }

                #endregion

                #region Telecom validation

                telecomValue = string.Empty;
                telecomUseValue = string.Empty;
                telecomExtraValue = string.Empty;

                foreach (DictionaryEntry dictEntry in htIgnorePhone)
                {
                    CDAMapTable cdaObj = (CDAMapTable)dictEntry.Value;
                    string xpathWithTable = cdaObj.XPATH;
                    errorMessage = string.Empty;
                    int repeats = 0;
                    try
                    {
                        if (cdaObj.ID == "238")
                        {
                            dataColumn = _myParser.DecorateXPathWithNameSpace(xpathWithTable, "urn");
                            repeats = _myParser.GetRepeats(dataColumn);
                            if (repeats == 0)
                            {
                                telecomValue = "*INVALID*";
                            }
                            else
                            {
                                telecomValue = _myParser.GetValue(dataColumn, repeats);
                            }
                            if (telecomValue == "*INVALID*" || telecomValue == "")
                            {
                                xpathWithTable = xpathWithTable + "/@nullFlavor";
                                dataColumn = _myParser.DecorateXPathWithNameSpace(xpathWithTable, "urn");
                                telecomValue = _myParser.GetValue(dataColumn, repeats);
                                if (telecomValue == "*INVALID*" || telecomValue == "")
                                {
                                    dr = dtReport.NewRow();
                                    dr["Data Element"] = cdaObj.Label;
                                    dr["XPath"] = cdaObj.XPATH;
                                    errorMessage = cdaObj.ErrorMessage;
                                    errorMessage = errorMessage.Substring(20);
                                    errorMessage = cdaObj.Label + " " + errorMessage;
                                    dr["Error Message"] = errorMessage;
                                    dr["Error Type"] = cdaObj.ErrorType;
                                    dr["Error Level"] = cdaObj.ErrorLevel;
                                    AddErrorLevelCount(dr["Error Type"].ToString(), dr["Error Level"].ToString());
                                    dtReport.Rows.Add(dr);
                                    countMissing++;
                                }
                            }
                        }
                        else if (cdaObj.ID == "239")
                        {
                            dataColumn = _myParser.DecorateXPathWithNameSpace(xpathWithTable, "urn");
                            repeats = _myParser.GetRepeats(dataColumn);
                            if (repeats == 0)
                            {
                                telecomUseValue = "*INVALID*";
                            }
                            else
                            {
                                telecomUseValue = _myParser.GetValue(dataColumn, repeats);
                            }
                            if (telecomUseValue == "*INVALID*" || telecomUseValue == "")
                            {
                                xpathWithTable = xpathWithTable + "/@nullFlavor";
                                dataColumn = _myParser.DecorateXPathWithNameSpace(xpathWithTable, "urn");
                                telecomUseValue = _myParser.GetValue(dataColumn, repeats);
                                if (telecomUseValue == "*INVALID*" || telecomUseValue == "")
                                {
                                    dr = dtReport.NewRow();
                                    dr["Data Element"] = cdaObj.Label;
                                    dr["XPath"] = cdaObj.XPATH;
                                    errorMessage = cdaObj.ErrorMessage;
                                    errorMessage = errorMessage.Substring(20);
                                    errorMessage = cdaObj.Label + " " + errorMessage;
                                    dr["Error Message"] = errorMessage;
                                    dr["Error Type"] = cdaObj.ErrorType;
                                    dr["Error Level"] = cdaObj.ErrorLevel;
                                    AddErrorLevelCount(dr["Error Type"].ToString(), dr["Error Level"].ToString());
                                    dtReport.Rows.Add(dr);
                                    countMissing++;
                                }
                            }
                        }
                        else if (cdaObj.ID == "422")
                        {
                            dataColumn = _myParser.DecorateXPathWithNameSpace(xpathWithTable, "urn");
                            repeats = _myParser.GetRepeats(dataColumn);
                            if (repeats == 0)
                            {
                                telecomExtraValue = "*INVALID*";
                            }
                            else
                            {
                                telecomExtraValue = _myParser.GetValue(dataColumn, repeats);
                            }
                            if (telecomExtraValue == "*INVALID*" || telecomExtraValue == "")
                            {
                                xpathWithTable = xpathWithTable + "/@nullFlavor";
                                dataColumn = _myParser.DecorateXPathWithNameSpace(xpathWithTable, "urn");
                                telecomExtraValue = _myParser.GetValue(dataColumn, repeats);
                                if (telecomExtraValue == "*INVALID*" || telecomExtraValue == "")
                                {
                                    dr = dtReport.NewRow();
                                    dr["Data Element"] = cdaObj.Label;
                                    dr["XPath"] = cdaObj.XPATH;
                                    errorMessage = cdaObj.ErrorMessage;
                                    errorMessage = errorMessage.Substring(20);
                                    errorMessage = cdaObj.Label + " " + errorMessage;
                                    dr["Error Message"] = errorMessage;
                                    dr["Error Type"] = cdaObj.ErrorType;
                                    dr["Error Level"] = cdaObj.ErrorLevel;
                                    AddErrorLevelCount(dr["Error Type"].ToString(), dr["Error Level"].ToString());
                                    dtReport.Rows.Add(dr);
                                    countMissing++;
                                }
                            }
                        }
                    }
                    catch (Exception)
                    {

                    }
                }

                #endregion

                #region OID validation

                htCancerReportability.Clear();
                foreach (DictionaryEntry dictEntry in htNormalOID)
                {
                    string codeSystem = string.Empty;
                    string codeValue = string.Empty;
                    string xpathWithTable = string.Empty;
                    string labelValidation = string.Empty;
                    string codeXPath = string.Empty;
                    string parentXPath = string.Empty;
                    string parentNFXPath = string.Empty;
                    string[] aValueSetOIDs = null;
                    string[] aValueSetPair = null;
                    string[] codeValues = null;
                    Hashtable htValueSets = null;
                    int duplicateCount = 0;
                    CDAMapTable cdaObj = (CDAMapTable)dictEntry.Value;
                    label = cdaObj.Label;
                    labelValidation = cdaObj.LabelValidation;
                    xpathWithTable = cdaObj.XPATH;
                    int repeats = 0;
                    bool oidFound = false;
                    string validTable = string.Empty;
                    string codeTemp = string.Empty;

                    string critErrorLevel = string.Empty;
                    string errorErrorLevel = string.Empty;

                    string errorLevels = cdaObj.ErrorLevel;
                    List<string> listErrorLevels = new List<string>();
                    if (errorLevels != string.Empty)
                    {
                        listErrorLevels = errorLevels.Split('|').ToList();
                        if (listErrorLevels.Count > 0) critErrorLevel = listErrorLevels[0];
                        if (listErrorLevels.Count > 1) errorErrorLevel = listErrorLevels[1];
                    }

                    if (cdaObj.ValueSetOID.Length > 1 && cdaObj.ValueSetOID != "")
                    {
                        htValueSets = new Hashtable();
                        if (cdaObj.ValueSetOID.IndexOf(';') != -1)
                        {
                            aValueSetOIDs = cdaObj.ValueSetOID.Split(';');
                            htValueSets = new Hashtable();
                            if (aValueSetOIDs.Length == 1)
                            {
                                if (aValueSetOIDs[0].IndexOf('|') != -1)
                                {
                                    aValueSetPair = aValueSetOIDs[0].Split('|');
                                    htValueSets.Add(aValueSetPair[1], aValueSetPair[0]);
                                }
                            }
                            else if (aValueSetOIDs.Length > 1)
                            {
                                for (int k = 0; k < aValueSetOIDs.Length; k++)
                                {
                                    if (aValueSetOIDs[k].IndexOf('|') != -1)
                                    {
                                        aValueSetPair = aValueSetOIDs[k].Split('|');
                                        htValueSets.Add(aValueSetPair[1], aValueSetPair[0]);
                                    }
                                }
                            }
                        }
                        else
                        {
                            if (cdaObj.ValueSetOID.IndexOf('|') != -1)
                            {
                                aValueSetPair = cdaObj.ValueSetOID.Split('|');
                                htValueSets.Add(aValueSetPair[1], aValueSetPair[0]);
                            }
                        }
                    }

                    if (label != "" && label.Length > 0)
                    {
                        if (labelValidation.IndexOf('|') != -1)
                        {
                            if (cdaObj.ErrorMessage.IndexOf('|') != -1)
                            {
                                aErrorMessage = cdaObj.ErrorMessage.Split('|');
                            }
                            aLabelValidation = labelValidation.Split('|');
                            if (aLabelValidation[0].Length > 0)
                            {
                                dataColumn = _myParser.DecorateXPathWithNameSpace(xpathWithTable, "urn");
                                codeXPath = string.Empty;
                                codeXPath = xpathWithTable.Substring(0, xpathWithTable.Length - 6);
                                parentXPath = xpathWithTable.Substring(0, xpathWithTable.Length - 12);
                                parentNFXPath = parentXPath + "/@nullFlavor";
                                codeXPath = _myParser.DecorateXPathWithNameSpace(codeXPath, "urn");
                                parentXPath = _myParser.DecorateXPathWithNameSpace(parentXPath, "urn");
                                parentNFXPath = _myParser.DecorateXPathWithNameSpace(parentNFXPath, "urn");

                                try
                                {
                                    repeats = _myParser.GetRepeats(parentXPath);
                                    codeValues = new string[repeats];
                                    if (repeats == 0)
                                    {
                                        codeValue = "*INVALID*";
                                    }
                                    else if (repeats > 0)
                                    {
                                        for (int i = 1; i <= repeats; i++)
                                        {
                                            codeTemp = _myParser.GetValue(codeXPath, i);
                                            if (codeTemp != "*INVALID*" && codeTemp.Length > 0)
                                            {
                                                codeValues[i - 1] = codeTemp;
                                            }
                                            else
                                            {
                                                codeTemp = _myParser.GetValue(parentNFXPath, i);
                                                if (codeTemp.Length > 0)
                                                {
                                                    codeValues[i - 1] = codeTemp + "_NF";
                                                }
                                                else
                                                {
                                                    codeValues[i - 1] = "*INVALID*";
                                                }
                                            }
                                        }
                                    }
                                }
                                catch (Exception)
                                {

                                }

                                try
                                {
                                    repeats = _myParser.GetRepeats(parentXPath);
                                    if (repeats == 0)
                                    {
                                        codeSystem = "";
                                    }
                                    else
                                    {
                                        for (int i = 1; i <= repeats; i++)
                                        {
                                            oidFound = false;
                                            codeSystem = _myParser.GetValue(dataColumn, i);
                                            codeSystem = codeSystem.Trim();
                                            if (codeSystem != "" && codeValues[i - 1].ToString() != "*INVALID*" && !codeValues[i - 1].Contains("_NF"))
                                            {
                                                if (cdaObj.ID == "381" || cdaObj.ID == "311")
                                                {
                                                    if (codeSystem == "2.16.840.1.113883.6.285")
                                                    {
                                                        if (codeValues[i - 1].ToString().Length == 5 || codeValues[i - 1].ToString().Length == 8)
                                                        {
                                                            if (codeValues[i - 1].ToString().Length == 5)
                                                            {
                                                                string patternCode = @"^[a-zA-Z][0-9]{4}$";
                                                                Match m = Regex.Match(codeValues[i - 1].ToString(), patternCode);
                                                                if (m.Success)
                                                                {
                                                                }
                                                                else
                                                                {
                                                                    if (htDuplicates.Count > 0)
                                                                    {
                                                                        duplicateCount = 0;
                                                                        foreach (DictionaryEntry dupEntry in htDuplicates)
                                                                        {
                                                                            if (dupEntry.Value.ToString() == aLabelValidation[1].ToString())
                                                                            {
                                                                                if (dupEntry.Key.ToString() == cdaObj.ID)
                                                                                {
                                                                                    duplicateCount++;
                                                                                    drCode = dtReport.NewRow();
                                                                                    drCode["Data Element"] = aLabelValidation[1].ToString();
                                                                                    errorMessage = aErrorMessage[1].ToString();
                                                                                    if (cdaObj.ValueSetOID.Length > 0 && cdaObj.ValueSetOID != "")
                                                                                    {
                                                                                        if (errorMessage.Contains("Critical"))
                                                                                        {
                                                                                            errorMessage = "Critical Field: " + codeValues[i - 1].ToString() + " is not a valid value in the Code System " + codeSystem;
                                                                                        }
                                                                                        else
                                                                                        {
                                                                                            errorMessage = codeValues[i - 1].ToString() + " is not a valid value in the Code System " + codeSystem;
                                                                                        }
                                                                                    }
                                                                                    else
                                                                                    {
                                                                                        if (errorMessage.Contains("Critical"))
                                                                                        {
                                                                                            errorMessage = "Critical Field: " + codeValues[i - 1].ToString() + " is not a valid value in the Code System " + codeSystem;
                                                                                        }
                                                                                        else
                                                                                        {
                                                                                            errorMessage = codeValues[i - 1].ToString() + " is not a valid value in the Code System " + codeSystem;
                                                                                        }
                                                                                    }
                                                                                    drCode["Error Message"] = errorMessage;
                                                                                    drCode["Error Type"] = "Invalid Value";
                                                                                    drCode["Error Level"] = errorErrorLevel;
                                                                                    AddErrorLevelCount(drCode["Error Type"].ToString(), drCode["Error Level"].ToString());
                                                                                    drCode["XPath"] = cdaObj.XPATH.Substring(0, cdaObj.XPATH.Length - 6);
                                                                                    dtReport.Rows.Add(drCode);
                                                                                    countIV++;
                                                                                }
                                                                            }
                                                                        }
                                                                        if (duplicateCount < 1)
                                                                        {
                                                                            drCode = dtReport.NewRow();
                                                                            drCode["Data Element"] = aLabelValidation[1].ToString();
                                                                            errorMessage = aErrorMessage[1].ToString();
                                                                            if (cdaObj.ValueSetOID.Length > 0 && cdaObj.ValueSetOID != "")
                                                                            {
                                                                                if (errorMessage.Contains("Critical"))
                                                                                {
                                                                                    errorMessage = "Critical Field: " + codeValues[i - 1].ToString() + " is not a valid value in the Code System " + codeSystem;
                                                                                }
                                                                                else
                                                                                {
                                                                                    errorMessage = codeValues[i - 1].ToString() + " is not a valid value in the Code System " + codeSystem;
                                                                                }
                                                                            }
                                                                            else
                                                                            {
                                                                                if (errorMessage.Contains("Critical"))
                                                                                {
                                                                                    errorMessage = "Critical Field: " + codeValues[i - 1].ToString() + " is not a valid value in the Code System " + codeSystem;
                                                                                }
                                                                                else
                                                                                {
                                                                                    errorMessage = codeValues[i - 1].ToString() + " is not a valid value in the Code System " + codeSystem;
                                                                                }
                                                                            }
                                                                            drCode["Error Message"] = errorMessage;
                                                                            drCode["Error Type"] = "Invalid Value";
                                                                            drCode["Error Level"] = errorErrorLevel;
                                                                            AddErrorLevelCount(drCode["Error Type"].ToString(), drCode["Error Level"].ToString());
                                                                            drCode["XPath"] = cdaObj.XPATH.Substring(0, cdaObj.XPATH.Length - 6);
                                                                            dtReport.Rows.Add(drCode);
                                                                            countIV++;
                                                                        }
                                                                    }
                                                                    else
                                                                    {
                                                                        drCode = dtReport.NewRow();
                                                                        drCode["Data Element"] = aLabelValidation[1].ToString();
                                                                        errorMessage = aErrorMessage[1].ToString();
                                                                        if (cdaObj.ValueSetOID.Length > 0 && cdaObj.ValueSetOID != "")
                                                                        {
                                                                            if (errorMessage.Contains("Critical"))
                                                                            {
                                                                                errorMessage = "Critical Field: " + codeValues[i - 1].ToString() + " is not a valid value in the Code System " + codeSystem;
                                                                            }
                                                                            else
                                                                            {
                                                                                errorMessage = codeValues[i - 1].ToString() + " is not a valid value in the Code System " + codeSystem;
                                                                            }
                                                                        }
                                                                        else
                                                                        {
                                                                            if (errorMessage.Contains("Critical"))
                                                                            {
                                                                                errorMessage = "Critical Field: " + codeValues[i - 1].ToString() + " is not a valid value in the Code System " + codeSystem;
                                                                            }
                                                                            else
                                                                            {
                                                                                errorMessage = codeValues[i - 1].ToString() + " is not a valid value in the Code System " + codeSystem;
                                                                            }
                                                                        }
                                                                        drCode["Error Message"] = errorMessage;
                                                                        drCode["Error Type"] = "Invalid Value";
                                                                        drCode["Error Level"] = errorErrorLevel;
                                                                        AddErrorLevelCount(drCode["Error Type"].ToString(), drCode["Error Level"].ToString());
                                                                        drCode["XPath"] = cdaObj.XPATH.Substring(0, cdaObj.XPATH.Length - 6);
                                                                        dtReport.Rows.Add(drCode);
                                                                        countIV++;
                                                                    }
                                                                }
                                                            }
                                                            else if (codeValues[i - 1].ToString().Length == 8)
                                                            {
                                                                string patternCode = @"^[a-zA-Z][0-9]{4}-[a-zA-Z0-9]{2}$";
                                                                Match m = Regex.Match(codeValues[i - 1].ToString(), patternCode);
                                                                if (m.Success)
                                                                {
                                                                }
                                                                else
                                                                {
                                                                    drCode = dtReport.NewRow();
                                                                    drCode["Data Element"] = aLabelValidation[1].ToString();
                                                                    errorMessage = aErrorMessage[1].ToString();
                                                                    if (errorMessage.Contains("Critical"))
                                                                    {
                                                                        errorMessage = "Critical Field: " + codeValues[i - 1].ToString() + " is not a valid value in the Code System " + codeSystem;
                                                                    }
                                                                    else
                                                                    {
                                                                        errorMessage = codeValues[i - 1].ToString() + " is not a valid value in the Code System " + codeSystem;
                                                                    }
                                                                    drCode["Error Message"] = errorMessage;
                                                                    drCode["Error Type"] = "Invalid Value";
                                                                    drCode["Error Level"] = errorErrorLevel;
                                                                    AddErrorLevelCount(drCode["Error Type"].ToString(), drCode["Error Level"].ToString());
                                                                    drCode["XPath"] = cdaObj.XPATH.Substring(0, cdaObj.XPATH.Length - 6);
                                                                    dtReport.Rows.Add(drCode);
                                                                    countIV++;
                                                                }
                                                            }
                                                        }
                                                        else
                                                        {
                                                            if (htDuplicates.Count > 0)
                                                            {
                                                                duplicateCount = 0;
                                                                foreach (DictionaryEntry dupEntry in htDuplicates)
                                                                {
                                                                    if (dupEntry.Value.ToString() == aLabelValidation[1].ToString())
                                                                    {
                                                                        if (dupEntry.Key.ToString() == cdaObj.ID)
                                                                        {
                                                                            duplicateCount++;
                                                                            drCode = dtReport.NewRow();
                                                                            drCode["Data Element"] = aLabelValidation[1].ToString();
                                                                            errorMessage = aErrorMessage[1].ToString();
                                                                            if (errorMessage.Contains("Critical"))
                                                                            {
                                                                                errorMessage = "Critical Field: " + codeValues[i - 1].ToString() + " is not a valid value in the Code System " + codeSystem;
                                                                            }
                                                                            else
                                                                            {
                                                                                errorMessage = codeValues[i - 1].ToString() + " is not a valid value in the Code System " + codeSystem;
                                                                            }
                                                                            drCode["Error Message"] = errorMessage;
                                                                            drCode["Error Type"] = "Invalid Value";
                                                                            drCode["Error Level"] = errorErrorLevel;
                                                                            AddErrorLevelCount(drCode["Error Type"].ToString(), drCode["Error Level"].ToString());
                                                                            drCode["XPath"] = cdaObj.XPATH.Substring(0, cdaObj.XPATH.Length - 6);
                                                                            dtReport.Rows.Add(drCode);
                                                                            countIV++;
                                                                        }
                                                                    }
                                                                }
                                                                if (duplicateCount < 1)
                                                                {
                                                                    drCode = dtReport.NewRow();
                                                                    drCode["Data Element"] = aLabelValidation[1].ToString();
                                                                    errorMessage = aErrorMessage[1].ToString();
                                                                    if (errorMessage.Contains("Critical"))
                                                                    {
                                                                        errorMessage = "Critical Field: " + codeValues[i - 1].ToString() + " is not a valid value in the Code System " + codeSystem;
                                                                    }
                                                                    else
                                                                    {
                                                                        errorMessage = codeValues[i - 1].ToString() + " is not a valid value in the Code System " + codeSystem;
                                                                    }
                                                                    drCode["Error Message"] = errorMessage;
                                                                    drCode["Error Type"] = "Invalid Value";
                                                                    drCode["Error Level"] = errorErrorLevel;
                                                                    AddErrorLevelCount(drCode["Error Type"].ToString(), drCode["Error Level"].ToString());
                                                                    drCode["XPath"] = cdaObj.XPATH.Substring(0, cdaObj.XPATH.Length - 6);
                                                                    dtReport.Rows.Add(drCode);
                                                                    countIV++;
                                                                }
                                                            }
                                                            else
                                                            {
                                                                drCode = dtReport.NewRow();
                                                                drCode["Data Element"] = aLabelValidation[1].ToString();
                                                                errorMessage = aErrorMessage[1].ToString();
                                                                if (errorMessage.Contains("Critical"))
                                                                {
                                                                    errorMessage = "Critical Field: " + codeValues[i - 1].ToString() + " is not a valid value in the Code System " + codeSystem;
                                                                }
                                                                else
                                                                {
                                                                    errorMessage = codeValues[i - 1].ToString() + " is not a valid value in the Code System " + codeSystem;
                                                                }
                                                                drCode["Error Message"] = errorMessage;
                                                                drCode["Error Type"] = "Invalid Value";
                                                                drCode["Error Level"] = errorErrorLevel;
                                                                AddErrorLevelCount(drCode["Error Type"].ToString(), drCode["Error Level"].ToString());
                                                                drCode["XPath"] = cdaObj.XPATH.Substring(0, cdaObj.XPATH.Length - 6);
                                                                dtReport.Rows.Add(drCode);
                                                                countIV++;
                                                            }
                                                        }
                                                    }
                                                    else if (codeSystem == "2.16.840.1.113883.6.12")
                                                    {
                                                        if (codeValues[i - 1].ToString().Length == 5 || codeValues[i - 1].ToString().Length == 8)
                                                        {
                                                            if (codeValues[i - 1].ToString().Length == 5)
                                                            {
                                                                string patternCode = @"^\d{5}$";
                                                                Match m = Regex.Match(codeValues[i - 1].ToString(), patternCode);
                                                                if (m.Success)
                                                                {
                                                                }
                                                                else
                                                                {
                                                                    drCode = dtReport.NewRow();
                                                                    drCode["Data Element"] = aLabelValidation[1].ToString();
                                                                    errorMessage = aErrorMessage[1].ToString();
                                                                    if (errorMessage.Contains("Critical"))
                                                                    {
                                                                        errorMessage = "Critical Field: " + codeValues[i - 1].ToString() + " is not a valid value in the Code System " + codeSystem;
                                                                    }
                                                                    else
                                                                    {
                                                                        errorMessage = codeValues[i - 1].ToString() + " is not a valid value in the Code System " + codeSystem;
                                                                    }
                                                                    drCode["Error Message"] = errorMessage;
                                                                    drCode["Error Type"] = "Invalid Value";
                                                                    drCode["Error Level"] = errorErrorLevel;
                                                                    AddErrorLevelCount(drCode["Error Type"].ToString(), drCode["Error Level"].ToString());
                                                                    drCode["XPath"] = cdaObj.XPATH.Substring(0, cdaObj.XPATH.Length - 6);
                                                                    dtReport.Rows.Add(drCode);
                                                                    countIV++;
                                                                }
                                                            }
                                                            else if (codeValues[i - 1].ToString().Length == 8)
                                                            {
                                                                string patternCode = @"^\d{5}-\d{2}$";
                                                                Match m = Regex.Match(codeValues[i - 1].ToString(), patternCode);
                                                                if (m.Success)
                                                                {
                                                                }
                                                                else
                                                                {
                                                                    drCode = dtReport.NewRow();
                                                                    drCode["Data Element"] = aLabelValidation[1].ToString();
                                                                    errorMessage = aErrorMessage[1].ToString();
                                                                    if (errorMessage.Contains("Critical"))
                                                                    {
                                                                        errorMessage = "Critical Field: " + codeValues[i - 1].ToString() + " is not a valid value in the Code System " + codeSystem;
                                                                    }
                                                                    else
                                                                    {
                                                                        errorMessage = codeValues[i - 1].ToString() + " is not a valid value in the Code System " + codeSystem;
                                                                    }
                                                                    drCode["Error Message"] = errorMessage;
                                                                    drCode["Error Type"] = "Invalid Value";
                                                                    drCode["Error Level"] = errorErrorLevel;
                                                                    AddErrorLevelCount(drCode["Error Type"].ToString(), drCode["Error Level"].ToString());
                                                                    drCode["XPath"] = cdaObj.XPATH.Substring(0, cdaObj.XPATH.Length - 6);
                                                                    dtReport.Rows.Add(drCode);
                                                                    countIV++;
                                                                }
                                                            }
                                                        }
                                                        else
                                                        {
                                                            if (htDuplicates.Count > 0)
                                                            {
                                                                duplicateCount = 0;
                                                                foreach (DictionaryEntry dupEntry in htDuplicates)
                                                                {
                                                                    if (dupEntry.Value.ToString() == aLabelValidation[1].ToString())
                                                                    {
                                                                        if (dupEntry.Key.ToString() == cdaObj.ID)
                                                                        {
                                                                            duplicateCount++;
                                                                            drCode = dtReport.NewRow();
                                                                            drCode["Data Element"] = aLabelValidation[1].ToString();
                                                                            errorMessage = aErrorMessage[1].ToString();
                                                                            if (errorMessage.Contains("Critical"))
                                                                            {
                                                                                errorMessage = "Critical Field: " + codeValues[i - 1].ToString() + " is not a valid value in the Code System " + codeSystem;
                                                                            }
                                                                            else
                                                                            {
                                                                                errorMessage = codeValues[i - 1].ToString() + " is not a valid value in the Code System " + codeSystem;
                                                                            }
                                                                            drCode["Error Message"] = errorMessage;
                                                                            drCode["Error Type"] = "Invalid Value";
                                                                            drCode["Error Level"] = errorErrorLevel;
                                                                            AddErrorLevelCount(drCode["Error Type"].ToString(), drCode["Error Level"].ToString());
                                                                            drCode["XPath"] = cdaObj.XPATH.Substring(0, cdaObj.XPATH.Length - 6);
                                                                            dtReport.Rows.Add(drCode);
                                                                            countIV++;
                                                                        }
                                                                    }
                                                                }
                                                                if (duplicateCount < 1)
                                                                {
                                                                    drCode = dtReport.NewRow();
                                                                    drCode["Data Element"] = aLabelValidation[1].ToString();
                                                                    errorMessage = aErrorMessage[1].ToString();
                                                                    if (errorMessage.Contains("Critical"))
                                                                    {
                                                                        errorMessage = "Critical Field: " + codeValues[i - 1].ToString() + " is not a valid value in the Code System " + codeSystem;
                                                                    }
                                                                    else
                                                                    {
                                                                        errorMessage = codeValues[i - 1].ToString() + " is not a valid value in the Code System " + codeSystem;
                                                                    }
                                                                    drCode["Error Message"] = errorMessage;
                                                                    drCode["Error Type"] = "Invalid Value";
                                                                    drCode["Error Level"] = errorErrorLevel;
                                                                    AddErrorLevelCount(drCode["Error Type"].ToString(), drCode["Error Level"].ToString());
                                                                    drCode["XPath"] = cdaObj.XPATH.Substring(0, cdaObj.XPATH.Length - 6);
                                                                    dtReport.Rows.Add(drCode);
                                                                    countIV++;
                                                                }
                                                            }
                                                            else
                                                            {
                                                                drCode = dtReport.NewRow();
                                                                drCode["Data Element"] = aLabelValidation[1].ToString();
                                                                errorMessage = aErrorMessage[1].ToString();
                                                                if (errorMessage.Contains("Critical"))
                                                                {
                                                                    errorMessage = "Critical Field: " + codeValues[i - 1].ToString() + " is not a valid value in the Code System " + codeSystem;
                                                                }
                                                                else
                                                                {
                                                                    errorMessage = codeValues[i - 1].ToString() + " is not a valid value in the Code System " + codeSystem;
                                                                }
                                                                drCode["Error Message"] = errorMessage;
                                                                drCode["Error Type"] = "Invalid Value";
                                                                drCode["Error Level"] = errorErrorLevel;
                                                                AddErrorLevelCount(drCode["Error Type"].ToString(), drCode["Error Level"].ToString());
                                                                drCode["XPath"] = cdaObj.XPATH.Substring(0, cdaObj.XPATH.Length - 6);
                                                                dtReport.Rows.Add(drCode);
                                                                countIV++;
                                                            }
                                                        }
                                                    }
                                                    else
                                                    {
                                                        if (cdaObj.ValidValues.IndexOf(';') != -1)
                                                        {
                                                            aValidValues = cdaObj.ValidValues.Split(';');
                                                            aValidOIDs = new string[aValidValues.Length];
                                                            aValidValuesTables = new string[aValidValues.Length];
                                                            for (int k = 0; k < aValidValues.Length; k++)
                                                            {
                                                                aValidValuesSplit = null;
                                                                if (aValidValues[k].IndexOf('|') != -1)
                                                                {
                                                                    aValidValuesSplit = aValidValues[k].Split('|');
                                                                    aValidOIDs[k] = aValidValuesSplit[0];
                                                                    aValidValuesTables[k] = aValidValuesSplit[1];
                                                                }
                                                            }
                                                            for (int k = 0; k < aValidValues.Length; k++)
                                                            {
                                                                if (aValidOIDs[k].ToString() == codeSystem)
                                                                {
                                                                    oidFound = true;
                                                                    if (cdaObj.ID == "277")
                                                                    {
                                                                        if (codeValues[i - 1].ToString().IndexOf('.') != -1)
                                                                        {
                                                                            aCodeParts = codeValues[i - 1].ToString().Split('.');
                                                                            codeValues[i - 1] = aCodeParts[0] + aCodeParts[1];
                                                                        }
                                                                    }
                                                                    if (cdaObj.ID == "285")
                                                                    {
                                                                        if (codeSystem == "2.16.840.1.113883.6.43.1")
                                                                        {
                                                                            string originalCode = "";
                                                                            if (codeValues[i - 1].ToString().Substring(0, 1).ToLower() == "m")
                                                                            {
                                                                                originalCode = codeValues[i - 1].ToString();
                                                                                codeValues[i - 1] = codeValues[i - 1].ToString().Substring(1);
                                                                            }
                                                                            else
                                                                            {
                                                                                originalCode = codeValues[i - 1].ToString();
                                                                            }
                                                                            validTable = aValidValuesTables[k].ToString();
                                                                            if (codeValues[i - 1].ToString() != "*INVALID*")
                                                                            {
                                                                                isValueInDB = CheckValueInDBTable(validTable, codeValues[i - 1].ToString());
                                                                                if (!isValueInDB)
                                                                                {
                                                                                    if (htDuplicates.Count > 0)
                                                                                    {
                                                                                        duplicateCount = 0;
                                                                                        foreach (DictionaryEntry dupEntry in htDuplicates)
                                                                                        {
                                                                                            if (dupEntry.Value.ToString() == aLabelValidation[1].ToString())
                                                                                            {
                                                                                                if (dupEntry.Key.ToString() == cdaObj.ID)
                                                                                                {
                                                                                                    duplicateCount++;
                                                                                                    drCode = dtReport.NewRow();
                                                                                                    drCode["Data Element"] = aLabelValidation[1].ToString();
                                                                                                    errorMessage = aErrorMessage[1].ToString();
                                                                                                    if (cdaObj.ValueSetOID != "" && cdaObj.ValueSetOID.Length > 0)
                                                                                                    {
                                                                                                        string valueSetName = string.Empty;
                                                                                                        if (htValueSets.Contains(validTable))
                                                                                                        {
                                                                                                            valueSetName = htValueSets[validTable].ToString();
                                                                                                        }
                                                                                                        else
                                                                                                        {
                                                                                                            valueSetName = string.Empty;
                                                                                                        }
                                                                                                        if (valueSetName != string.Empty)
                                                                                                        {
                                                                                                            if (errorMessage.Contains("Critical"))
                                                                                                            {
                                                                                                                errorMessage = "Critical Field: " + originalCode + " is not a valid value in the Value Set " + valueSetName;
                                                                                                            }
                                                                                                            else
                                                                                                            {
                                                                                                                errorMessage = originalCode + " is not a valid value in the Value Set " + valueSetName;
                                                                                                            }
                                                                                                        }
                                                                                                        else
                                                                                                        {
                                                                                                            if (errorMessage.Contains("Critical"))
                                                                                                            {
                                                                                                                errorMessage = "Critical Field: " + originalCode + " is not a valid value in the Code System " + codeSystem;
                                                                                                            }
                                                                                                            else
                                                                                                            {
                                                                                                                errorMessage = originalCode + " is not a valid value in the Code System " + codeSystem;
                                                                                                            }
                                                                                                        }
                                                                                                    }
                                                                                                    else if (cdaObj.ValueSetOID == "")
                                                                                                    {
                                                                                                        if (errorMessage.Contains("Critical"))
                                                                                                        {
                                                                                                            errorMessage = "Critical Field: " + originalCode + " is not a valid value in the Code System " + codeSystem;
                                                                                                        }
                                                                                                        else
                                                                                                        {
                                                                                                            errorMessage = originalCode + " is not a valid value in the Code System " + codeSystem;
                                                                                                        }
                                                                                                    }
                                                                                                    drCode["Error Message"] = errorMessage;
                                                                                                    drCode["Error Type"] = "Invalid Value";
                                                                                                    drCode["Error Level"] = errorErrorLevel;
                                                                                                    AddErrorLevelCount(drCode["Error Type"].ToString(), drCode["Error Level"].ToString());
                                                                                                    drCode["XPath"] = cdaObj.XPATH.Substring(0, cdaObj.XPATH.Length - 6);
                                                                                                    dtReport.Rows.Add(drCode);
                                                                                                    countIV++;
                                                                                                    break;
                                                                                                }
                                                                                            }
                                                                                        }
                                                                                        if (duplicateCount < 1)
                                                                                        {
                                                                                            drCode = dtReport.NewRow();
                                                                                            drCode["Data Element"] = aLabelValidation[1].ToString();
                                                                                            errorMessage = aErrorMessage[1].ToString();
                                                                                            if (cdaObj.ValueSetOID != "" && cdaObj.ValueSetOID.Length > 0)
                                                                                            {
                                                                                                string valueSetName = string.Empty;
                                                                                                if (htValueSets.Contains(validTable))
                                                                                                {
                                                                                                    valueSetName = htValueSets[validTable].ToString();
                                                                                                }
                                                                                                else
                                                                                                {
                                                                                                    valueSetName = string.Empty;
                                                                                                }
                                                                                                if (valueSetName != string.Empty)
                                                                                                {
                                                                                                    if (errorMessage.Contains("Critical"))
                                                                                                    {
                                                                                                        errorMessage = "Critical Field: " + originalCode + " is not a valid value in the Value Set " + valueSetName;
                                                                                                    }
                                                                                                    else
                                                                                                    {
                                                                                                        errorMessage = originalCode + " is not a valid value in the Value Set " + valueSetName;
                                                                                                    }
                                                                                                }
                                                                                                else
                                                                                                {
                                                                                                    if (errorMessage.Contains("Critical"))
                                                                                                    {
                                                                                                        errorMessage = "Critical Field: " + originalCode + " is not a valid value in the Code System " + codeSystem;
                                                                                                    }
                                                                                                    else
                                                                                                    {
                                                                                                        errorMessage = originalCode + " is not a valid value in the Code System " + codeSystem;
                                                                                                    }
                                                                                                }
                                                                                            }
                                                                                            else if (cdaObj.ValueSetOID == "")
                                                                                            {
                                                                                                if (errorMessage.Contains("Critical"))
                                                                                                {
                                                                                                    errorMessage = "Critical Field: " + originalCode + " is not a valid value in the Code System " + codeSystem;
                                                                                                }
                                                                                                else
                                                                                                {
                                                                                                    errorMessage = originalCode + " is not a valid value in the Code System " + codeSystem;
                                                                                                }
                                                                                            }
                                                                                            drCode["Error Message"] = errorMessage;
                                                                                            drCode["Error Type"] = "Invalid Value";
                                                                                            drCode["Error Level"] = errorErrorLevel;
                                                                                            AddErrorLevelCount(drCode["Error Type"].ToString(), drCode["Error Level"].ToString());
                                                                                            drCode["XPath"] = cdaObj.XPATH.Substring(0, cdaObj.XPATH.Length - 6);
                                                                                            dtReport.Rows.Add(drCode);
                                                                                            countIV++;
                                                                                            break;
                                                                                        }
                                                                                    }
                                                                                    else
                                                                                    {
                                                                                        drCode = dtReport.NewRow();
                                                                                        drCode["Data Element"] = aLabelValidation[1].ToString();
                                                                                        errorMessage = aErrorMessage[1].ToString();
                                                                                        if (cdaObj.ValueSetOID != "" && cdaObj.ValueSetOID.Length > 0)
                                                                                        {
                                                                                            string valueSetName = string.Empty;
                                                                                            if (htValueSets.Contains(validTable))
                                                                                            {
                                                                                                valueSetName = htValueSets[validTable].ToString();
                                                                                            }
                                                                                            else
                                                                                            {
                                                                                                valueSetName = string.Empty;
                                                                                            }
                                                                                            if (valueSetName != string.Empty)
                                                                                            {
                                                                                                if (errorMessage.Contains("Critical"))
                                                                                                {
                                                                                                    errorMessage = "Critical Field: " + originalCode + " is not a valid value in the Value Set " + valueSetName;
                                                                                                }
                                                                                                else
                                                                                                {
                                                                                                    errorMessage = originalCode + " is not a valid value in the Value Set " + valueSetName;
                                                                                                }
                                                                                            }
                                                                                            else
                                                                                            {
                                                                                                if (errorMessage.Contains("Critical"))
                                                                                                {
                                                                                                    errorMessage = "Critical Field: " + originalCode + " is not a valid value in the Code System " + codeSystem;
                                                                                                }
                                                                                                else
                                                                                                {
                                                                                                    errorMessage = originalCode + " is not a valid value in the Code System " + codeSystem;
                                                                                                }
                                                                                            }
                                                                                        }
                                                                                        else if (cdaObj.ValueSetOID == "")
                                                                                        {
                                                                                            if (errorMessage.Contains("Critical"))
                                                                                            {
                                                                                                errorMessage = "Critical Field: " + originalCode + " is not a valid value in the Code System " + codeSystem;
                                                                                            }
                                                                                            else
                                                                                            {
                                                                                                errorMessage = originalCode + " is not a valid value in the Code System " + codeSystem;
                                                                                            }
                                                                                        }
                                                                                        drCode["Error Message"] = errorMessage;
                                                                                        drCode["Error Type"] = "Invalid Value";
                                                                                        drCode["Error Level"] = errorErrorLevel;
                                                                                        AddErrorLevelCount(drCode["Error Type"].ToString(), drCode["Error Level"].ToString());
                                                                                        drCode["XPath"] = cdaObj.XPATH.Substring(0, cdaObj.XPATH.Length - 6);
                                                                                        dtReport.Rows.Add(drCode);
                                                                                        countIV++;
                                                                                        break;
                                                                                    }
                                                                                }
                                                                                break;
                                                                            }
                                                                        }
                                                                    }
                                                                    validTable = aValidValuesTables[k].ToString();
                                                                    if (codeValues[i - 1].ToString() != "*INVALID*")
                                                                    {
                                                                        isValueInDB = CheckValueInDBTable(validTable, codeValues[i - 1].ToString());
                                                                        if (!isValueInDB)
                                                                        {
                                                                            if (htDuplicates.Count > 0)
                                                                            {
                                                                                foreach (DictionaryEntry dupEntry in htDuplicates)
                                                                                {
                                                                                    duplicateCount = 0;
                                                                                    if (dupEntry.Value.ToString() == aLabelValidation[1].ToString())
                                                                                    {
                                                                                        if (dupEntry.Key.ToString() == cdaObj.ID)
                                                                                        {
                                                                                            duplicateCount++;
                                                                                            drCode = dtReport.NewRow();
                                                                                            drCode["Data Element"] = aLabelValidation[1].ToString();
                                                                                            errorMessage = aErrorMessage[1].ToString();
                                                                                            if (cdaObj.ValueSetOID != "" && cdaObj.ValueSetOID.Length > 0)
                                                                                            {
                                                                                                string valueSetName = string.Empty;
                                                                                                if (htValueSets.Contains(validTable))
                                                                                                {
                                                                                                    valueSetName = htValueSets[validTable].ToString();
                                                                                                }
                                                                                                else
                                                                                                {
                                                                                                    valueSetName = string.Empty;
                                                                                                }
                                                                                                if (valueSetName != string.Empty)
                                                                                                {
                                                                                                    if (errorMessage.Contains("Critical"))
                                                                                                    {
                                                                                                        errorMessage = "Critical Field: " + codeValues[i - 1].ToString() + " is not a valid value in the Value Set " + valueSetName;
                                                                                                    }
                                                                                                    else
                                                                                                    {
                                                                                                        errorMessage = codeValues[i - 1].ToString() + " is not a valid value in the Value Set " + valueSetName;
                                                                                                    }
                                                                                                }
                                                                                                else
                                                                                                {
                                                                                                    if (errorMessage.Contains("Critical"))
                                                                                                    {
                                                                                                        errorMessage = "Critical Field: " + codeValues[i - 1].ToString() + " is not a valid value in the Code System " + codeSystem;
                                                                                                    }
                                                                                                    else
                                                                                                    {
                                                                                                        errorMessage = codeValues[i - 1].ToString() + " is not a valid value in the Code System " + codeSystem;
                                                                                                    }
                                                                                                }
                                                                                            }
                                                                                            else if (cdaObj.ValueSetOID == "")
                                                                                            {
                                                                                                if (errorMessage.Contains("Critical"))
                                                                                                {
                                                                                                    errorMessage = "Critical Field: " + codeValues[i - 1].ToString() + " is not a valid value in the Code System " + codeSystem;
                                                                                                }
                                                                                                else
                                                                                                {
                                                                                                    errorMessage = codeValues[i - 1].ToString() + " is not a valid value in the Code System " + codeSystem;
                                                                                                }
                                                                                            }
                                                                                            drCode["Error Message"] = errorMessage;
                                                                                            drCode["Error Type"] = "Invalid Value";
                                                                                            drCode["Error Level"] = errorErrorLevel;
                                                                                            AddErrorLevelCount(drCode["Error Type"].ToString(), drCode["Error Level"].ToString());
                                                                                            drCode["XPath"] = cdaObj.XPATH.Substring(0, cdaObj.XPATH.Length - 6);
                                                                                            dtReport.Rows.Add(drCode);
                                                                                            countIV++;
                                                                                            break;
                                                                                        }
                                                                                    }
                                                                                    break;
                                                                                }
                                                                                if (duplicateCount < 1)
                                                                                {
                                                                                    drCode = dtReport.NewRow();
                                                                                    drCode["Data Element"] = aLabelValidation[1].ToString();
                                                                                    errorMessage = aErrorMessage[1].ToString();
                                                                                    if (cdaObj.ValueSetOID != "" && cdaObj.ValueSetOID.Length > 0)
                                                                                    {
                                                                                        string valueSetName = string.Empty;
                                                                                        if (htValueSets.Contains(validTable))
                                                                                        {
                                                                                            valueSetName = htValueSets[validTable].ToString();
                                                                                        }
                                                                                        else
                                                                                        {
                                                                                            valueSetName = string.Empty;
                                                                                        }
                                                                                        if (valueSetName != string.Empty)
                                                                                        {
                                                                                            if (errorMessage.Contains("Critical"))
                                                                                            {
                                                                                                errorMessage = "Critical Field: " + codeValues[i - 1].ToString() + " is not a valid value in the Value Set " + valueSetName;
                                                                                            }
                                                                                            else
                                                                                            {
                                                                                                errorMessage = codeValues[i - 1].ToString() + " is not a valid value in the Value Set " + valueSetName;
                                                                                            }
                                                                                        }
                                                                                        else
                                                                                        {
                                                                                            if (errorMessage.Contains("Critical"))
                                                                                            {
                                                                                                errorMessage = "Critical Field: " + codeValues[i - 1].ToString() + " is not a valid value in the Code System " + codeSystem;
                                                                                            }
                                                                                            else
                                                                                            {
                                                                                                errorMessage = codeValues[i - 1].ToString() + " is not a valid value in the Code System " + codeSystem;
                                                                                            }
                                                                                        }
                                                                                    }
                                                                                    else if (cdaObj.ValueSetOID == "")
                                                                                    {
                                                                                        if (errorMessage.Contains("Critical"))
                                                                                        {
                                                                                            errorMessage = "Critical Field: " + codeValues[i - 1].ToString() + " is not a valid value in the Code System " + codeSystem;
                                                                                        }
                                                                                        else
                                                                                        {
                                                                                            errorMessage = codeValues[i - 1].ToString() + " is not a valid value in the Code System " + codeSystem;
                                                                                        }
                                                                                    }
                                                                                    drCode["Error Message"] = errorMessage;
                                                                                    drCode["Error Type"] = "Invalid Value";
                                                                                    drCode["Error Level"] = errorErrorLevel;
                                                                                    AddErrorLevelCount(drCode["Error Type"].ToString(), drCode["Error Level"].ToString());
                                                                                    drCode["XPath"] = cdaObj.XPATH.Substring(0, cdaObj.XPATH.Length - 6);
                                                                                    dtReport.Rows.Add(drCode);
                                                                                    countIV++;
                                                                                    break;
                                                                                }
                                                                            }
                                                                            else
                                                                            {
                                                                                drCode = dtReport.NewRow();
                                                                                drCode["Data Element"] = aLabelValidation[1].ToString();
                                                                                errorMessage = aErrorMessage[1].ToString();
                                                                                if (cdaObj.ValueSetOID != "" && cdaObj.ValueSetOID.Length > 0)
                                                                                {
                                                                                    string valueSetName = string.Empty;
                                                                                    if (htValueSets.Contains(validTable))
                                                                                    {
                                                                                        valueSetName = htValueSets[validTable].ToString();
                                                                                    }
                                                                                    else
                                                                                    {
                                                                                        valueSetName = string.Empty;
                                                                                    }
                                                                                    if (valueSetName != string.Empty)
                                                                                    {
                                                                                        if (errorMessage.Contains("Critical"))
                                                                                        {
                                                                                            errorMessage = "Critical Field: " + codeValues[i - 1].ToString() + " is not a valid value in the Value Set " + valueSetName;
                                                                                        }
                                                                                        else
                                                                                        {
                                                                                            errorMessage = codeValues[i - 1].ToString() + " is not a valid value in the Value Set " + valueSetName;
                                                                                        }
                                                                                    }
                                                                                    else
                                                                                    {
                                                                                        if (errorMessage.Contains("Critical"))
                                                                                        {
                                                                                            errorMessage = "Critical Field: " + codeValues[i - 1].ToString() + " is not a valid value in the Code System " + codeSystem;
                                                                                        }
                                                                                        else
                                                                                        {
                                                                                            errorMessage = codeValues[i - 1].ToString() + " is not a valid value in the Code System " + codeSystem;
                                                                                        }
                                                                                    }
                                                                                }
                                                                                else if (cdaObj.ValueSetOID == "")
                                                                                {
                                                                                    if (errorMessage.Contains("Critical"))
                                                                                    {
                                                                                        errorMessage = "Critical Field: " + codeValues[i - 1].ToString() + " is not a valid value in the Code System " + codeSystem;
                                                                                    }
                                                                                    else
                                                                                    {
                                                                                        errorMessage = codeValues[i - 1].ToString() + " is not a valid value in the Code System " + codeSystem;
                                                                                    }
                                                                                }
                                                                                drCode["Error Message"] = errorMessage;
                                                                                drCode["Error Type"] = "Invalid Value";
                                                                                drCode["Error Level"] = errorErrorLevel;
                                                                                AddErrorLevelCount(drCode["Error Type"].ToString(), drCode["Error Level"].ToString());
                                                                                drCode["XPath"] = cdaObj.XPATH.Substring(0, cdaObj.XPATH.Length - 6);
                                                                                dtReport.Rows.Add(drCode);
                                                                                countIV++;
                                                                                break;
                                                                            }
                                                                        }
                                                                        break;
                                                                    }
                                                                }
                                                            }
                                                            if (!oidFound)
                                                            {
                                                                if (codeSystem != "*INVALID*")
                                                                {
                                                                    validOIDList = string.Empty;
                                                                    drCode = dtReport.NewRow();
                                                                    drCode["Data Element"] = aLabelValidation[0].ToString();
                                                                    if (aValidOIDs.Length == 1)
                                                                    {
                                                                        validOIDList = aValidOIDs[0].ToString();
                                                                        drCode["Error Message"] = "The Code System OID " + codeSystem + " for " + aLabelValidation[0].ToString() + " is not valid. Valid Code System OID for this field is " + validOIDList;
                                                                    }
                                                                    else
                                                                    {
                                                                        for (int k = 1; k < aValidOIDs.Length; k++)
                                                                        {
                                                                            validOIDList = validOIDList + ", " + aValidOIDs[k].ToString();
                                                                        }
                                                                        validOIDList = aValidOIDs[0].ToString() + validOIDList;
                                                                        drCode["Error Message"] = "The Code System OID " + codeSystem + " for " + aLabelValidation[0].ToString() + " is not valid. Valid Code System OIDs for this field are " + validOIDList;
                                                                    }
                                                                    drCode["Error Type"] = "Invalid Code System OID";
                                                                    drCode["Error Level"] = critErrorLevel;
                                                                    AddErrorLevelCount(drCode["Error Type"].ToString(), drCode["Error Level"].ToString());
                                                                    drCode["XPath"] = cdaObj.XPATH;
                                                                    dtReport.Rows.Add(drCode);
                                                                    countOID++;
                                                                }
                                                            }
                                                        }
                                                        else if (cdaObj.ValidValues.IndexOf('|') != -1)
                                                        {
                                                            aValidValuesSplit = null;
                                                            drCode = dtReport.NewRow();
                                                            aValidValuesSplit = cdaObj.ValidValues.Split('|');
                                                            if (aValidValuesSplit[0].ToString() == codeSystem)
                                                            {
                                                                validTable = aValidValuesSplit[1].ToString();
                                                                if (codeValues[i - 1].ToString() != "*INVALID*")
                                                                {
                                                                    isValueInDB = CheckValueInDBTable(aValidValuesSplit[1].ToString(), codeValues[i - 1].ToString());
                                                                    if (!isValueInDB)
                                                                    {
                                                                        if (codeValues[i - 1].ToString() == "")
                                                                        {
                                                                            drCode = dtReport.NewRow();
                                                                            drCode["Data Element"] = aLabelValidation[1].ToString();
                                                                            errorMessage = aErrorMessage[1].ToString();
                                                                            if (cdaObj.ValueSetOID != "" && cdaObj.ValueSetOID.Length > 0)
                                                                            {
                                                                                string valueSetName = string.Empty;
                                                                                if (htValueSets.Contains(validTable))
                                                                                {
                                                                                    valueSetName = htValueSets[validTable].ToString();
                                                                                }
                                                                                else
                                                                                {
                                                                                    valueSetName = string.Empty;
                                                                                }
                                                                                if (valueSetName != string.Empty)
                                                                                {
                                                                                    if (errorMessage.Contains("Critical"))
                                                                                    {
                                                                                        errorMessage = "Critical Field: The value \"\" for " + aLabelValidation[1].ToString() + " is not valid in the Value Set " + valueSetName;
                                                                                    }
                                                                                    else
                                                                                    {
                                                                                        errorMessage = "The value \"\" for " + aLabelValidation[1].ToString() + " is not valid in the Value Set " + valueSetName;
                                                                                    }
                                                                                }
                                                                                else
                                                                                {
                                                                                    if (errorMessage.Contains("Critical"))
                                                                                    {
                                                                                        errorMessage = "Critical Field: The value \"\" for " + aLabelValidation[1].ToString() + " is not a valid value in the Code System " + codeSystem;
                                                                                    }
                                                                                    else
                                                                                    {
                                                                                        errorMessage = "The value \"\" for " + aLabelValidation[1].ToString() + " is not a valid value in the Code System " + codeSystem;
                                                                                    }
                                                                                }
                                                                            }
                                                                            else if (cdaObj.ValueSetOID == "")
                                                                            {
                                                                                if (errorMessage.Contains("Critical"))
                                                                                {
                                                                                    errorMessage = "Critical Field: The value \"\" for " + aLabelValidation[1].ToString() + " is not a valid value in the Code System " + codeSystem;
                                                                                }
                                                                                else
                                                                                {
                                                                                    errorMessage = "The value \"\" for " + aLabelValidation[1].ToString() + " is not a valid value in the Code System " + codeSystem;
                                                                                }
                                                                            }
                                                                            drCode["Error Message"] = errorMessage;
                                                                            drCode["Error Type"] = "Invalid Value";
                                                                            drCode["Error Level"] = errorErrorLevel;
                                                                            AddErrorLevelCount(drCode["Error Type"].ToString(), drCode["Error Level"].ToString());
                                                                            drCode["XPath"] = cdaObj.XPATH.Substring(0, xpathWithTable.Length - 6);
                                                                            dtReport.Rows.Add(drCode);
                                                                            countIV++;
                                                                        }
                                                                        else
                                                                        {
                                                                            if (htDuplicates.Count > 0)
                                                                            {
                                                                                duplicateCount = 0;
                                                                                foreach (DictionaryEntry dupEntry in htDuplicates)
                                                                                {
                                                                                    if (dupEntry.Value.ToString() == aLabelValidation[1].ToString())
                                                                                    {
                                                                                        if (dupEntry.Key.ToString() == cdaObj.ID)
                                                                                        {
                                                                                            duplicateCount++;
                                                                                            drCode = dtReport.NewRow();
                                                                                            drCode["Data Element"] = aLabelValidation[1].ToString();
                                                                                            errorMessage = aErrorMessage[1].ToString();
                                                                                            if (cdaObj.ValueSetOID != "" && cdaObj.ValueSetOID.Length > 0)
                                                                                            {
                                                                                                string valueSetName = string.Empty;
                                                                                                if (htValueSets.Contains(validTable))
                                                                                                {
                                                                                                    valueSetName = htValueSets[validTable].ToString();
                                                                                                }
                                                                                                else
                                                                                                {
                                                                                                    valueSetName = string.Empty;
                                                                                                }
                                                                                                if (valueSetName != string.Empty)
                                                                                                {
                                                                                                    if (errorMessage.Contains("Critical"))
                                                                                                    {
                                                                                                        errorMessage = "Critical Field: " + codeValues[i - 1].ToString() + " is not a valid value in the Value Set " + valueSetName;
                                                                                                    }
                                                                                                    else
                                                                                                    {
                                                                                                        errorMessage = codeValues[i - 1].ToString() + " is not a valid value in the Value Set " + valueSetName;
                                                                                                    }
                                                                                                }
                                                                                                else
                                                                                                {
                                                                                                    if (errorMessage.Contains("Critical"))
                                                                                                    {
                                                                                                        errorMessage = "Critical Field: " + codeValues[i - 1].ToString() + " is not a valid value in the Code System " + codeSystem;
                                                                                                    }
                                                                                                    else
                                                                                                    {
                                                                                                        errorMessage = codeValues[i - 1].ToString() + " is not a valid value in the Code System " + codeSystem;
                                                                                                    }
                                                                                                }
                                                                                            }
                                                                                            else if (cdaObj.ValueSetOID == "")
                                                                                            {
                                                                                                if (errorMessage.Contains("Critical"))
                                                                                                {
                                                                                                    errorMessage = "Critical Field: " + codeValues[i - 1].ToString() + " is not a valid value in the Code System " + codeSystem;
                                                                                                }
                                                                                                else
                                                                                                {
                                                                                                    errorMessage = codeValues[i - 1].ToString() + " is not a valid value in the Code System " + codeSystem;
                                                                                                }
                                                                                            }
                                                                                            drCode["Error Message"] = errorMessage;
                                                                                            drCode["Error Type"] = "Invalid Value";
                                                                                            drCode["Error Level"] = errorErrorLevel;
                                                                                            AddErrorLevelCount(drCode["Error Type"].ToString(), drCode["Error Level"].ToString());
                                                                                            drCode["XPath"] = cdaObj.XPATH.Substring(0, xpathWithTable.Length - 6);
                                                                                            dtReport.Rows.Add(drCode);
                                                                                            countIV++;
                                                                                        }
                                                                                    }
                                                                                }
                                                                                if (duplicateCount < 1)
                                                                                {
                                                                                    drCode = dtReport.NewRow();
                                                                                    drCode["Data Element"] = aLabelValidation[1].ToString();
                                                                                    errorMessage = aErrorMessage[1].ToString();
                                                                                    if (cdaObj.ValueSetOID != "" && cdaObj.ValueSetOID.Length > 0)
                                                                                    {
                                                                                        string valueSetName = string.Empty;
                                                                                        if (htValueSets.Contains(validTable))
                                                                                        {
                                                                                            valueSetName = htValueSets[validTable].ToString();
                                                                                        }
                                                                                        else
                                                                                        {
                                                                                            valueSetName = string.Empty;
                                                                                        }
                                                                                        if (valueSetName != string.Empty)
                                                                                        {
                                                                                            if (errorMessage.Contains("Critical"))
                                                                                            {
                                                                                                errorMessage = "Critical Field: " + codeValues[i - 1].ToString() + " is not a valid value in the Value Set " + valueSetName;
                                                                                            }
                                                                                            else
                                                                                            {
                                                                                                errorMessage = codeValues[i - 1].ToString() + " is not a valid value in the Value Set " + valueSetName;
                                                                                            }
                                                                                        }
                                                                                        else
                                                                                        {
                                                                                            if (errorMessage.Contains("Critical"))
                                                                                            {
                                                                                                errorMessage = "Critical Field: " + codeValues[i - 1].ToString() + " is not a valid value in the Code System " + codeSystem;
                                                                                            }
                                                                                            else
                                                                                            {
                                                                                                errorMessage = codeValues[i - 1].ToString() + " is not a valid value in the Code System " + codeSystem;
                                                                                            }
                                                                                        }
                                                                                    }
                                                                                    else if (cdaObj.ValueSetOID == "")
                                                                                    {
                                                                                        if (errorMessage.Contains("Critical"))
                                                                                        {
                                                                                            errorMessage = "Critical Field: " + codeValues[i - 1].ToString() + " is not a valid value in the Code System " + codeSystem;
                                                                                        }
                                                                                        else
                                                                                        {
                                                                                            errorMessage = codeValues[i - 1].ToString() + " is not a valid value in the Code System " + codeSystem;
                                                                                        }
                                                                                    }
                                                                                    drCode["Error Message"] = errorMessage;
                                                                                    drCode["Error Type"] = "Invalid Value";
                                                                                    drCode["Error Level"] = errorErrorLevel;
                                                                                    AddErrorLevelCount(drCode["Error Type"].ToString(), drCode["Error Level"].ToString());
                                                                                    drCode["XPath"] = cdaObj.XPATH.Substring(0, xpathWithTable.Length - 6);
                                                                                    dtReport.Rows.Add(drCode);
                                                                                    countIV++;
                                                                                }
                                                                            }
                                                                            else
                                                                            {
                                                                                drCode = dtReport.NewRow();
                                                                                drCode["Data Element"] = aLabelValidation[1].ToString();
                                                                                errorMessage = aErrorMessage[1].ToString();
                                                                                if (cdaObj.ValueSetOID != "" && cdaObj.ValueSetOID.Length > 0)
                                                                                {
                                                                                    string valueSetName = string.Empty;
                                                                                    if (htValueSets.Contains(validTable))
                                                                                    {
                                                                                        valueSetName = htValueSets[validTable].ToString();
                                                                                    }
                                                                                    else
                                                                                    {
                                                                                        valueSetName = string.Empty;
                                                                                    }
                                                                                    if (valueSetName != string.Empty)
                                                                                    {
                                                                                        if (errorMessage.Contains("Critical"))
                                                                                        {
                                                                                            errorMessage = "Critical Field: " + codeValues[i - 1].ToString() + " is not a valid value in the Value Set " + valueSetName;
                                                                                        }
                                                                                        else
                                                                                        {
                                                                                            errorMessage = codeValues[i - 1].ToString() + " is not a valid value in the Value Set " + valueSetName;
                                                                                        }
                                                                                    }
                                                                                    else
                                                                                    {
                                                                                        if (errorMessage.Contains("Critical"))
                                                                                        {
                                                                                            errorMessage = "Critical Field: " + codeValues[i - 1].ToString() + " is not a valid value in the Code System " + codeSystem;
                                                                                        }
                                                                                        else
                                                                                        {
                                                                                            errorMessage = codeValues[i - 1].ToString() + " is not a valid value in the Code System " + codeSystem;
                                                                                        }
                                                                                    }
                                                                                }
                                                                                else if (cdaObj.ValueSetOID == "")
                                                                                {
                                                                                    if (errorMessage.Contains("Critical"))
                                                                                    {
                                                                                        errorMessage = "Critical Field: " + codeValues[i - 1].ToString() + " is not a valid value in the Code System " + codeSystem;
                                                                                    }
                                                                                    else
                                                                                    {
                                                                                        errorMessage = codeValues[i - 1].ToString() + " is not a valid value in the Code System " + codeSystem;
                                                                                    }
                                                                                }
                                                                                drCode["Error Message"] = errorMessage;
                                                                                drCode["Error Type"] = "Invalid Value";
                                                                                drCode["Error Level"] = errorErrorLevel;
                                                                                AddErrorLevelCount(drCode["Error Type"].ToString(), drCode["Error Level"].ToString());
                                                                                drCode["XPath"] = cdaObj.XPATH.Substring(0, xpathWithTable.Length - 6);
                                                                                dtReport.Rows.Add(drCode);
                                                                                countIV++;
                                                                            }
                                                                        }
                                                                    }
                                                                }
                                                            }
                                                            else
                                                            {
                                                                drCode = dtReport.NewRow();
                                                                drCode["Data Element"] = aLabelValidation[0].ToString();
                                                                drCode["Error Message"] = "The Code System OID " + codeSystem + " for " + aLabelValidation[0].ToString() + " is not valid. Valid Code System OID for this field is " + aValidValuesSplit[0].ToString();
                                                                drCode["Error Type"] = "Invalid Code System OID";
                                                                drCode["Error Level"] = critErrorLevel;
                                                                AddErrorLevelCount(drCode["Error Type"].ToString(), drCode["Error Level"].ToString());
                                                                drCode["XPath"] = cdaObj.XPATH;
                                                                dtReport.Rows.Add(drCode);
                                                                countOID++;
                                                            }
                                                        }
                                                    }
                                                }
                                                else if (cdaObj.ID != "285" && cdaObj.ID != "277" && (codeSystem == "2.16.840.1.113883.6.103" || codeSystem == "2.16.840.1.113883.6.90"))
                                                {
                                                    if (!htCancerReportability.ContainsKey(cdaObj.ID))
                                                    {
                                                        htCancerReportability.Add(cdaObj.ID, cdaObj);
                                                    }
                                                }
                                                else if (cdaObj.ValidValues != "" && cdaObj.ValidValues.Length > 0)
                                                {
                                                    if (cdaObj.ValidValues.IndexOf(';') != -1)
                                                    {
                                                        aValidValues = cdaObj.ValidValues.Split(';');
                                                        aValidOIDs = new string[aValidValues.Length];
                                                        aValidValuesTables = new string[aValidValues.Length];
                                                        for (int k = 0; k < aValidValues.Length; k++)
                                                        {
                                                            aValidValuesSplit = null;
                                                            if (aValidValues[k].IndexOf('|') != -1)
                                                            {
                                                                aValidValuesSplit = aValidValues[k].Split('|');
                                                                aValidOIDs[k] = aValidValuesSplit[0];
                                                                aValidValuesTables[k] = aValidValuesSplit[1];
                                                            }
                                                        }
                                                        for (int k = 0; k < aValidValues.Length; k++)
                                                        {
                                                            if (aValidOIDs[k].ToString() == codeSystem)
                                                            {
                                                                oidFound = true;
                                                                if (cdaObj.ID == "277")
                                                                {
                                                                    if (codeValues[i - 1].ToString().IndexOf('.') != -1)
                                                                    {
                                                                        aCodeParts = codeValues[i - 1].ToString().Split('.');
                                                                        codeValues[i - 1] = aCodeParts[0] + aCodeParts[1];
                                                                    }
                                                                }
                                                                if (cdaObj.ID == "285")
                                                                {
                                                                    if (codeSystem == "2.16.840.1.113883.6.43.1")
                                                                    {
                                                                        string originalCode = "";
                                                                        if (codeValues[i - 1].ToString().Substring(0, 1).ToLower() == "m")
                                                                        {
                                                                            originalCode = codeValues[i - 1].ToString();
                                                                            codeValues[i - 1] = codeValues[i - 1].ToString().Substring(1);
                                                                        }
                                                                        else
                                                                        {
                                                                            originalCode = codeValues[i - 1].ToString();
                                                                        }
                                                                        validTable = aValidValuesTables[k].ToString();
                                                                        if (codeValues[i - 1].ToString() != "*INVALID*")
                                                                        {
                                                                            isValueInDB = CheckValueInDBTable(validTable, codeValues[i - 1].ToString());
                                                                            if (!isValueInDB)
                                                                            {
                                                                                if (htDuplicates.Count > 0)
                                                                                {
                                                                                    duplicateCount = 0;
                                                                                    foreach (DictionaryEntry dupEntry in htDuplicates)
                                                                                    {
                                                                                        if (dupEntry.Value.ToString() == aLabelValidation[1].ToString())
                                                                                        {
                                                                                            if (dupEntry.Key.ToString() == cdaObj.ID)
                                                                                            {
                                                                                                duplicateCount++;
                                                                                                drCode = dtReport.NewRow();
                                                                                                drCode["Data Element"] = aLabelValidation[1].ToString();
                                                                                                errorMessage = aErrorMessage[1].ToString();
                                                                                                if (cdaObj.ValueSetOID != "" && cdaObj.ValueSetOID.Length > 0)
                                                                                                {
                                                                                                    string valueSetName = string.Empty;
                                                                                                    if (htValueSets.Contains(validTable))
                                                                                                    {
                                                                                                        valueSetName = htValueSets[validTable].ToString();
                                                                                                    }
                                                                                                    else
                                                                                                    {
                                                                                                        valueSetName = string.Empty;
                                                                                                    }
                                                                                                    if (valueSetName != string.Empty)
                                                                                                    {
                                                                                                        if (errorMessage.Contains("Critical"))
                                                                                                        {
                                                                                                            errorMessage = "Critical Field: " + originalCode + " is not a valid value in the Value Set " + valueSetName;
                                                                                                        }
                                                                                                        else
                                                                                                        {
                                                                                                            errorMessage = originalCode + " is not a valid value in the Value Set " + valueSetName;
                                                                                                        }
                                                                                                    }
                                                                                                    else
                                                                                                    {
                                                                                                        if (errorMessage.Contains("Critical"))
                                                                                                        {
                                                                                                            errorMessage = "Critical Field: " + originalCode + " is not a valid value in the Code System " + codeSystem;
                                                                                                        }
                                                                                                        else
                                                                                                        {
                                                                                                            errorMessage = originalCode + " is not a valid value in the Code System " + codeSystem;
                                                                                                        }
                                                                                                    }
                                                                                                }
                                                                                                else if (cdaObj.ValueSetOID == "")
                                                                                                {
                                                                                                    if (errorMessage.Contains("Critical"))
                                                                                                    {
                                                                                                        errorMessage = "Critical Field: " + originalCode + " is not a valid value in the Code System " + codeSystem;
                                                                                                    }
                                                                                                    else
                                                                                                    {
                                                                                                        errorMessage = originalCode + " is not a valid value in the Code System " + codeSystem;
                                                                                                    }
                                                                                                }
                                                                                                drCode["Error Message"] = errorMessage;
                                                                                                drCode["Error Type"] = "Invalid Value";
                                                                                                drCode["Error Level"] = errorErrorLevel;
                                                                                                AddErrorLevelCount(drCode["Error Type"].ToString(), drCode["Error Level"].ToString());
                                                                                                drCode["XPath"] = cdaObj.XPATH.Substring(0, cdaObj.XPATH.Length - 6);
                                                                                                dtReport.Rows.Add(drCode);
                                                                                                countIV++;
                                                                                                break;
                                                                                            }
                                                                                        }
                                                                                    }
                                                                                    if (duplicateCount < 1)
                                                                                    {
                                                                                        drCode = dtReport.NewRow();
                                                                                        drCode["Data Element"] = aLabelValidation[1].ToString();
                                                                                        errorMessage = aErrorMessage[1].ToString();
                                                                                        if (cdaObj.ValueSetOID != "" && cdaObj.ValueSetOID.Length > 0)
                                                                                        {
                                                                                            string valueSetName = string.Empty;
                                                                                            if (htValueSets.Contains(validTable))
                                                                                            {
                                                                                                valueSetName = htValueSets[validTable].ToString();
                                                                                            }
                                                                                            else
                                                                                            {
                                                                                                valueSetName = string.Empty;
                                                                                            }
                                                                                            if (valueSetName != string.Empty)
                                                                                            {
                                                                                                if (errorMessage.Contains("Critical"))
                                                                                                {
                                                                                                    errorMessage = "Critical Field: " + originalCode + " is not a valid value in the Value Set " + valueSetName;
                                                                                                }
                                                                                                else
                                                                                                {
                                                                                                    errorMessage = originalCode + " is not a valid value in the Value Set " + valueSetName;
                                                                                                }
                                                                                            }
                                                                                            else
                                                                                            {
                                                                                                if (errorMessage.Contains("Critical"))
                                                                                                {
                                                                                                    errorMessage = "Critical Field: " + originalCode + " is not a valid value in the Code System " + codeSystem;
                                                                                                }
                                                                                                else
                                                                                                {
                                                                                                    errorMessage = originalCode + " is not a valid value in the Code System " + codeSystem;
                                                                                                }
                                                                                            }
                                                                                        }
                                                                                        else if (cdaObj.ValueSetOID == "")
                                                                                        {
                                                                                            if (errorMessage.Contains("Critical"))
                                                                                            {
                                                                                                errorMessage = "Critical Field: " + originalCode + " is not a valid value in the Code System " + codeSystem;
                                                                                            }
                                                                                            else
                                                                                            {
                                                                                                errorMessage = originalCode + " is not a valid value in the Code System " + codeSystem;
                                                                                            }
                                                                                        }
                                                                                        drCode["Error Message"] = errorMessage;
                                                                                        drCode["Error Type"] = "Invalid Value";
                                                                                        drCode["Error Level"] = errorErrorLevel;
                                                                                        AddErrorLevelCount(drCode["Error Type"].ToString(), drCode["Error Level"].ToString());
                                                                                        drCode["XPath"] = cdaObj.XPATH.Substring(0, cdaObj.XPATH.Length - 6);
                                                                                        dtReport.Rows.Add(drCode);
                                                                                        countIV++;
                                                                                        break;
                                                                                    }
                                                                                }
                                                                                else
                                                                                {
                                                                                    drCode = dtReport.NewRow();
                                                                                    drCode["Data Element"] = aLabelValidation[1].ToString();
                                                                                    errorMessage = aErrorMessage[1].ToString();
                                                                                    if (cdaObj.ValueSetOID != "" && cdaObj.ValueSetOID.Length > 0)
                                                                                    {
                                                                                        string valueSetName = string.Empty;
                                                                                        if (htValueSets.Contains(validTable))
                                                                                        {
                                                                                            valueSetName = htValueSets[validTable].ToString();
                                                                                        }
                                                                                        else
                                                                                        {
                                                                                            valueSetName = string.Empty;
                                                                                        }
                                                                                        if (valueSetName != string.Empty)
                                                                                        {
                                                                                            if (errorMessage.Contains("Critical"))
                                                                                            {
                                                                                                errorMessage = "Critical Field: " + originalCode + " is not a valid value in the Value Set " + valueSetName;
                                                                                            }
                                                                                            else
                                                                                            {
                                                                                                errorMessage = originalCode + " is not a valid value in the Value Set " + valueSetName;
                                                                                            }
                                                                                        }
                                                                                        else
                                                                                        {
                                                                                            if (errorMessage.Contains("Critical"))
                                                                                            {
                                                                                                errorMessage = "Critical Field: " + originalCode + " is not a valid value in the Code System " + codeSystem;
                                                                                            }
                                                                                            else
                                                                                            {
                                                                                                errorMessage = originalCode + " is not a valid value in the Code System " + codeSystem;
                                                                                            }
                                                                                        }
                                                                                    }
                                                                                    else if (cdaObj.ValueSetOID == "")
                                                                                    {
                                                                                        if (errorMessage.Contains("Critical"))
                                                                                        {
                                                                                            errorMessage = "Critical Field: " + originalCode + " is not a valid value in the Code System " + codeSystem;
                                                                                        }
                                                                                        else
                                                                                        {
                                                                                            errorMessage = originalCode + " is not a valid value in the Code System " + codeSystem;
                                                                                        }
                                                                                    }
                                                                                    drCode["Error Message"] = errorMessage;
                                                                                    drCode["Error Type"] = "Invalid Value";
                                                                                    drCode["Error Level"] = errorErrorLevel;
                                                                                    AddErrorLevelCount(drCode["Error Type"].ToString(), drCode["Error Level"].ToString());
                                                                                    drCode["XPath"] = cdaObj.XPATH.Substring(0, cdaObj.XPATH.Length - 6);
                                                                                    dtReport.Rows.Add(drCode);
                                                                                    countIV++;
                                                                                    break;
                                                                                }
                                                                            }
                                                                            break;
                                                                        }
                                                                    }
                                                                }
                                                                validTable = aValidValuesTables[k].ToString();
                                                                if (codeValues[i - 1].ToString() != "*INVALID*")
                                                                {
                                                                    isValueInDB = CheckValueInDBTable(aValidValuesTables[k].ToString(), codeValues[i - 1].ToString());
                                                                    if (!isValueInDB)
                                                                    {
                                                                        if (htDuplicates.Count > 0)
                                                                        {
                                                                            duplicateCount = 0;
                                                                            foreach (DictionaryEntry dupEntry in htDuplicates)
                                                                            {
                                                                                if (dupEntry.Value.ToString() == aLabelValidation[1].ToString())
                                                                                {
                                                                                    if (dupEntry.Key.ToString() == cdaObj.ID)
                                                                                    {
                                                                                        duplicateCount++;
                                                                                        drCode = dtReport.NewRow();
                                                                                        drCode["Data Element"] = aLabelValidation[1].ToString();
                                                                                        errorMessage = aErrorMessage[1].ToString();
                                                                                        if (cdaObj.ValueSetOID != "" && cdaObj.ValueSetOID.Length > 0)
                                                                                        {
                                                                                            string valueSetName = string.Empty;
                                                                                            if (htValueSets.Contains(validTable))
                                                                                            {
                                                                                                valueSetName = htValueSets[validTable].ToString();
                                                                                            }
                                                                                            else
                                                                                            {
                                                                                                valueSetName = string.Empty;
                                                                                            }
                                                                                            if (valueSetName != string.Empty)
                                                                                            {
                                                                                                if (errorMessage.Contains("Critical"))
                                                                                                {
                                                                                                    errorMessage = "Critical Field: " + codeValues[i - 1].ToString() + " is not a valid value in the Value Set " + valueSetName;
                                                                                                }
                                                                                                else
                                                                                                {
                                                                                                    errorMessage = codeValues[i - 1].ToString() + " is not a valid value in the Value Set " + valueSetName;
                                                                                                }
                                                                                            }
                                                                                            else
                                                                                            {
                                                                                                if (errorMessage.Contains("Critical"))
                                                                                                {
                                                                                                    errorMessage = "Critical Field: " + codeValues[i - 1].ToString() + " is not a valid value in the Code System " + codeSystem;
                                                                                                }
                                                                                                else
                                                                                                {
                                                                                                    errorMessage = codeValues[i - 1].ToString() + " is not a valid value in the Code System " + codeSystem;
                                                                                                }
                                                                                            }
                                                                                        }
                                                                                        else if (cdaObj.ValueSetOID == "")
                                                                                        {
                                                                                            if (errorMessage.Contains("Critical"))
                                                                                            {
                                                                                                errorMessage = "Critical Field: " + codeValues[i - 1].ToString() + " is not a valid value in the Code System " + codeSystem;
                                                                                            }
                                                                                            else
                                                                                            {
                                                                                                errorMessage = codeValues[i - 1].ToString() + " is not a valid value in the Code System " + codeSystem;
                                                                                            }
                                                                                        }
                                                                                        drCode["Error Message"] = errorMessage;
                                                                                        drCode["Error Type"] = "Invalid Value";
                                                                                        drCode["Error Level"] = errorErrorLevel;
                                                                                        AddErrorLevelCount(drCode["Error Type"].ToString(), drCode["Error Level"].ToString());
                                                                                        drCode["XPath"] = cdaObj.XPATH.Substring(0, cdaObj.XPATH.Length - 6);
                                                                                        dtReport.Rows.Add(drCode);
                                                                                        countIV++;
                                                                                        break;
                                                                                    }
                                                                                }
                                                                            }
                                                                            if (duplicateCount < 1)
                                                                            {
                                                                                drCode = dtReport.NewRow();
                                                                                drCode["Data Element"] = aLabelValidation[1].ToString();
                                                                                errorMessage = aErrorMessage[1].ToString();
                                                                                if (cdaObj.ValueSetOID != "" && cdaObj.ValueSetOID.Length > 0)
                                                                                {
                                                                                    string valueSetName = string.Empty;
                                                                                    if (htValueSets.Contains(validTable))
                                                                                    {
                                                                                        valueSetName = htValueSets[validTable].ToString();
                                                                                    }
                                                                                    else
                                                                                    {
                                                                                        valueSetName = string.Empty;
                                                                                    }
                                                                                    if (valueSetName != string.Empty)
                                                                                    {
                                                                                        if (errorMessage.Contains("Critical"))
                                                                                        {
                                                                                            errorMessage = "Critical Field: " + codeValues[i - 1].ToString() + " is not a valid value in the Value Set " + valueSetName;
                                                                                        }
                                                                                        else
                                                                                        {
                                                                                            errorMessage = codeValues[i - 1].ToString() + " is not a valid value in the Value Set " + valueSetName;
                                                                                        }
                                                                                    }
                                                                                    else
                                                                                    {
                                                                                        if (errorMessage.Contains("Critical"))
                                                                                        {
                                                                                            errorMessage = "Critical Field: " + codeValues[i - 1].ToString() + " is not a valid value in the Code System " + codeSystem;
                                                                                        }
                                                                                        else
                                                                                        {
                                                                                            errorMessage = codeValues[i - 1].ToString() + " is not a valid value in the Code System " + codeSystem;
                                                                                        }
                                                                                    }
                                                                                }
                                                                                else if (cdaObj.ValueSetOID == "")
                                                                                {
                                                                                    if (errorMessage.Contains("Critical"))
                                                                                    {
                                                                                        errorMessage = "Critical Field: " + codeValues[i - 1].ToString() + " is not a valid value in the Code System " + codeSystem;
                                                                                    }
                                                                                    else
                                                                                    {
                                                                                        errorMessage = codeValues[i - 1].ToString() + " is not a valid value in the Code System " + codeSystem;
                                                                                    }
                                                                                }
                                                                                drCode["Error Message"] = errorMessage;
                                                                                drCode["Error Type"] = "Invalid Value";
                                                                                drCode["Error Level"] = errorErrorLevel;
                                                                                AddErrorLevelCount(drCode["Error Type"].ToString(), drCode["Error Level"].ToString());
                                                                                drCode["XPath"] = cdaObj.XPATH.Substring(0, cdaObj.XPATH.Length - 6);
                                                                                dtReport.Rows.Add(drCode);
                                                                                countIV++;
                                                                                break;
                                                                            }
                                                                        }
                                                                        else
                                                                        {
                                                                            drCode = dtReport.NewRow();
                                                                            drCode["Data Element"] = aLabelValidation[1].ToString();
                                                                            errorMessage = aErrorMessage[1].ToString();
                                                                            if (cdaObj.ValueSetOID != "" && cdaObj.ValueSetOID.Length > 0)
                                                                            {
                                                                                string valueSetName = string.Empty;
                                                                                if (htValueSets.Contains(validTable))
                                                                                {
                                                                                    valueSetName = htValueSets[validTable].ToString();
                                                                                }
                                                                                else
                                                                                {
                                                                                    valueSetName = string.Empty;
                                                                                }
                                                                                if (valueSetName != string.Empty)
                                                                                {
                                                                                    if (errorMessage.Contains("Critical"))
                                                                                    {
                                                                                        errorMessage = "Critical Field: " + codeValues[i - 1].ToString() + " is not a valid value in the Value Set " + valueSetName;
                                                                                    }
                                                                                    else
                                                                                    {
                                                                                        errorMessage = codeValues[i - 1].ToString() + " is not a valid value in the Value Set " + valueSetName;
                                                                                    }
                                                                                }
                                                                                else
                                                                                {
                                                                                    if (errorMessage.Contains("Critical"))
                                                                                    {
                                                                                        errorMessage = "Critical Field: " + codeValues[i - 1].ToString() + " is not a valid value in the Code System " + codeSystem;
                                                                                    }
                                                                                    else
                                                                                    {
                                                                                        errorMessage = codeValues[i - 1].ToString() + " is not a valid value in the Code System " + codeSystem;
                                                                                    }
                                                                                }
                                                                            }
                                                                            else if (cdaObj.ValueSetOID == "")
                                                                            {
                                                                                if (errorMessage.Contains("Critical"))
                                                                                {
                                                                                    errorMessage = "Critical Field: " + codeValues[i - 1].ToString() + " is not a valid value in the Code System " + codeSystem;
                                                                                }
                                                                                else
                                                                                {
                                                                                    errorMessage = codeValues[i - 1].ToString() + " is not a valid value in the Code System " + codeSystem;
                                                                                }
                                                                            }
                                                                            drCode["Error Message"] = errorMessage;
                                                                            drCode["Error Type"] = "Invalid Value";
                                                                            drCode["Error Level"] = errorErrorLevel;
                                                                            AddErrorLevelCount(drCode["Error Type"].ToString(), drCode["Error Level"].ToString());
                                                                            drCode["XPath"] = cdaObj.XPATH.Substring(0, cdaObj.XPATH.Length - 6);
                                                                            dtReport.Rows.Add(drCode);
                                                                            countIV++;
                                                                            break;
                                                                        }
                                                                    }
                                                                    break;
                                                                }
                                                            }
                                                        }
                                                        if (!oidFound)
                                                        {
                                                            if (codeSystem != "*INVALID*")
                                                            {
                                                                validOIDList = string.Empty;
                                                                drCode = dtReport.NewRow();
                                                                drCode["Data Element"] = aLabelValidation[0].ToString();
                                                                if (aValidOIDs.Length == 1)
                                                                {
                                                                    validOIDList = aValidOIDs[0].ToString();
                                                                    drCode["Error Message"] = "The Code System OID " + codeSystem + " for " + aLabelValidation[0].ToString() + " is not valid. Valid Code System OID for this field is " + validOIDList;
                                                                }
                                                                else
                                                                {
                                                                    for (int k = 1; k < aValidOIDs.Length; k++)
                                                                    {
                                                                        validOIDList = validOIDList + ", " + aValidOIDs[k].ToString();
                                                                    }
                                                                    validOIDList = aValidOIDs[0] + validOIDList;
                                                                    drCode["Error Message"] = "The Code System OID " + codeSystem + " for " + aLabelValidation[0].ToString() + " is not valid. Valid Code System OIDs for this field are " + validOIDList;
                                                                }
                                                                drCode["Error Type"] = "Invalid Code System OID";
                                                                drCode["Error Level"] = critErrorLevel;
                                                                AddErrorLevelCount(drCode["Error Type"].ToString(), drCode["Error Level"].ToString());
                                                                drCode["XPath"] = cdaObj.XPATH;
                                                                dtReport.Rows.Add(drCode);
                                                                countOID++;
                                                            }
                                                        }
                                                    }
                                                    else if (cdaObj.ValidValues.IndexOf('|') != -1)
                                                    {
                                                        aErrorMessage = null;
                                                        drCode = dtReport.NewRow();
                                                        aValidValuesSplit = cdaObj.ValidValues.Split('|');
                                                        if (aValidValuesSplit[0].ToString() == codeSystem)
                                                        {
                                                            validTable = aValidValuesSplit[1].ToString();
                                                            if (codeValues[i - 1].ToString() != "*INVALID*")
                                                            {
                                                                isValueInDB = CheckValueInDBTable(validTable, codeValues[i - 1].ToString());
                                                                if (!isValueInDB)
                                                                {
                                                                    if (codeValues[i - 1].ToString() == "")
                                                                    {
                                                                        if (htDuplicates.Count > 0)
                                                                        {
                                                                            duplicateCount = 0;
                                                                            foreach (DictionaryEntry dupEntry in htDuplicates)
                                                                            {
                                                                                if (dupEntry.Value.ToString() == aLabelValidation[1].ToString())
                                                                                {
                                                                                    if (dupEntry.Key.ToString() == cdaObj.ID)
                                                                                    {
                                                                                        duplicateCount++;
                                                                                        drCode = dtReport.NewRow();
                                                                                        drCode["Data Element"] = aLabelValidation[1].ToString();
                                                                                        errorMessage = "";
                                                                                        if (cdaObj.ValueSetOID != "" && cdaObj.ValueSetOID.Length > 0)
                                                                                        {
                                                                                            string valueSetName = string.Empty;
                                                                                            if (htValueSets.Contains(validTable))
                                                                                            {
                                                                                                valueSetName = htValueSets[validTable].ToString();
                                                                                            }
                                                                                            else
                                                                                            {
                                                                                                valueSetName = string.Empty;
                                                                                            }
                                                                                            if (valueSetName != string.Empty)
                                                                                            {
                                                                                                if (errorMessage.Contains("Critical"))
                                                                                                {
                                                                                                    errorMessage = "Critical Field: The value \"\" for " + aLabelValidation[1].ToString() + " is not valid in the Value Set " + valueSetName;
                                                                                                }
                                                                                                else
                                                                                                {
                                                                                                    errorMessage = "The value \"\" for " + aLabelValidation[1].ToString() + " is not valid in the Value Set " + valueSetName;
                                                                                                }
                                                                                            }
                                                                                            else
                                                                                            {
                                                                                                if (errorMessage.Contains("Critical"))
                                                                                                {
                                                                                                    errorMessage = "Critical Field: The value \"\" for " + aLabelValidation[1].ToString() + " is not a valid value in the Code System " + codeSystem;
                                                                                                }
                                                                                                else
                                                                                                {
                                                                                                    errorMessage = "The value \"\" for " + aLabelValidation[1].ToString() + " is not a valid value in the Code System " + codeSystem;
                                                                                                }
                                                                                            }
                                                                                        }
                                                                                        else if (cdaObj.ValueSetOID == "")
                                                                                        {
                                                                                            if (errorMessage.Contains("Critical"))
                                                                                            {
                                                                                                errorMessage = "Critical Field: The value \"\" for " + aLabelValidation[1].ToString() + " is not a valid value in the Code System " + codeSystem;
                                                                                            }
                                                                                            else
                                                                                            {
                                                                                                errorMessage = "The value \"\" for " + aLabelValidation[1].ToString() + " is not a valid value in the Code System " + codeSystem;
                                                                                            }
                                                                                        }
                                                                                        drCode["Error Message"] = errorMessage;
                                                                                        drCode["Error Type"] = "Invalid Value";
                                                                                        drCode["Error Level"] = errorErrorLevel;
                                                                                        AddErrorLevelCount(drCode["Error Type"].ToString(), drCode["Error Level"].ToString());
                                                                                        drCode["XPath"] = cdaObj.XPATH.Substring(0, xpathWithTable.Length - 6);
                                                                                        dtReport.Rows.Add(drCode);
                                                                                        countIV++;
                                                                                    }
                                                                                }
                                                                            }
                                                                            if (duplicateCount < 1)
                                                                            {
                                                                                drCode = dtReport.NewRow();
                                                                                drCode["Data Element"] = aLabelValidation[1].ToString();
                                                                                errorMessage = "";
                                                                                if (cdaObj.ValueSetOID != "" && cdaObj.ValueSetOID.Length > 0)
                                                                                {
                                                                                    string valueSetName = string.Empty;
                                                                                    if (htValueSets.Contains(validTable))
                                                                                    {
                                                                                        valueSetName = htValueSets[validTable].ToString();
                                                                                    }
                                                                                    else
                                                                                    {
                                                                                        valueSetName = string.Empty;
                                                                                    }
                                                                                    if (valueSetName != string.Empty)
                                                                                    {
                                                                                        if (errorMessage.Contains("Critical"))
                                                                                        {
                                                                                            errorMessage = "Critical Field: The value \"\" for " + aLabelValidation[1].ToString() + " is not valid in the Value Set " + valueSetName;
                                                                                        }
                                                                                        else
                                                                                        {
                                                                                            errorMessage = "The value \"\" for " + aLabelValidation[1].ToString() + " is not valid in the Value Set " + valueSetName;
                                                                                        }
                                                                                    }
                                                                                    else
                                                                                    {
                                                                                        if (errorMessage.Contains("Critical"))
                                                                                        {
                                                                                            errorMessage = "Critical Field: The value \"\" for " + aLabelValidation[1].ToString() + " is not a valid value in the Code System " + codeSystem;
                                                                                        }
                                                                                        else
                                                                                        {
                                                                                            errorMessage = "The value \"\" for " + aLabelValidation[1].ToString() + " is not a valid value in the Code System " + codeSystem;
                                                                                        }
                                                                                    }
                                                                                }
                                                                                else if (cdaObj.ValueSetOID == "")
                                                                                {
                                                                                    if (errorMessage.Contains("Critical"))
                                                                                    {
                                                                                        errorMessage = "Critical Field: The value \"\" for " + aLabelValidation[1].ToString() + " is not a valid value in the Code System " + codeSystem;
                                                                                    }
                                                                                    else
                                                                                    {
                                                                                        errorMessage = "The value \"\" for " + aLabelValidation[1].ToString() + " is not a valid value in the Code System " + codeSystem;
                                                                                    }
                                                                                }
                                                                                drCode["Error Message"] = errorMessage;
                                                                                drCode["Error Type"] = "Invalid Value";
                                                                                drCode["Error Level"] = errorErrorLevel;
                                                                                AddErrorLevelCount(drCode["Error Type"].ToString(), drCode["Error Level"].ToString());
                                                                                drCode["XPath"] = cdaObj.XPATH.Substring(0, xpathWithTable.Length - 6);
                                                                                dtReport.Rows.Add(drCode);
                                                                                countIV++;
                                                                            }
                                                                        }
                                                                        else
                                                                        {
                                                                            drCode = dtReport.NewRow();
                                                                            drCode["Data Element"] = aLabelValidation[1].ToString();
                                                                            errorMessage = "";
                                                                            if (cdaObj.ValueSetOID != "" && cdaObj.ValueSetOID.Length > 0)
                                                                            {
                                                                                string valueSetName = string.Empty;
                                                                                if (htValueSets.Contains(validTable))
                                                                                {
                                                                                    valueSetName = htValueSets[validTable].ToString();
                                                                                }
                                                                                else
                                                                                {
                                                                                    valueSetName = string.Empty;
                                                                                }
                                                                                if (valueSetName != string.Empty)
                                                                                {
                                                                                    if (errorMessage.Contains("Critical"))
                                                                                    {
                                                                                        errorMessage = "Critical Field: The value \"\" for " + aLabelValidation[1].ToString() + " is not valid in the Value Set " + valueSetName;
                                                                                    }
                                                                                    else
                                                                                    {
                                                                                        errorMessage = "The value \"\" for " + aLabelValidation[1].ToString() + " is not valid in the Value Set " + valueSetName;
                                                                                    }
                                                                                }
                                                                                else
                                                                                {
                                                                                    if (errorMessage.Contains("Critical"))
                                                                                    {
                                                                                        errorMessage = "Critical Field: The value \"\" for " + aLabelValidation[1].ToString() + " is not a valid value in the Code System " + codeSystem;
                                                                                    }
                                                                                    else
                                                                                    {
                                                                                        errorMessage = "The value \"\" for " + aLabelValidation[1].ToString() + " is not a valid value in the Code System " + codeSystem;
                                                                                    }
                                                                                }
                                                                            }
                                                                            else if (cdaObj.ValueSetOID == "")
                                                                            {
                                                                                if (errorMessage.Contains("Critical"))
                                                                                {
                                                                                    errorMessage = "Critical Field: The value \"\" for " + aLabelValidation[1].ToString() + " is not a valid value in the Code System " + codeSystem;
                                                                                }
                                                                                else
                                                                                {
                                                                                    errorMessage = "The value \"\" for " + aLabelValidation[1].ToString() + " is not a valid value in the Code System " + codeSystem;
                                                                                }
                                                                            }
                                                                            drCode["Error Message"] = errorMessage;
                                                                            drCode["Error Type"] = "Invalid Value";
                                                                            drCode["Error Level"] = errorErrorLevel;
                                                                            AddErrorLevelCount(drCode["Error Type"].ToString(), drCode["Error Level"].ToString());
                                                                            drCode["XPath"] = cdaObj.XPATH.Substring(0, xpathWithTable.Length - 6);
                                                                            dtReport.Rows.Add(drCode);
                                                                            countIV++;
                                                                        }
                                                                    }
                                                                    else
                                                                    {
                                                                        if (htDuplicates.Count > 0)
                                                                        {
                                                                            duplicateCount = 0;
                                                                            foreach (DictionaryEntry dupEntry in htDuplicates)
                                                                            {
                                                                                if (dupEntry.Value.ToString() == aLabelValidation[1].ToString())
                                                                                {
                                                                                    if (dupEntry.Key.ToString() == cdaObj.ID)
                                                                                    {
                                                                                        duplicateCount++;
                                                                                        drCode = dtReport.NewRow();
                                                                                        drCode["Data Element"] = aLabelValidation[1].ToString();
                                                                                        errorMessage = "";
                                                                                        if (cdaObj.ValueSetOID != "" && cdaObj.ValueSetOID.Length > 0)
                                                                                        {
                                                                                            string valueSetName = string.Empty;
                                                                                            if (htValueSets.Contains(validTable))
                                                                                            {
                                                                                                valueSetName = htValueSets[validTable].ToString();
                                                                                            }
                                                                                            else
                                                                                            {
                                                                                                valueSetName = string.Empty;
                                                                                            }
                                                                                            if (valueSetName != string.Empty)
                                                                                            {
                                                                                                if (errorMessage.Contains("Critical"))
                                                                                                {
                                                                                                    errorMessage = "Critical Field: " + codeValues[i - 1].ToString() + " is not a valid value in the Value Set " + valueSetName;
                                                                                                }
                                                                                                else
                                                                                                {
                                                                                                    errorMessage = codeValues[i - 1].ToString() + " is not a valid value in the Value Set " + valueSetName;
                                                                                                }
                                                                                            }
                                                                                            else
                                                                                            {
                                                                                                if (errorMessage.Contains("Critical"))
                                                                                                {
                                                                                                    errorMessage = "Critical Field: " + codeValues[i - 1].ToString() + " is not a valid value in the Code System " + codeSystem;
                                                                                                }
                                                                                                else
                                                                                                {
                                                                                                    errorMessage = codeValues[i - 1].ToString() + " is not a valid value in the Code System " + codeSystem;
                                                                                                }
                                                                                            }
                                                                                        }
                                                                                        else if (cdaObj.ValueSetOID == "")
                                                                                        {
                                                                                            if (errorMessage.Contains("Critical"))
                                                                                            {
                                                                                                errorMessage = "Critical Field: " + codeValues[i - 1].ToString() + " is not a valid value in the Code System " + codeSystem;
                                                                                            }
                                                                                            else
                                                                                            {
                                                                                                errorMessage = codeValues[i - 1].ToString() + " is not a valid value in the Code System " + codeSystem;
                                                                                            }
                                                                                        }
                                                                                        drCode["Error Message"] = errorMessage;
                                                                                        drCode["Error Type"] = "Invalid Value";
                                                                                        drCode["Error Level"] = errorErrorLevel;
                                                                                        AddErrorLevelCount(drCode["Error Type"].ToString(), drCode["Error Level"].ToString());
                                                                                        drCode["XPath"] = cdaObj.XPATH.Substring(0, xpathWithTable.Length - 6);
                                                                                        dtReport.Rows.Add(drCode);
                                                                                        countIV++;
                                                                                    }
                                                                                }
                                                                            }
                                                                            if (duplicateCount < 1)
                                                                            {
                                                                                drCode = dtReport.NewRow();
                                                                                drCode["Data Element"] = aLabelValidation[1].ToString();
                                                                                errorMessage = "";
                                                                                if (cdaObj.ValueSetOID != "" && cdaObj.ValueSetOID.Length > 0)
                                                                                {
                                                                                    string valueSetName = string.Empty;
                                                                                    if (htValueSets.Contains(validTable))
                                                                                    {
                                                                                        valueSetName = htValueSets[validTable].ToString();
                                                                                    }
                                                                                    else
                                                                                    {
                                                                                        valueSetName = string.Empty;
                                                                                    }
                                                                                    if (valueSetName != string.Empty)
                                                                                    {
                                                                                        if (errorMessage.Contains("Critical"))
                                                                                        {
                                                                                            errorMessage = "Critical Field: " + codeValues[i - 1].ToString() + " is not a valid value in the Value Set " + valueSetName;
                                                                                        }
                                                                                        else
                                                                                        {
                                                                                            errorMessage = codeValues[i - 1].ToString() + " is not a valid value in the Value Set " + valueSetName;
                                                                                        }
                                                                                    }
                                                                                    else
                                                                                    {
                                                                                        if (errorMessage.Contains("Critical"))
                                                                                        {
                                                                                            errorMessage = "Critical Field: " + codeValues[i - 1].ToString() + " is not a valid value in the Code System " + codeSystem;
                                                                                        }
                                                                                        else
                                                                                        {
                                                                                            errorMessage = codeValues[i - 1].ToString() + " is not a valid value in the Code System " + codeSystem;
                                                                                        }
                                                                                    }
                                                                                }
                                                                                else if (cdaObj.ValueSetOID == "")
                                                                                {
                                                                                    if (errorMessage.Contains("Critical"))
                                                                                    {
                                                                                        errorMessage = "Critical Field: " + codeValues[i - 1].ToString() + " is not a valid value in the Code System " + codeSystem;
                                                                                    }
                                                                                    else
                                                                                    {
                                                                                        errorMessage = codeValues[i - 1].ToString() + " is not a valid value in the Code System " + codeSystem;
                                                                                    }
                                                                                }
                                                                                drCode["Error Message"] = errorMessage;
                                                                                drCode["Error Type"] = "Invalid Value";
                                                                                drCode["Error Level"] = errorErrorLevel;
                                                                                AddErrorLevelCount(drCode["Error Type"].ToString(), drCode["Error Level"].ToString());
                                                                                drCode["XPath"] = cdaObj.XPATH.Substring(0, xpathWithTable.Length - 6);
                                                                                dtReport.Rows.Add(drCode);
                                                                                countIV++;
                                                                            }
                                                                        }
                                                                        else
                                                                        {
                                                                            drCode = dtReport.NewRow();
                                                                            drCode["Data Element"] = aLabelValidation[1].ToString();
                                                                            errorMessage = "";
                                                                            if (cdaObj.ValueSetOID != "" && cdaObj.ValueSetOID.Length > 0)
                                                                            {
                                                                                string valueSetName = string.Empty;
                                                                                if (htValueSets.Contains(validTable))
                                                                                {
                                                                                    valueSetName = htValueSets[validTable].ToString();
                                                                                }
                                                                                else
                                                                                {
                                                                                    valueSetName = string.Empty;
                                                                                }
                                                                                if (valueSetName != string.Empty)
                                                                                {
                                                                                    if (errorMessage.Contains("Critical"))
                                                                                    {
                                                                                        errorMessage = "Critical Field: " + codeValues[i - 1].ToString() + " is not a valid value in the Value Set " + valueSetName;
                                                                                    }
                                                                                    else
                                                                                    {
                                                                                        errorMessage = codeValues[i - 1].ToString() + " is not a valid value in the Value Set " + valueSetName;
                                                                                    }
                                                                                }
                                                                                else
                                                                                {
                                                                                    if (errorMessage.Contains("Critical"))
                                                                                    {
                                                                                        errorMessage = "Critical Field: " + codeValues[i - 1].ToString() + " is not a valid value in the Code System " + codeSystem;
                                                                                    }
                                                                                    else
                                                                                    {
                                                                                        errorMessage = codeValues[i - 1].ToString() + " is not a valid value in the Code System " + codeSystem;
                                                                                    }
                                                                                }
                                                                            }
                                                                            else if (cdaObj.ValueSetOID == "")
                                                                            {
                                                                                if (errorMessage.Contains("Critical"))
                                                                                {
                                                                                    errorMessage = "Critical Field: " + codeValues[i - 1].ToString() + " is not a valid value in the Code System " + codeSystem;
                                                                                }
                                                                                else
                                                                                {
                                                                                    errorMessage = codeValues[i - 1].ToString() + " is not a valid value in the Code System " + codeSystem;
                                                                                }
                                                                            }
                                                                            drCode["Error Message"] = errorMessage;
                                                                            drCode["Error Type"] = "Invalid Value";
                                                                            drCode["Error Level"] = errorErrorLevel;
                                                                            AddErrorLevelCount(drCode["Error Type"].ToString(), drCode["Error Level"].ToString());
                                                                            drCode["XPath"] = cdaObj.XPATH.Substring(0, xpathWithTable.Length - 6);
                                                                            dtReport.Rows.Add(drCode);
                                                                            countIV++;
                                                                        }
                                                                    }
                                                                }
                                                            }
                                                        }
                                                        else
                                                        {
                                                            if (codeSystem != "*INVALID*")
                                                            {
                                                                drCode = dtReport.NewRow();
                                                                drCode["Data Element"] = aLabelValidation[0].ToString();
                                                                drCode["Error Message"] = "The Code System OID " + codeSystem + " for " + aLabelValidation[0].ToString() + " is not valid. Valid Code System OID for this field is " + aValidValuesSplit[0].ToString();
                                                                drCode["Error Type"] = "Invalid Code System OID";
                                                                drCode["Error Level"] = critErrorLevel;
                                                                AddErrorLevelCount(drCode["Error Type"].ToString(), drCode["Error Level"].ToString());
                                                                drCode["XPath"] = cdaObj.XPATH;
                                                                dtReport.Rows.Add(drCode);
                                                                countOID++;
                                                            }
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                                catch (Exception)
                                {

                                }
                            }
                        }
                        else
                        {
                            dataColumn = string.Empty;
                            dataColumn = xpathWithTable.Substring(0, xpathWithTable.Length - 6);
                            dataColumn = _myParser.DecorateXPathWithNameSpace(dataColumn, "urn");
                            repeats = _myParser.GetRepeats(dataColumn);
                            if (repeats > 0)
                            {
                                try
                                {
                                    for (int i = 1; i <= repeats; i++)
                                    {
                                        dataCol = _myParser.GetValue(dataColumn, i);
                                        codeSystem = dataCol;
                                        if (dataCol != "*INVALID*")
                                        {
                                            if (cdaObj.ValidValues != "" && cdaObj.ValidValues.Length > 0)
                                            {
                                                if (cdaObj.ValidValues.IndexOf(';') != -1)
                                                {
                                                    aValidValues = cdaObj.ValidValues.Split(';');
                                                    aValidValuesTables = new string[aValidValues.Length];
                                                    for (int k = 0; k < aValidValues.Length; k++)
                                                    {
                                                        drCode = dtReport.NewRow();
                                                        aValidValuesSplit = null;
                                                        if (aValidValues[k].IndexOf('|') != -1)
                                                        {
                                                            aValidValuesSplit = aValidValues[k].Split('|');
                                                            aValidValuesTables[k] = aValidValuesSplit[1];
                                                        }
                                                    }
                                                    if (codeSystem == "")
                                                    {
                                                        if (htDuplicates.Count > 0)
                                                        {
                                                            foreach (DictionaryEntry dupEntry in htDuplicates)
                                                            {
                                                                if (dupEntry.Value.ToString() == aLabelValidation[1].ToString())
                                                                {
                                                                    if (dupEntry.Key.ToString() == cdaObj.ID)
                                                                    {
                                                                        drCode["Data Element"] = aLabelValidation[1].ToString();
                                                                        drCode["Error Message"] = "The value \"\" for " + aLabelValidation[1].ToString() + " is not valid.";
                                                                        drCode["Error Type"] = "Invalid Value";
                                                                        drCode["Error Level"] = errorErrorLevel;
                                                                        AddErrorLevelCount(drCode["Error Type"].ToString(), drCode["Error Level"].ToString());
                                                                        drCode["XPath"] = cdaObj.XPATH.Substring(0, cdaObj.XPATH.Length - 6);
                                                                        dtReport.Rows.Add(drCode);
                                                                        countIV++;
                                                                        break;
                                                                    }
                                                                }
                                                                else
                                                                {
                                                                    drCode["Data Element"] = aLabelValidation[1].ToString();
                                                                    drCode["Error Message"] = "The value \"\" for " + aLabelValidation[1].ToString() + " is not valid.";
                                                                    drCode["Error Type"] = "Invalid Value";
                                                                    drCode["Error Level"] = errorErrorLevel;
                                                                    AddErrorLevelCount(drCode["Error Type"].ToString(), drCode["Error Level"].ToString());
                                                                    drCode["XPath"] = cdaObj.XPATH.Substring(0, cdaObj.XPATH.Length - 6);
                                                                    dtReport.Rows.Add(drCode);
                                                                    countIV++;
                                                                    break;
                                                                }
                                                            }
                                                        }
                                                        else
                                                        {
                                                            drCode["Data Element"] = aLabelValidation[1].ToString();
                                                            drCode["Error Message"] = "The value \"\" for " + aLabelValidation[1].ToString() + " is not valid.";
                                                            drCode["Error Type"] = "Invalid Value";
                                                            drCode["Error Level"] = errorErrorLevel;
                                                            AddErrorLevelCount(drCode["Error Type"].ToString(), drCode["Error Level"].ToString());
                                                            drCode["XPath"] = cdaObj.XPATH.Substring(0, cdaObj.XPATH.Length - 6);
                                                            dtReport.Rows.Add(drCode);
                                                            countIV++;
                                                        }
                                                    }
                                                    else
                                                    {
                                                        isValueInDB = CheckValueInDB(aValidValuesTables, codeSystem);
                                                        if (!isValueInDB)
                                                        {
                                                            drCode["Data Element"] = aLabelValidation[1].ToString();
                                                            drCode["Error Message"] = "The value " + codeSystem + " for " + aLabelValidation[1].ToString() + " is not valid.";
                                                            drCode["Error Type"] = "Invalid Value";
                                                            drCode["Error Level"] = errorErrorLevel;
                                                            AddErrorLevelCount(drCode["Error Type"].ToString(), drCode["Error Level"].ToString());
                                                            drCode["XPath"] = cdaObj.XPATH.Substring(0, cdaObj.XPATH.Length - 6);
                                                            dtReport.Rows.Add(drCode);
                                                            countIV++;
                                                        }
                                                    }
                                                }
                                                else if (cdaObj.ValidValues.IndexOf('|') != -1)
                                                {
                                                    drCode = dtReport.NewRow();
                                                    aValidValuesSplit = null;
                                                    aValidValuesTables = new string[1];
                                                    aValidValuesSplit = cdaObj.ValidValues.Split('|');
                                                    aValidValuesTables[0] = aValidValuesSplit[1];
                                                    if (codeSystem == "")
                                                    {
                                                        if (htDuplicates.Count > 0)
                                                        {
                                                            foreach (DictionaryEntry dupEntry in htDuplicates)
                                                            {
                                                                if (dupEntry.Value.ToString() == aLabelValidation[1].ToString())
                                                                {
                                                                    if (dupEntry.Key.ToString() == cdaObj.ID)
                                                                    {
                                                                        drCode["Data Element"] = aLabelValidation[1].ToString();
                                                                        drCode["Error Message"] = "The value \"\" for " + aLabelValidation[1].ToString() + " is not valid.";
                                                                        drCode["Error Type"] = "Invalid Value";
                                                                        drCode["Error Level"] = errorErrorLevel;
                                                                        AddErrorLevelCount(drCode["Error Type"].ToString(), drCode["Error Level"].ToString());
                                                                        drCode["XPath"] = cdaObj.XPATH.Substring(0, cdaObj.XPATH.Length - 6);
                                                                        dtReport.Rows.Add(drCode);
                                                                        countIV++;
                                                                    }
                                                                }
                                                            }
                                                        }
                                                        else
                                                        {
                                                            drCode["Data Element"] = aLabelValidation[1].ToString();
                                                            drCode["Error Message"] = "The value \"\" for " + aLabelValidation[1].ToString() + " is not valid.";
                                                            drCode["Error Type"] = "Invalid Value";
                                                            drCode["Error Level"] = errorErrorLevel;
                                                            AddErrorLevelCount(drCode["Error Type"].ToString(), drCode["Error Level"].ToString());
                                                            drCode["XPath"] = cdaObj.XPATH.Substring(0, cdaObj.XPATH.Length - 6);
                                                            dtReport.Rows.Add(drCode);
                                                            countIV++;
                                                        }
                                                    }
                                                    else
                                                    {
                                                        isValueInDB = CheckValueInDB(aValidValuesTables, codeSystem);
                                                        if (!isValueInDB)
                                                        {
                                                            drCode["Data Element"] = aLabelValidation[1].ToString();
                                                            drCode["Error Message"] = "The value " + codeSystem + " for " + aLabelValidation[1].ToString() + " is not valid.";
                                                            drCode["Error Type"] = "Invalid Value";
                                                            drCode["Error Level"] = errorErrorLevel;
                                                            AddErrorLevelCount(drCode["Error Type"].ToString(), drCode["Error Level"].ToString());
                                                            drCode["XPath"] = cdaObj.XPATH.Substring(0, cdaObj.XPATH.Length - 6);
                                                            dtReport.Rows.Add(drCode);
                                                            countIV++;
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                                catch (Exception)
                                {

                                }
                            }
                        }
                    }
                }

                #endregion

                #region Cancer Reportability validation

                foreach (DictionaryEntry dictEntry in htCancerReportability)
                {
                    string codeSystem = string.Empty;
                    string codeNullFlavor = string.Empty;
                    string codeValue = string.Empty;
                    string valueNullFlavor = string.Empty;
                    string xpathWithTable = string.Empty;
                    string parentNFXPath = string.Empty;
                    string parentXPath = string.Empty;
                    string labelValidation = string.Empty;
                    string codeXPath = string.Empty;
                    CDAMapTable cdaObj = (CDAMapTable)dictEntry.Value;
                    label = cdaObj.Label;
                    labelValidation = cdaObj.LabelValidation;
                    xpathWithTable = cdaObj.XPATH;
                    int repeats = 0;
                    string tableName = string.Empty;
                    string codeSystemName = string.Empty;
                    drCode = dtReport.NewRow();
                    isValueInDB = true;
                    aLabelValidation = labelValidation.Split('|');

                    string errorErrorLevel = string.Empty;

                    string errorLevels = cdaObj.ErrorLevel;
                    List<string> listErrorLevels = new List<string>();
                    if (errorLevels != string.Empty)
                    {
                        listErrorLevels = errorLevels.Split('|').ToList();
                        if (listErrorLevels.Count > 1) errorErrorLevel = listErrorLevels[1];
                    }

                    if (aLabelValidation[0].Length > 0)
                    {
                        dataColumn = _myParser.DecorateXPathWithNameSpace(xpathWithTable, "urn");
                        codeXPath = string.Empty;
                        codeXPath = xpathWithTable.Substring(0, xpathWithTable.Length - 6);
                        parentXPath = xpathWithTable.Substring(0, xpathWithTable.Length - 12);
                        parentNFXPath = parentXPath + "/@nullFlavor";
                        xpathWithTable = codeXPath;
                        codeXPath = _myParser.DecorateXPathWithNameSpace(codeXPath, "urn");
                        parentXPath = _myParser.DecorateXPathWithNameSpace(parentXPath, "urn");
                        parentNFXPath = _myParser.DecorateXPathWithNameSpace(parentNFXPath, "urn");
                        try
                        {
                            repeats = _myParser.GetRepeats(parentXPath);
                            if (repeats == 0)
                            {
                                codeValue = "*INVALID*";
                            }
                            else
                            {
                                for (int i = 1; i <= repeats; i++)
                                {
                                    isValueInDB = true;
                                    codeValue = string.Empty;
                                    codeSystem = string.Empty;
                                    codeValue = _myParser.GetValue(codeXPath, i);
                                    if (codeValue != "*INVALID*" && codeValue.Length > 0)
                                    {
                                        codeSystem = _myParser.GetValue(dataColumn, i);
                                        if (codeSystem != "*INVALID*" && codeSystem.Length > 0)
                                        {
                                            if (codeSystem == "2.16.840.1.113883.6.90")
                                            {
                                                tableName = "TRANS_ICD10_CDA";
                                                codeSystemName = "ICD-10";
                                                isValueInDB = CheckValueInDBTable(tableName, codeValue);
                                            }
                                            else if (codeSystem == "2.16.840.1.113883.6.103")
                                            {
                                                tableName = "TRANS_ICD9_CDA";
                                                codeSystemName = "ICD-9";
                                                isValueInDB = CheckValueInDBTable(tableName, codeValue);
                                            }
                                            if (!isValueInDB)
                                            {
                                                drCode = dtReport.NewRow();
                                                drCode["Data Element"] = aLabelValidation[1].ToString();
                                                drCode["Error Message"] = "Cancer diagnosis entry may not represent a reportable cancer; Primary Site Code " + codeValue + " is not in the " + codeSystemName + " reportabilty list";
                                                drCode["Error Type"] = "Cancer Reportability";
                                                drCode["Error Level"] = errorErrorLevel;
                                                AddErrorLevelCount(drCode["Error Type"].ToString(), errorErrorLevel);
                                                drCode["XPath"] = xpathWithTable;
                                                dtReport.Rows.Add(drCode);
                                                countCR++;
                                            }
                                        }
                                        else
                                        {
                                            codeNullFlavor = _myParser.GetValue(parentNFXPath, i);
                                            if (codeNullFlavor != "*INVALID*" && codeNullFlavor.Length > 0)
                                            {
                                                if (htDuplicates.Count > 0)
                                                {
                                                    foreach (DictionaryEntry dupEntry in htDuplicates)
                                                    {
                                                        if (dupEntry.Value.ToString() == aLabelValidation[0])
                                                        {
                                                            if (dupEntry.Key.ToString() == cdaObj.ID)
                                                            {
                                                                drCode = dtReport.NewRow();
                                                                drCode["Data Element"] = aLabelValidation[0];
                                                                drCode["XPath"] = cdaObj.XPATH;
                                                                drCode["Error Message"] = "A null flavor is not expected for the required data element " + aLabelValidation[0];
                                                                drCode["Error Type"] = "Null Flavor";
                                                                drCode["Error Level"] = cdaObj.ErrorLevel;
                                                                AddErrorLevelCount(drCode["Error Type"].ToString(), drCode["Error Level"].ToString());
                                                                dtReport.Rows.Add(drCode);
                                                                countNF++;
                                                            }
                                                        }
                                                    }
                                                }
                                                else
                                                {
                                                    drCode = dtReport.NewRow();
                                                    drCode["Data Element"] = aLabelValidation[0];
                                                    drCode["XPath"] = cdaObj.XPATH;
                                                    drCode["Error Message"] = "A null flavor is not expected for the required data element " + aLabelValidation[0];
                                                    drCode["Error Type"] = "Null Flavor";
                                                    drCode["Error Level"] = cdaObj.ErrorLevel;
                                                    AddErrorLevelCount(drCode["Error Type"].ToString(), drCode["Error Level"].ToString());
                                                    dtReport.Rows.Add(drCode);
                                                    countNF++;
                                                }
                                            }
                                        }
                                    }
                                    else
                                    {
                                        valueNullFlavor = _myParser.GetValue(parentNFXPath, i);
                                        if (valueNullFlavor != "*INVALID*" && valueNullFlavor.Length > 0)
                                        {
                                            if (htDuplicates.Count > 0)
                                            {
                                                foreach (DictionaryEntry dupEntry in htDuplicates)
                                                {
                                                    if (dupEntry.Value.ToString() == aLabelValidation[1])
                                                    {
                                                        if (dupEntry.Key.ToString() == cdaObj.ID)
                                                        {
                                                            drCode = dtReport.NewRow();
                                                            drCode["Data Element"] = aLabelValidation[1];
                                                            drCode["XPath"] = cdaObj.XPATH;
                                                            drCode["Error Message"] = "A null flavor is not expected for the required data element " + aLabelValidation[1];
                                                            drCode["Error Type"] = "Null Flavor";
                                                            drCode["Error Level"] = cdaObj.ErrorLevel;
                                                            AddErrorLevelCount(drCode["Error Type"].ToString(), drCode["Error Level"].ToString());
                                                            dtReport.Rows.Add(drCode);
                                                            countNF++;
                                                        }
                                                    }
                                                }
                                            }
                                            else
                                            {
                                                drCode = dtReport.NewRow();
                                                drCode["Data Element"] = aLabelValidation[1];
                                                drCode["XPath"] = cdaObj.XPATH;
                                                drCode["Error Message"] = "A null flavor is not expected for the required data element " + aLabelValidation[1];
                                                drCode["Error Type"] = "Null Flavor";
                                                drCode["Error Level"] = cdaObj.ErrorLevel;
                                                AddErrorLevelCount(drCode["Error Type"].ToString(), drCode["Error Level"].ToString());
                                                dtReport.Rows.Add(drCode);
                                                countNF++;
                                            }
                                        }
                                    }
                                }
                            }
                        }
                        catch (Exception)
                        {

                        }
                    }
                }

                #endregion

                #region Code System OID validation

                foreach (DictionaryEntry dictEntry in htErrorOID)
                {
                    string codeSystem = string.Empty;
                    CDAMapTable cdaObj = (CDAMapTable)dictEntry.Value;
                    string xpathWithTable = cdaObj.XPATH;
                    bool oidFound = false;
                    string[] aOIDPair = null;
                    dataColumn = _myParser.DecorateXPathWithNameSpace(xpathWithTable, "urn");
                    int repeats = _myParser.GetRepeats(dataColumn);
                    drCode = dtReport.NewRow();
                    errorMessage = string.Empty;
                    try
                    {
                        if (repeats == 0)
                        {
                            dataCol = "";
                        }
                        else
                        {
                            for (int i = 1; i <= repeats; i++)
                            {
                                dataCol = _myParser.GetValue(dataColumn, i);
                                codeSystem = dataCol;
                                aValidValues = null;
                                oidFound = false;
                                if (dataCol != "*INVALID*" && dataCol != "")
                                {
                                    if (cdaObj.ValidValues != "" && cdaObj.ValidValues.Length > 0)
                                    {
                                        if (cdaObj.ValidValues.IndexOf(';') != -1)
                                        {
                                            aValidValues = cdaObj.ValidValues.Split(';');
                                            if (aValidValues[0].IndexOf('|') != -1)
                                            {
                                                aValidOIDs = new string[aValidValues.Length];
                                                for (int k = 0; k < aValidValues.Length; k++)
                                                {
                                                    aValidValuesSplit = null;
                                                    if (aValidValues[k].IndexOf('|') != -1)
                                                    {
                                                        aOIDPair = aValidValues[k].Split('|');
                                                        aValidOIDs[k] = aOIDPair[0];
                                                    }
                                                }
                                                for (int k = 0; k < aValidOIDs.Length; k++)
                                                {
                                                    if (aValidOIDs[k].ToString() == codeSystem)
                                                    {
                                                        oidFound = true;
                                                        break;
                                                    }
                                                }
                                            }
                                            else
                                            {
                                                aValidOIDs = aValidValues;
                                                for (int k = 0; k < aValidValues.Length; k++)
                                                {
                                                    if (aValidValues[k].ToString() == codeSystem)
                                                    {
                                                        oidFound = true;
                                                        break;
                                                    }
                                                }
                                            }
                                            if (!oidFound)
                                            {
                                                validOIDList = string.Empty;
                                                drCode = dtReport.NewRow();
                                                drCode["Data Element"] = cdaObj.Label;
                                                if (aValidOIDs.Length == 1)
                                                {
                                                    validOIDList = aValidOIDs[0].ToString();
                                                    drCode["Error Message"] = "The Code System OID " + codeSystem + " for " + cdaObj.Label + " is not valid. Valid Code System OID for this field is " + validOIDList;
                                                }
                                                else
                                                {
                                                    for (int k = 1; k < aValidOIDs.Length; k++)
                                                    {
                                                        validOIDList = validOIDList + ", " + aValidOIDs[k].ToString();
                                                    }
                                                    validOIDList = aValidOIDs[0].ToString() + validOIDList;
                                                    drCode["Error Message"] = "The Code System OID " + codeSystem + " for " + cdaObj.Label + " is not valid. Valid Code System OIDs for this field are " + validOIDList;
                                                }
                                                drCode["Error Type"] = "Invalid Code System OID";
                                                drCode["Error Level"] = cdaObj.ErrorLevel;
                                                AddErrorLevelCount(drCode["Error Type"].ToString(), drCode["Error Level"].ToString());
                                                drCode["XPath"] = cdaObj.XPATH;
                                                dtReport.Rows.Add(drCode);
                                                countOID++;
                                            }
                                        }
                                        else
                                        {
                                            if (cdaObj.ValidValues == codeSystem)
                                            {
                                            }
                                            else
                                            {
                                                drCode = dtReport.NewRow();
                                                drCode["Data Element"] = cdaObj.Label;
                                                drCode["Error Message"] = "The Code System OID " + codeSystem + " for " + cdaObj.Label + " is not valid. Valid Code System OID for this field is " + cdaObj.ValidValues;
                                                drCode["Error Type"] = "Invalid Code System OID";
                                                drCode["Error Level"] = cdaObj.ErrorLevel;
                                                AddErrorLevelCount(drCode["Error Type"].ToString(), drCode["Error Level"].ToString());
                                                drCode["XPath"] = cdaObj.XPATH;
                                                dtReport.Rows.Add(drCode);
                                                countOID++;
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                    catch (Exception)
                    {

                    }
                }

                #endregion

                #region Invalid Value validation

                foreach (DictionaryEntry dictEntry in htNormalIV)
                {
                    CDAMapTable cdaObj = (CDAMapTable)dictEntry.Value;
                    string xpathWithTable = cdaObj.XPATH;
                    dataColumn = _myParser.DecorateXPathWithNameSpace(xpathWithTable, "urn");
                    int repeats = _myParser.GetRepeats(dataColumn);
                    dr = dtReport.NewRow();
                    errorMessage = string.Empty;
                    try
                    {
                        if (repeats > 0)
                        {
                            for (int i = 1; i <= repeats; i++)
                            {
                                dataCol = _myParser.GetValue(dataColumn, i);
                                if (dataCol != "*INVALID*")
                                {
                                    if (dataCol.Length > 0)
                                    {
                                        if (cdaObj.ValidValues.Length > 0)
                                        {
                                            aValidValuesTables = new string[1];
                                            aValidValuesTables[0] = cdaObj.ValidValues;
                                            isValueInDB = CheckValueInDB(aValidValuesTables, dataCol);
                                            if (!isValueInDB)
                                            {
                                                drCode = dtReport.NewRow();
                                                drCode["Data Element"] = cdaObj.Label;
                                                drCode["XPath"] = cdaObj.XPATH;
                                                if (cdaObj.ErrorMessage.IndexOf('|') != -1)
                                                {
                                                    aErrorMessage = cdaObj.ErrorMessage.Split('|');
                                                    errorMessage = aErrorMessage[1];
                                                    errorMessage = errorMessage.Substring(15);
                                                    errorMessage = dataCol + " " + errorMessage;
                                                    drCode["Error Message"] = errorMessage;
                                                }
                                                else
                                                {
                                                    errorMessage = string.Empty;
                                                    errorMessage = cdaObj.ErrorMessage.Substring(15);
                                                    drCode["Error Message"] = dataCol + " " + errorMessage;
                                                }
                                                drCode["Error Type"] = "Invalid Value";
                                                drCode["Error Level"] = cdaObj.ErrorLevel;
                                                AddErrorLevelCount(drCode["Error Type"].ToString(), drCode["Error Level"].ToString());
                                                dtReport.Rows.Add(drCode);
                                                countIV++;
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                    catch (Exception)
                    {

                    }
                }

                #endregion

                dtErrorSummary = new DataTable("ErrorSummary");
                dtErrorSummary.Columns.Add("ErrorType", typeof(string));
                dtErrorSummary.Columns.Add("ErrorCount", typeof(string));

                totalErrors = countMissing + countIV + countNF + countOID + countPhone + countSSN + countNPI + countCR + countDate;

                if (dtErrorLevels.Rows.Count > 0)
                {
                    countCritical = Convert.ToInt32(dtErrorLevels.Compute("Sum(Critical)", ""));
                    countError = Convert.ToInt32(dtErrorLevels.Compute("Sum(Error)", ""));
                    countWarning = Convert.ToInt32(dtErrorLevels.Compute("Sum(Warning)", ""));
                    countInfo = Convert.ToInt32(dtErrorLevels.Compute("Sum(Info)", ""));
                    countTotal = countCritical + countError + countWarning + countInfo;
                }
                else countTotal = 0;

                #region Error summary
                dtErrorSummary.Rows.Clear();
                if (countMissing >= 0)
                {
                    drSummaryError = dtErrorSummary.NewRow();
                    drSummaryError["ErrorType"] = "Missing required field";
                    drSummaryError["ErrorCount"] = countMissing.ToString();
                    dtErrorSummary.Rows.Add(drSummaryError);
                }
                if (countIV >= 0)
                {
                    drSummaryError = dtErrorSummary.NewRow();
                    drSummaryError["ErrorType"] = "Invalid Value";
                    drSummaryError["ErrorCount"] = countIV.ToString();
                    dtErrorSummary.Rows.Add(drSummaryError);
                }
                if (countCR >= 0)
                {
                    drSummaryError = dtErrorSummary.NewRow();
                    drSummaryError["ErrorType"] = "Cancer Reportability";
                    drSummaryError["ErrorCount"] = countCR.ToString();
                    dtErrorSummary.Rows.Add(drSummaryError);
                }
                if (countNF >= 0)
                {
                    drSummaryError = dtErrorSummary.NewRow();
                    drSummaryError["ErrorType"] = "Null Flavor";
                    drSummaryError["ErrorCount"] = countNF.ToString();
                    dtErrorSummary.Rows.Add(drSummaryError);
                }
                if (countOID >= 0)
                {
                    drSummaryError = dtErrorSummary.NewRow();
                    drSummaryError["ErrorType"] = "Invalid Code System OID";
                    drSummaryError["ErrorCount"] = countOID.ToString();
                    dtErrorSummary.Rows.Add(drSummaryError);
                }
                if (countPhone >= 0)
                {
                    drSummaryError = dtErrorSummary.NewRow();
                    drSummaryError["ErrorType"] = "Telephone number formatting";
                    drSummaryError["ErrorCount"] = countPhone.ToString();
                    dtErrorSummary.Rows.Add(drSummaryError);
                }
                if (countSSN >= 0)
                {
                    drSummaryError = dtErrorSummary.NewRow();
                    drSummaryError["ErrorType"] = "Social Security number formatting";
                    drSummaryError["ErrorCount"] = countSSN.ToString();
                    dtErrorSummary.Rows.Add(drSummaryError);
                }
                if (countNPI >= 0)
                {
                    drSummaryError = dtErrorSummary.NewRow();
                    drSummaryError["ErrorType"] = "NPI number formatting";
                    drSummaryError["ErrorCount"] = countNPI.ToString();
                    dtErrorSummary.Rows.Add(drSummaryError);
                }
                if (countDate >= 0)
                {
                    drSummaryError = dtErrorSummary.NewRow();
                    drSummaryError["ErrorType"] = "Date formatting";
                    drSummaryError["ErrorCount"] = countDate.ToString();
                    dtErrorSummary.Rows.Add(drSummaryError);
                }
                if (totalErrors >= 0)
                {
                    drSummaryError = dtErrorSummary.NewRow();
                    drSummaryError["ErrorType"] = "Total Errors";
                    drSummaryError["ErrorCount"] = totalErrors.ToString();
                    dtErrorSummary.Rows.Add(drSummaryError);
                }
                #endregion

                if (countDouble > 0)
                {
                    dtErrorSummary = UpdateErrorSummaryTable(dtErrorSummary);
                    totalErrors = totalErrors - countDouble;
                }

                htFileReportSummary.Add(xmlFileName, dtErrorSummary);
                htReportSummaryWithLevels.Add(xmlFileName, dtErrorLevels);

                htFileValidationReport.Add(xmlFileName, dtReport);

                dsExcelSource.Tables.Add(dtErrorSummary);
                dsExcelSource.Tables.Add(dtReport);
                dsExcelSource.Tables.Add(dtErrorLevels);
                dsExcelSource.Tables.Add(dtProviderNameAndNPI.Copy());
                _dsValidation.FileName = xmlFileNameWithOutPath;
                drGrid["CDA Document Name"] = xmlFileName;
                _dsValidation.NoOfErrors = countTotal.ToString();
                drGrid["Total"] = countTotal.ToString();
                drGrid["Number Of Critical Errors"] = countCritical.ToString();
                drGrid["Number Of Errors"] = countError.ToString();
                drGrid["Number Of Warnings"] = countWarning.ToString();
                drGrid["Number Of Info"] = countInfo.ToString();
                drGrid["MUVersion"] = muVersion;
                dtValidationGrid.Rows.Add(drGrid);
                if (xmlFileName == "")
                {
                    ShowReport(dtReport, dtErrorSummary, "");
                    return;
                }
                if (countTotal > 0)
                {
                    if (countCritical > 0 || countError > 0)
                    {
                        alProcessedWithErrors.Add(xmlFileName);
                        DownloadExcel(dsExcelSource, xmlFileNameWithOutPath, countCritical + countError, _reportFolder, "error");
                    }
                    else if (countInfo > 0 || countWarning > 0)
                    {
                        alProcessedWithWarnings.Add(xmlFileName);
                        DownloadExcel(dsExcelSource, xmlFileNameWithOutPath, countInfo + countWarning, _reportFolder, "warning");
                    }
                }
                else
                {
                    alProcessedNoErrors.Add(xmlFileName);
                    DownloadExcel(dsExcelSource, xmlFileNameWithOutPath, countTotal, _reportFolder, "noerror");
                }
            }
            else
            {
                htUnprocessedFiles.Add(xmlFileNameWithOutPath, xmlFileName);
                alUnprocessed.Add(xmlFileName);
                drGrid["Status"] = EnumValidationStatus.Unprocessed.ToString();
                drGrid["CDA Document Name"] = xmlFileName;
                drGrid["Number Of Errors"] = "Not Applicable";
                drGrid["MUVersion"] = muVersion;
                dtValidationGrid.Rows.Add(drGrid);
            }
            MoveFilesToFolders(_reportFolder);
        }
    }
}
