/*
 * Validates the CDA XML held in txtMessageDisplayArea against the mapping records returned by
 * GetXPathsFromDB. Each record is routed by its exact ErrorType string into one group, the text is
 * tested, formatted and loaded into _myParser, and each group then runs its own checks through
 * GetRepeats and GetValue, adding rows to one local error table and raising the form's
 * per-category counters. Earlier sections record item IDs in the shared htDuplicates table, which
 * the code-system and reportability sections read later, so the order of the sections matters. The
 * counters become a summary table, and both tables go to ShowReport.
 */
using System;
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace CancerCDAValidationTool
{
    public partial class CAValidationHome : System.Windows.Forms.Form
    {
        /// <summary>
        /// Needs non-empty text in txtMessageDisplayArea; with an empty box it only shows a prompt
        /// at the end. Most sections wrap each item in a try/catch that discards the exception, so
        /// a failure while checking one item drops that item's remaining rows and the loop moves on
        /// to the next item. A few reads sit outside those blocks and can end the whole run
        /// instead; they are noted where they occur.
        /// </summary>
        private void ValidateMessageText()
        {
            // Built only after all checks, from the counters. It stays null when the text box is
            // empty, because the summary is created inside the non-empty branch.
            System.Data.DataTable dtSummary = null;
            // Receives the records from htMissingElements whose ID is one of the three listed in
            // the missing-fields section. Those records skip the missing-field rules and are
            // checked later in the provider section, which looks at the last repeat and its
            // nullFlavor.
            System.Collections.Hashtable htCheckElements = new System.Collections.Hashtable();
            // Records whose ErrorType is 'Missing required field|Invalid Value', with or without a
            // trailing '|Null Flavor'. They are checked for a translation code, a nullFlavor,
            // presence and allowed values, in that order.
            System.Collections.Hashtable htMissingElementsWTEF = new System.Collections.Hashtable();
            // Records of type 'Missing required field', 'Missing required field|Null Flavor' and
            // 'Critical: Missing required field|Null Flavor'. The critical prefix only changes the
            // message text, through the case-insensitive test in AddMissingFieldRow, while the
            // plain type differs from the others in accepting a nullFlavor without a row.
            System.Collections.Hashtable htMissingElements = new System.Collections.Hashtable();
            // Records of type 'Critical: Missing required field|Null Flavor|Date formatting'.
            // Their ErrorMessage is split and indexed at part 2 before any try, so it must hold at
            // least three '|' parts.
            System.Collections.Hashtable htCriticalMissingElementsNFDF = new System.Collections.Hashtable();
            // Records of type 'Missing required field|Date formatting'. Their ErrorMessage is
            // indexed at part 1 before any try, so it must contain at least one '|'.
            System.Collections.Hashtable htMissingElementsDF = new System.Collections.Hashtable();
            // Records of type 'Missing required field|Social Security number formatting', checked
            // in the SSN section for presence and for either of two number patterns.
            System.Collections.Hashtable htMissingElementsSSNF = new System.Collections.Hashtable();
            // Holds the 'Missing required field|Telephone number formatting' records, which the
            // telephone section checks for presence and against the patternPhone field.
            System.Collections.Hashtable htMissingElementsWTEFSSN = new System.Collections.Hashtable();
            // Records of type 'Telephone number formatting'. Only values that are present get
            // checked, so an absent number adds no row for these items.
            System.Collections.Hashtable htTelephoneElements = new System.Collections.Hashtable();
            // Records of type 'Invalid Code System OID|Invalid Value'. The code system section
            // checks their code-system OIDs, code formats and lookup tables, and may hand some of
            // them on to the reportability section.
            System.Collections.Hashtable htMissingElementsCDA = new System.Collections.Hashtable();
            // Records of type 'Invalid Value'. Each readable, non-empty repeat is looked up
            // through CheckValueInDB in the value set section near the end.
            System.Collections.Hashtable htInvalidValueElements = new System.Collections.Hashtable();
            // Filled during the code-system section with items whose code system is one of the two
            // OIDs the reportability section handles; it is cleared just before that section
            // starts, so it holds only this run's items.
            System.Collections.Hashtable htReportabilityElements = new System.Collections.Hashtable();
            // Records of type 'Invalid Code System OID'. Only the code-system value itself is
            // compared with the allowed OIDs; no code lookup follows.
            System.Collections.Hashtable htMissingElementsCDAWtV = new System.Collections.Hashtable();
            // Records of type 'NPI number formatting', checked for the ten-digit pattern but not
            // for presence.
            System.Collections.Hashtable htNPIElements = new System.Collections.Hashtable();
            // Records of type 'Missing required field|NPI number formatting', checked for presence
            // and for the ten-digit pattern.
            System.Collections.Hashtable htMissingElementsWTEFNPI = new System.Collections.Hashtable();
            // Records of type 'Missing required field|Null Flavor|NPI number formatting', with or
            // without the 'Critical: ' prefix. They feed the combined physician-NPI check, where
            // an empty or absent NPI is held as pending rather than reported alone.
            System.Collections.Hashtable htMissingElementsNFDF = new System.Collections.Hashtable();
            // Holds the 'Date formatting' records, which the date formatting section checks
            // through ValidateDate.
            System.Collections.Hashtable htTelephoneElementsT = new System.Collections.Hashtable();
            // Replaced by the list from GetXPathsFromDB. Its elements are cast to CDAMapTable in
            // the routing loop, so an element of any other type throws there, outside any try, and
            // ends the run.
            System.Collections.ArrayList arMap = new System.Collections.ArrayList();
            // Shared result of the CheckValueInDB and CheckValueInDBTable lookups. False means the
            // value was not found and an Invalid Value row follows; the reportability section
            // presets it to true so that an unhandled code system adds no row.
            bool bValue = false;
            // Reused by several sections for the undecorated XPath of the current item; rows
            // always show this undecorated form, never the decorated one.
            string XPath = string.Empty;
            string sLabel = string.Empty;
            System.Data.DataRow dtCodeRow = null;
            // Labels from LabelValidation split on '|'. Element 0 names the data element in
            // code-system OID rows and element 1 in value rows, so a stored LabelValidation holds
            // two labels for the code-system checks.
            string[] aLabel = null;
            string[] aPair = null;
            // Parts of an item's ErrorMessage split on '|'. Sections index into it by position, so
            // the number of parts in each stored message must reach the index that its section
            // reads.
            string[] aMessageParts = null;
            // Code-system OIDs taken from the left side of each 'oid|table' pair in ValidValues,
            // kept parallel by index to aValid so that the matching OID's position picks the
            // table.
            string[] aCodeSystems = null;
            // Table names, or one allowed-value string, handed to the value lookups. In the
            // code-system checks it is built parallel to aCodeSystems from the right side of each
            // pair.
            string[] aValid = null;
            string[] aValidSets = null;
            // ErrorMessage parts for the sections that check both presence and format: part 0
            // carries the missing message and part 1 the format message.
            string[] aErrorMessageParts = null;
            string[] aCodeParts = null;
            // Message being assembled for the current row; many loops reset it before use, and
            // some sections put the Label in front of a cut part of the stored message.
            string arrMessage = string.Empty;
            // The counters listed here are zeroed so a second validation does not add to the first
            // run's totals. Every row added to the error table in this method or its helpers is
            // paired with exactly one counter increment, which ties the summary counts to the rows
            // of each category.
            countMissing = 0;
            countIV = 0;
            countNF = 0;
            countPhone = 0;
            countSSN = 0;
            countOID = 0;
            countNPI = 0;
            countCR = 0;
            // Recomputed from the category counters once all sections have run.
            countTotal = 0;
            // Passed to ShowReport unchanged, so it always arrives there as an empty string.
            string errorSummary = string.Empty;

            // Loaded before the text test below, so the mapping source is read on every call,
            // including one that ends only in the prompt for a document.
            arMap = GetXPathsFromDB();

            // An empty text box skips every check and shows the prompt at the end of the method;
            // no report is shown in that case.
            if (txtMessageDisplayArea.Text != "")
            {
                System.Data.DataTable dtVErrors;
                System.Data.DataRow dtRow;
                System.Data.DataRow dtSumRow;
                System.Data.DataRow dtNullRow;
                string decXPath;
                string parentXPath;
                string sValue;
                string nullFlavorPath;
                string nullValue;
                int lastIndexXPath;
                int lastIndexParent;
                System.Collections.Hashtable htCheckNPIElements;
                string providerValue;

                // Each record lands in at most one group, by exact, case-sensitive comparison of
                // its ErrorType. A type string not listed here, for instance one with an extra
                // space, is in no group and is never checked. Hashtable.Add throws on a repeated
                // key, so two records with the same ID in the same group end the method here,
                // outside any try.
                foreach (CDAMapTable record in arMap)
                {
                    // Both the plain and the '|Null Flavor' variant share one group; the
                    // Missing|Invalid Value section later tells them apart when a nullFlavor is
                    // found.
                    if (record.ErrorType == "Missing required field|Invalid Value" || record.ErrorType == "Missing required field|Invalid Value|Null Flavor")
                    {
                        htMissingElementsWTEF.Add(record.ID, record);
                    }
                    else if (record.ErrorType == "Missing required field" || record.ErrorType == "Missing required field|Null Flavor" || record.ErrorType == "Critical: Missing required field|Null Flavor")
                    {
                        // The critical variant sits in the same group as the plain ones; only
                        // AddMissingFieldRow's 'critical' test and the nullFlavor rule for the
                        // plain type separate them later.
                        htMissingElements.Add(record.ID, record);
                    }
                    else if (record.ErrorType == "Critical: Missing required field|Null Flavor|Date formatting")
                    {
                        htCriticalMissingElementsNFDF.Add(record.ID, record);
                    }
                    else if (record.ErrorType == "Missing required field|Date formatting")
                    {
                        htMissingElementsDF.Add(record.ID, record);
                    }
                    else if (record.ErrorType == "Missing required field|Social Security number formatting")
                    {
                        htMissingElementsSSNF.Add(record.ID, record);
                    }
                    else if (record.ErrorType == "Missing required field|Telephone number formatting")
                    {
                        htMissingElementsWTEFSSN.Add(record.ID, record);
                    }
                    else if (record.ErrorType == "Telephone number formatting")
                    {
                        htTelephoneElements.Add(record.ID, record);
                    }
                    else if (record.ErrorType == "NPI number formatting")
                    {
                        htNPIElements.Add(record.ID, record);
                    }
                    else if (record.ErrorType == "Missing required field|NPI number formatting")
                    {
                        htMissingElementsWTEFNPI.Add(record.ID, record);
                    }
                    else if (record.ErrorType == "Invalid Code System OID")
                    {
                        htMissingElementsCDAWtV.Add(record.ID, record);
                    }
                    else if (record.ErrorType == "Critical: Missing required field|Null Flavor|NPI number formatting" || record.ErrorType == "Missing required field|Null Flavor|NPI number formatting")
                    {
                        // The critical and non-critical NPI variants share one group; the
                        // 'critical' text in ErrorType only changes the message of the pending
                        // missing rows.
                        htMissingElementsNFDF.Add(record.ID, record);
                    }
                    else if (record.ErrorType == "Invalid Code System OID|Invalid Value")
                    {
                        htMissingElementsCDA.Add(record.ID, record);
                    }
                    else if (record.ErrorType == "Invalid Value")
                    {
                        htInvalidValueElements.Add(record.ID, record);
                    }
                    else if (record.ErrorType == "Date formatting")
                    {
                        // 'Date formatting' records go into the table named for telephones; the
                        // date formatting section reads them from there.
                        htTelephoneElementsT.Add(record.ID, record);
                    }
                }

                // Every section writes to this one table through these four columns, and
                // ShowReport receives it at the end together with the summary.
                dtVErrors = new System.Data.DataTable();
                dtVErrors.Columns.Add("Error Type", typeof(string));
                dtVErrors.Columns.Add("Data Element", typeof(string));
                dtVErrors.Columns.Add("Error Message", typeof(string));
                dtVErrors.Columns.Add("XPath", typeof(string));
                dtVErrors.Rows.Clear();
                dtRow = null;
                dtSumRow = null;
                dtNullRow = null;
                decXPath = string.Empty;
                parentXPath = string.Empty;
                sValue = string.Empty;

                // Read the Xml 
                if (txtMessageDisplayArea.Visible == true && txtMessageDisplayArea.Text != "")
                {
                    // The button is enabled before the XML test, so it stays enabled even when the
                    // XML is then rejected.
                    btnValidate.Enabled = true;

                    string sMessage = txtMessageDisplayArea.Text;
                    // Text that IsValidXML rejects stops the run after a message box. The counters
                    // are already zeroed by then and no report is shown, so the previous report's
                    // figures are not kept.
                    if (IsValidXML(sMessage))
                    {
                        // The formatted text replaces the raw text before ReadXML loads it into
                        // _myParser; every GetRepeats and GetValue call below queries this loaded
                        // document. When the text box is not visible this block is skipped and the
                        // parser keeps whatever it read last.
                        sMessage = _myParser.FormatXML(sMessage);
                        _myParser.ReadXML(sMessage);
                    }
                    else
                    {
                        // Only a message is shown; the error table built above is discarded with
                        // the method's locals.
                        System.Windows.Forms.MessageBox.Show("Invalid XML");
                        return;
                    }
                }

                // *********************************NPI***************************************
                foreach (System.Collections.DictionaryEntry entry in htNPIElements)
                {
                    // Each map XPath is passed through DecorateXPathWithNameSpace with the 'urn'
                    // prefix before GetRepeats or GetValue receives it, while the rows show the
                    // undecorated XPath from the map.
                    CDAMapTable item = (CDAMapTable)entry.Value;
                    XPath = item.XPATH;
                    decXPath = string.Empty;

                    decXPath = _myParser.DecorateXPathWithNameSpace(XPath, "urn");

                    int cntValue = 0;

                    // GetRepeats gives the number of matches for the path, and GetValue takes a
                    // 1-based index up to that number, as the loops in later sections show.
                    cntValue = _myParser.GetRepeats(decXPath);

                    // A row is prepared for each item but only added when the value fails the
                    // pattern.
                    dtRow = dtVErrors.NewRow();
                    // Exactly ten digits and nothing else: '1234567890' passes, while '123456789'
                    // or '12345-67890' fails and adds an NPI formatting row.
                    string regexNPI = @"^[0-9]{10}$";

                    try
                    {
                        // Only the repeat at index cntValue, the last match, is read, so earlier
                        // repeats of the same element are not checked in this section.
                        sValue = _myParser.GetValue(decXPath, cntValue);
                        // An empty value adds no row here; absence belongs to the Missing-NPI
                        // section.
                        if (sValue != "" && sValue.Length > 0)
                        {
                            Match xMatch = Regex.Match(sValue, regexNPI);
                            if (xMatch.Success)
                            {
                                //good
                            }
                            else
                            {
                                dtRow["Data Element"] = item.Label;
                                dtRow["XPath"] = item.XPATH;
                                // The whole stored ErrorMessage is shown as it is, without
                                // splitting on '|'.
                                arrMessage = item.ErrorMessage;
                                dtRow["Error Message"] = arrMessage;
                                dtRow["Error Type"] = "NPI number formatting";
                                dtVErrors.Rows.Add(dtRow);
                                // countNPI feeds the 'NPI number formatting' summary row.
                                countNPI++;
                            }
                        }
                    }
                    catch (Exception exc)
                    {
                    }
                }

                // *********************************Missing-NPI***************************************
                foreach (System.Collections.DictionaryEntry entry in htMissingElementsWTEFNPI)
                {
                    // These items must be present and hold ten digits. The ErrorMessage is split
                    // into a missing message at part 0 and a format message at part 1.
                    CDAMapTable item = (CDAMapTable)entry.Value;
                    XPath = item.XPATH;
                    decXPath = string.Empty;

                    decXPath = _myParser.DecorateXPathWithNameSpace(XPath, "urn");

                    int cntValue = 0;

                    cntValue = _myParser.GetRepeats(decXPath);

                    dtRow = dtVErrors.NewRow();
                    string regexNPI = @"^[0-9]{10}$";

                    try
                    {
                        // As in the previous section, only the last repeat is read, so one bad
                        // earlier repeat goes unseen.
                        sValue = _myParser.GetValue(decXPath, cntValue);
                        if (item.ErrorMessage.IndexOf('|') != -1)
                        {
                            aErrorMessageParts = item.ErrorMessage.Split('|');
                        }

                        // '*INVALID*' is the parser's marker for a value that could not be read,
                        // and is treated like absence.
                        if (sValue == "*INVALID*")
                        {
                            dtRow["Data Element"] = item.Label;
                            dtRow["XPath"] = item.XPATH;
                            arrMessage = aErrorMessageParts[0];
                            // The first 20 characters of the missing message are dropped and the
                            // Label is put in front, so the row reads as the Label, a space and
                            // the rest of the message.
                            arrMessage = arrMessage.Substring(20);
                            arrMessage = item.Label + " " + arrMessage;
                            dtRow["Error Message"] = arrMessage;
                            dtRow["Error Type"] = "Missing required field";
                            dtVErrors.Rows.Add(dtRow);
                            countMissing++;
                        }
                        else if (sValue.Length < 1 || sValue == "")
                        {
                            // A value that reads but is empty is reported as missing with the same
                            // message and counter as an unreadable one.
                            dtRow["Data Element"] = item.Label;
                            dtRow["XPath"] = item.XPATH;
                            arrMessage = aErrorMessageParts[0];
                            arrMessage = arrMessage.Substring(20);
                            arrMessage = item.Label + " " + arrMessage;
                            dtRow["Error Message"] = arrMessage;
                            dtRow["Error Type"] = "Missing required field";
                            dtVErrors.Rows.Add(dtRow);
                            countMissing++;
                        }
                        else
                        {
                            Match xMatch = Regex.Match(sValue, regexNPI);
                            if (xMatch.Success)
                            {
                                //good
                            }
                            else
                            {
                                dtRow["Data Element"] = item.Label;
                                dtRow["XPath"] = item.XPATH;
                                // Part 1 of the ErrorMessage is used as stored for the format
                                // error.
                                dtRow["Error Message"] = aErrorMessageParts[1];
                                // This type string ends in a space, unlike the one written by the
                                // first NPI section; both are still counted in countNPI, so a
                                // filter on the exact type text has to allow for it.
                                dtRow["Error Type"] = "NPI number formatting ";
                                dtVErrors.Rows.Add(dtRow);
                                countNPI++;
                            }
                        }
                    }
                    catch (Exception exc)
                    {
                    }
                }

                // *********************************NPI with Null Flavor***************************************
                nullFlavorPath = string.Empty;
                // The variables reset here are shared with the later missing-field sections, which
                // reset them again before their own loops.
                nullValue = string.Empty;
                lastIndexXPath = 0;
                lastIndexParent = 0;
                // Collects, per item ID, a 'Missing required field' row for an NPI item that is
                // empty or absent. These rows never go into the error table themselves; after the
                // loop the table only decides whether one combined physician-NPI row is written.
                htCheckNPIElements = new System.Collections.Hashtable();
                htCheckNPIElements.Clear();
                // Set once any of the three physician-type labels yields a non-empty value, and
                // never reset in this loop. It alone suppresses the combined row, whatever order
                // the Hashtable yields its items in.
                bool isPhysicianNPIFound = false;
                foreach (System.Collections.DictionaryEntry entry in htMissingElementsNFDF)
                {
                    // Each item is checked first for a value, then, when no value path matches,
                    // for a nullFlavor attribute.
                    CDAMapTable item = (CDAMapTable)entry.Value;
                    string strTemp = item.XPATH;
                    // lastIndexXPath is the index of the path's last character and lastIndexParent
                    // that of its last '/'; both feed the Substring call in the null-flavor branch
                    // below.
                    lastIndexXPath = strTemp.Length;
                    lastIndexXPath--;
                    lastIndexParent = strTemp.LastIndexOf('/');
                    bool isAttribute = false;
                    string regexNPI = @"^[0-9]{10}$";
                    decXPath = string.Empty;
                    int cntValue = 0;
                    int cntDecX = 0;
                    // Set when at least one match exists; false sends the item to the null-flavor
                    // lookup after the try.
                    bool isFound = false;
                    arrMessage = string.Empty;
                    try
                    {
                        decXPath = _myParser.DecorateXPathWithNameSpace(strTemp, "urn");
                        cntValue = _myParser.GetRepeats(decXPath);
                        // Exactly one match: an empty value becomes a pending missing row, and a
                        // non-empty one is checked against the ten-digit pattern.
                        if (cntValue == 1)
                        {
                            isFound = true;
                            sValue = _myParser.GetValue(decXPath, 1);

                            if (sValue == "" && sValue.Length == 0)
                            {
                                // This row is held in htCheckNPIElements only, not added to the
                                // error table, so countMissing is not raised for it.
                                dtRow = dtVErrors.NewRow();
                                dtRow["Data Element"] = item.Label;
                                dtRow["XPath"] = item.XPATH;
                                if (item.ErrorType.ToLower().IndexOf("critical") != -1)
                                {
                                    // An ErrorType containing 'critical' in any case gives the
                                    // 'Critical Field: ' prefix, the same rule AddMissingFieldRow
                                    // follows.
                                    dtRow["Error Message"] = "Critical Field: " + item.Label + " is not present or is structurally incorrect";
                                }
                                else
                                {
                                    dtRow["Error Message"] = item.Label + " is not present or is structurally incorrect";
                                }
                                dtRow["Error Type"] = "Missing required field";
                                // Held as pending only. Each item reaches this Add at most once
                                // per run, since a single match sets isFound and so skips the
                                // null-flavor branch.
                                htCheckNPIElements.Add(item.ID, dtRow);
                            }
                            else
                            {
                                if (item.Label == "Author NPI" || item.Label == "Physician NPI (Encompassing Encounter)" || item.Label == "Physician NPI (Service Event)")
                                {
                                    // A physician-type NPI with a value wipes the pending rows
                                    // gathered so far. Items enumerated later can still add
                                    // pending rows, but the flag already blocks the combined row.
                                    htCheckNPIElements.Clear();
                                    isPhysicianNPIFound = true;
                                }
                                Match mat1 = Regex.Match(sValue, regexNPI);
                                if (mat1.Success)
                                {
                                    //good
                                }
                                else
                                {
                                    // A fresh row for the format error, separate from any pending
                                    // missing row of the same item.
                                    dtRow = dtVErrors.NewRow();
                                    dtRow["Data Element"] = item.Label;
                                    dtRow["XPath"] = item.XPATH;
                                    // The NPI format message is part 2 of the ErrorMessage, so the
                                    // stored message needs at least three '|' parts; with fewer,
                                    // the exception is caught and the format row for this item is
                                    // lost.
                                    aMessageParts = item.ErrorMessage.Split('|');
                                    arrMessage = aMessageParts[2];
                                    dtRow["Error Message"] = arrMessage;
                                    dtRow["Error Type"] = "NPI number formatting ";
                                    dtVErrors.Rows.Add(dtRow);
                                    countNPI++;
                                }
                            }
                        }

                        // Several matches: each repeat is checked on its own and gets a fresh row,
                        // so one item can yield several NPI formatting rows.
                        if (cntValue > 1)
                        {
                            isFound = true;
                            for (int k = 1; k <= cntValue; k++)
                            {
                                sValue = _myParser.GetValue(decXPath, k);

                                dtRow = dtVErrors.NewRow();
                                if (sValue == "" && sValue.Length == 0)
                                {
                                    dtRow["Data Element"] = item.Label;
                                    dtRow["XPath"] = item.XPATH;
                                    if (item.ErrorType.ToLower().IndexOf("critical") != -1)
                                    {
                                        dtRow["Error Message"] = "Critical Field: " + item.Label + " is not present or is structurally incorrect";
                                    }
                                    else
                                    {
                                        dtRow["Error Message"] = item.Label + " is not present or is structurally incorrect";
                                    }
                                    dtRow["Error Type"] = "Missing required field";
                                    // The indexer replaces rather than adds, so several empty
                                    // repeats of one item leave a single pending row.
                                    htCheckNPIElements[item.ID] = dtRow;
                                }
                                else
                                {
                                    if (item.Label == "Author NPI" || item.Label == "Physician NPI (Encompassing Encounter)" || item.Label == "Physician NPI (Service Event)")
                                    {
                                        htCheckNPIElements.Clear();
                                        isPhysicianNPIFound = true;
                                    }

                                    //Checking Value for NPI Numbers now.
                                    Match mat1 = Regex.Match(sValue, regexNPI);
                                    if (mat1.Success)
                                    {
                                        //good
                                    }
                                    else
                                    {
                                        dtRow["Data Element"] = item.Label;
                                        dtRow["XPath"] = item.XPATH;
                                        aMessageParts = item.ErrorMessage.Split('|');
                                        arrMessage = aMessageParts[2];
                                        dtRow["Error Message"] = arrMessage;
                                        dtRow["Error Type"] = "NPI number formatting ";
                                        dtVErrors.Rows.Add(dtRow);
                                        countNPI++;
                                    }
                                }
                            }
                        }
                    }
                    catch (Exception exc)
                    {
                    }

                    // No match for the value path: look for a nullFlavor attribute instead.
                    if (isFound == false)
                    {
                        try
                        {
                            // Decorating here also means a later IsAttribute call receives the
                            // decorated form of the path.
                            strTemp = _myParser.DecorateXPathWithNameSpace(strTemp, "urn");
                            // IsAttribute decides where the nullFlavor is looked for: on the owner
                            // element when it reports an attribute, otherwise on the element
                            // itself.
                            isAttribute = _myParser.IsAttribute(strTemp);

                            dtNullRow = dtVErrors.NewRow();
                            decXPath = string.Empty;
                            parentXPath = string.Empty;
                            nullFlavorPath = item.XPATH.Substring(item.XPATH.LastIndexOf('/'), lastIndexXPath - lastIndexParent);
                            decXPath = item.XPATH.Substring(0, item.XPATH.LastIndexOf('/'));
                            parentXPath = item.XPATH.Substring(0, item.XPATH.LastIndexOf('/'));
                            // Traced: '/a/id/@extension' reported as an attribute gives
                            // '/a/id/@nullFlavor'; '/a/name' reported as an element gives
                            // '/a/name/@nullFlavor'.
                            if (isAttribute == true)
                            {
                                nullFlavorPath = "/@nullFlavor";
                                decXPath += nullFlavorPath;
                            }
                            else
                            {
                                nullFlavorPath = "/@nullFlavor";
                                decXPath = item.XPATH + nullFlavorPath;
                            }

                            // The nullFlavor path is decorated like every other path before its
                            // matches are counted.
                            decXPath = _myParser.DecorateXPathWithNameSpace(decXPath, "urn");
                            cntDecX = _myParser.GetRepeats(decXPath);
                            // Neither the value nor a nullFlavor exists: the item becomes a
                            // pending missing row, reported only through the combined row.
                            if (cntDecX == 0)
                            {
                                dtRow = dtVErrors.NewRow();
                                dtRow["Data Element"] = item.Label;
                                dtRow["XPath"] = item.XPATH;
                                if (item.ErrorType.ToLower().IndexOf("critical") != -1)
                                {
                                    dtRow["Error Message"] = "Critical Field: " + item.Label + " is not present or is structurally incorrect";
                                }
                                else
                                {
                                    dtRow["Error Message"] = item.Label + " is not present or is structurally incorrect";
                                }
                                dtRow["Error Type"] = "Missing required field";
                                htCheckNPIElements.Add(item.ID, dtRow);
                            }
                            else if (cntDecX == 1)
                            {
                                sValue = _myParser.GetValue(decXPath, 1);
                                // A readable nullFlavor gives a Null Flavor row; the nullFlavor
                                // value itself does not appear in the message.
                                if (sValue != "*INVALID*")
                                {
                                    dtNullRow["Data Element"] = item.Label;
                                    dtNullRow["XPath"] = item.XPATH;
                                    aMessageParts = item.ErrorMessage.Split('|');
                                    arrMessage = aMessageParts[1];
                                    // The message is part 1 of the ErrorMessage, trimmed and cut
                                    // by 19 characters from its end, with the Label appended after
                                    // it.
                                    arrMessage = arrMessage.Trim().Substring(0, arrMessage.Length - 19);
                                    dtNullRow["Error Message"] = arrMessage + item.Label;
                                    dtNullRow["Error Type"] = "Null Flavor";
                                    dtVErrors.Rows.Add(dtNullRow);
                                    // countNF feeds the 'Null Flavor' summary row.
                                    countNF++;
                                }
                            }
                            else if (cntDecX > 1)
                            {
                                // Several nullFlavor matches give one Null Flavor row for each
                                // readable one.
                                for (int k = 1; k <= cntDecX; k++)
                                {
                                    dtNullRow = dtVErrors.NewRow();
                                    sValue = _myParser.GetValue(decXPath, k);
                                    if (sValue != "*INVALID*")
                                    {
                                        dtNullRow["Data Element"] = item.Label;
                                        dtNullRow["XPath"] = item.XPATH;
                                        aMessageParts = item.ErrorMessage.Split('|');
                                        arrMessage = aMessageParts[1];
                                        arrMessage = arrMessage.Trim().Substring(0, arrMessage.Length - 19);
                                        dtNullRow["Error Message"] = arrMessage + item.Label;
                                        dtNullRow["Error Type"] = "Null Flavor";
                                        dtVErrors.Rows.Add(dtNullRow);
                                        countNF++;
                                    }
                                }
                            }
                        }
                        catch (Exception exc)
                        {
                        }
                    }
                }

                //if reach here with htCheckNPIElements not empty and no physician NPI seen then give NPI missing error
                if (htCheckNPIElements.Count > 0 && isPhysicianNPIFound == false)
                {
                    // One combined row is written and counted once, however many NPI items were
                    // pending; its XPath is empty because it names no single element.
                    dtRow = dtVErrors.NewRow();
                    dtRow["Data Element"] = "Author NPI or Physician NPI (Encompassing Encounter) or Physician NPI (Service Event)";
                    dtRow["XPath"] = "";
                    dtRow["Error Message"] = "The document does not contain any of the possible physician NPI numbers that map to the NAACCR NPI--Physician—Managing or NPI--Physician--Follow Up items.";
                    dtRow["Error Type"] = "Missing required field";
                    dtVErrors.Rows.Add(dtRow);
                    countMissing++;
                }

                // *********************************Telephone***************************************
                foreach (System.Collections.DictionaryEntry entry in htMissingElementsWTEFSSN)
                {
                    // Items here must be present and match the expression in the patternPhone
                    // field; part 0 of the ErrorMessage is the missing message and part 1 the
                    // format message.
                    CDAMapTable item = (CDAMapTable)entry.Value;
                    XPath = item.XPATH;
                    decXPath = _myParser.DecorateXPathWithNameSpace(XPath, "urn");
                    int cntValue = _myParser.GetRepeats(decXPath);
                    dtRow = dtVErrors.NewRow();
                    try
                    {
                        // No match at all: one missing row for the item, with the first 20
                        // characters of part 0 dropped and the Label put in front.
                        if (cntValue == 0)
                        {
                            if (item.ErrorMessage.IndexOf('|') != -1)
                            {
                                aErrorMessageParts = item.ErrorMessage.Split('|');
                            }
                            dtRow["Data Element"] = item.Label;
                            dtRow["XPath"] = item.XPATH;
                            arrMessage = aErrorMessageParts[0];
                            arrMessage = arrMessage.Substring(20);
                            arrMessage = item.Label + " " + arrMessage;
                            dtRow["Error Message"] = arrMessage;
                            dtRow["Error Type"] = "Missing required field";
                            dtVErrors.Rows.Add(dtRow);
                            countMissing++;
                        }
                        else
                        {
                            // Each repeat is checked by itself, so a repeated element can yield
                            // several rows for one item.
                            for (int k = 1; k <= cntValue; k++)
                            {
                                sValue = _myParser.GetValue(decXPath, k);
                                dtRow = dtVErrors.NewRow();
                                if (item.ErrorMessage.IndexOf('|') != -1)
                                {
                                    aErrorMessageParts = item.ErrorMessage.Split('|');
                                }
                                // An unreadable repeat and an empty repeat both count as missing
                                // and take the same message.
                                if (sValue == "*INVALID*")
                                {
                                    dtRow["Data Element"] = item.Label;
                                    dtRow["XPath"] = item.XPATH;
                                    arrMessage = aErrorMessageParts[0];
                                    arrMessage = arrMessage.Substring(20);
                                    arrMessage = item.Label + " " + arrMessage;
                                    dtRow["Error Message"] = arrMessage;
                                    dtRow["Error Type"] = "Missing required field";
                                    dtVErrors.Rows.Add(dtRow);
                                    countMissing++;
                                }
                                else if (sValue.Length < 1 || sValue == "")
                                {
                                    dtRow["Data Element"] = item.Label;
                                    dtRow["XPath"] = item.XPATH;
                                    arrMessage = aErrorMessageParts[0];
                                    arrMessage = arrMessage.Substring(20);
                                    arrMessage = item.Label + " " + arrMessage;
                                    dtRow["Error Message"] = arrMessage;
                                    dtRow["Error Type"] = "Missing required field";
                                    dtVErrors.Rows.Add(dtRow);
                                    countMissing++;
                                }
                                else if (Regex.IsMatch(sValue, patternPhone) == false)
                                {
                                    // Only a readable, non-empty value reaches the phone pattern;
                                    // a value it rejects gets part 1 of the ErrorMessage as
                                    // stored.
                                    dtRow["Data Element"] = item.Label;
                                    dtRow["XPath"] = item.XPATH;
                                    dtRow["Error Message"] = aErrorMessageParts[1];
                                    dtRow["Error Type"] = "Telephone number formatting";
                                    dtVErrors.Rows.Add(dtRow);
                                    countPhone++;
                                }
                            }
                        }
                    }
                    catch (Exception exc)
                    {
                    }
                }

                // Only existing repeats are tested, so an absent number adds no row. This loop has
                // no try/catch, so an exception from the parser or from Regex here ends the whole
                // method before any report.
                foreach (System.Collections.DictionaryEntry entry in htTelephoneElements)
                {
                    CDAMapTable item = (CDAMapTable)entry.Value;
                    decXPath = _myParser.DecorateXPathWithNameSpace(item.XPATH, "urn");
                    int cntValue = _myParser.GetRepeats(decXPath);
                    for (int k = 1; k <= cntValue; k++)
                    {
                        sValue = _myParser.GetValue(decXPath, k);
                        // Every repeat is matched against patternPhone, including an unreadable or
                        // empty one.
                        if (Regex.IsMatch(sValue, patternPhone) == false)
                        {
                            dtRow = dtVErrors.NewRow();
                            dtRow["Data Element"] = item.Label;
                            dtRow["XPath"] = item.XPATH;
                            // The whole stored ErrorMessage is used, without splitting.
                            dtRow["Error Message"] = item.ErrorMessage;
                            dtRow["Error Type"] = "Telephone number formatting";
                            dtVErrors.Rows.Add(dtRow);
                            countPhone++;
                        }
                    }
                }

                // *********************************SSN***************************************
                foreach (System.Collections.DictionaryEntry entry in htMissingElementsSSNF)
                {
                    // An absent item gets a fixed missing message built from its Label; the stored
                    // ErrorMessage is used only for format errors, as part 1.
                    CDAMapTable item = (CDAMapTable)entry.Value;
                    XPath = item.XPATH;
                    decXPath = _myParser.DecorateXPathWithNameSpace(XPath, "urn");
                    int ssnRepeats = 0;
                    // Three-digit area from 001 to 772, a two-digit group other than 00 and a
                    // four-digit serial other than 0000, with one optional space or dash that the
                    // backreference \3 forces to repeat: '123-45-6789' and '123 45 6789' pass,
                    // '123-45 6789' and '773-12-3456' fail.
                    string ssnFormattedPattern = "^(?!000)([0-6]\\d{2}|7([0-6]\\d|7[012]))([ -]?)(?!00)\\d\\d\\3(?!0000)\\d{4}$";
                    // Fallback for values the first pattern rejects: any nine digits pass, so
                    // '000123456' is accepted here although the formatted pattern turns it down.
                    string ssnPattern = "^\\d{9}$";
                    ssnRepeats = _myParser.GetRepeats(decXPath);

                    // No match: one missing row with a fixed message, counted in countMissing.
                    if (ssnRepeats == 0)
                    {
                        dtRow = dtVErrors.NewRow();
                        dtRow["Data Element"] = item.Label;
                        dtRow["XPath"] = item.XPATH;
                        dtRow["Error Message"] = item.Label + " is not present or is structurally incorrect";
                        dtRow["Error Type"] = "Missing required field";
                        dtVErrors.Rows.Add(dtRow);
                        countMissing++;
                    }
                    else if (ssnRepeats > 0)
                    {
                        try
                        {
                            for (int k = 1; k <= ssnRepeats; k++)
                            {
                                dtRow = dtVErrors.NewRow();
                                sValue = _myParser.GetValue(decXPath, k);
                                if (item.ErrorMessage.IndexOf('|') != -1)
                                {
                                    aErrorMessageParts = item.ErrorMessage.Split('|');
                                }

                                if (sValue == "*INVALID*")
                                {
                                    dtRow["Data Element"] = item.Label;
                                    dtRow["XPath"] = item.XPATH;
                                    dtRow["Error Message"] = item.Label + " is not present or is structurally incorrect";
                                    dtRow["Error Type"] = "Missing required field";
                                    dtVErrors.Rows.Add(dtRow);
                                    countMissing++;
                                }
                                else if (sValue.Length < 1 || sValue == "")
                                {
                                    dtRow["Data Element"] = item.Label;
                                    dtRow["XPath"] = item.XPATH;
                                    dtRow["Error Message"] = item.Label + " is not present or is structurally incorrect";
                                    dtRow["Error Type"] = "Missing required field";
                                    dtVErrors.Rows.Add(dtRow);
                                    countMissing++;
                                }
                                else
                                {
                                    // A value passes if it matches either pattern; only one
                                    // failing both is reported.
                                    Match mat2 = Regex.Match(sValue, ssnFormattedPattern);
                                    if (mat2.Success)
                                    {
                                        //good
                                    }
                                    else
                                    {
                                        // Checked only after the formatted pattern failed.
                                        mat2 = Regex.Match(sValue, ssnPattern);
                                        if (mat2.Success)
                                        {
                                            //good
                                        }
                                        else
                                        {
                                            dtRow["Data Element"] = item.Label;
                                            dtRow["XPath"] = item.XPATH;
                                            dtRow["Error Message"] = aErrorMessageParts[1].ToString();
                                            // Rows carry the type 'SSN number formatting', while
                                            // the summary row for countSSN is labelled 'Social
                                            // Security number formatting'.
                                            dtRow["Error Type"] = "SSN number formatting";
                                            dtVErrors.Rows.Add(dtRow);
                                            countSSN++;
                                        }
                                    }
                                }
                            }
                        }
                        catch (Exception exc)
                        {
                        }
                    }
                }

                // *********************************Date formatting***************************************
                foreach (System.Collections.DictionaryEntry entry in htTelephoneElementsT)
                {
                    // The new instance is replaced by the entry's value a few lines below.
                    CDAMapTable item = new CDAMapTable();
                    bool isAttribute = false;
                    bool isDateValid = false;
                    item = (CDAMapTable)entry.Value;
                    XPath = item.XPATH;
                    decXPath = _myParser.DecorateXPathWithNameSpace(XPath, "urn");
                    // No match adds no row, so absence is not reported for these items.
                    int cntValue = _myParser.GetRepeats(decXPath);

                    if (cntValue > 0)
                    {
                        try
                        {
                            for (int j = 1; j <= cntValue; j++)
                            {
                                // Here IsAttribute receives the undecorated XPath, unlike the
                                // missing-field sections, and it is asked again for every repeat.
                                isAttribute = _myParser.IsAttribute(XPath);
                                sValue = _myParser.GetValue(decXPath, j);
                                // An empty value gets its own 'Date field is empty' message under
                                // the Date formatting type.
                                if (sValue == "")
                                {
                                    dtRow = dtVErrors.NewRow();
                                    dtRow["Data Element"] = item.Label;
                                    dtRow["XPath"] = item.XPATH;
                                    dtRow["Error Message"] = "Date field is empty";
                                    dtRow["Error Type"] = "Date formatting";
                                    dtVErrors.Rows.Add(dtRow);
                                    countDate++;
                                }
                                else if (sValue == "UNK" || sValue == "NA" || sValue == "NI")
                                {
                                    // The null-flavor codes UNK, NA and NI are reported only when
                                    // the path is not an attribute; on an attribute they pass with
                                    // no row.
                                    if (isAttribute == false)
                                    {
                                        dtRow = dtVErrors.NewRow();
                                        dtRow["Data Element"] = item.Label;
                                        dtRow["XPath"] = item.XPATH;
                                        // Message shape: the value, ':**', then the fixed text,
                                        // e.g. 'abc:**Date data element is formatted incorrectly'.
                                        dtRow["Error Message"] = sValue + ":**" + "Date data element is formatted incorrectly";
                                        dtRow["Error Type"] = "Date formatting";
                                        dtVErrors.Rows.Add(dtRow);
                                        countDate++;
                                    }
                                }
                                else
                                {
                                    // ValidateDate decides every other value; a false result gives
                                    // a row with the same message shape.
                                    isDateValid = ValidateDate(sValue);
                                    if (isDateValid == false)
                                    {
                                        dtRow = dtVErrors.NewRow();
                                        dtRow["Data Element"] = item.Label;
                                        dtRow["XPath"] = item.XPATH;
                                        dtRow["Error Message"] = sValue + ":**" + "Date data element is formatted incorrectly";
                                        dtRow["Error Type"] = "Date formatting";
                                        dtVErrors.Rows.Add(dtRow);
                                        countDate++;
                                    }
                                }
                            }
                        }
                        catch (Exception exc)
                        {
                        }
                    }
                }

                // ***************************************Missing required field|Invalid Value***************************************
                nullFlavorPath = string.Empty;
                nullValue = string.Empty;
                lastIndexXPath = 0;
                lastIndexParent = 0;
                // For each item: first a translation code on a coded element, then a nullFlavor,
                // then the value itself with its allowed values.
                foreach (System.Collections.DictionaryEntry entry in htMissingElementsWTEF)
                {
                    CDAMapTable item = (CDAMapTable)entry.Value;
                    string strTemp = item.XPATH;
                    lastIndexXPath = strTemp.Length;
                    lastIndexXPath--;
                    lastIndexParent = strTemp.LastIndexOf('/');
                    bool isAttribute = false;
                    decXPath = _myParser.DecorateXPathWithNameSpace(strTemp, "urn");
                    int cntDecX = 0;
                    arrMessage = string.Empty;
                    try
                    {
                        strTemp = _myParser.DecorateXPathWithNameSpace(strTemp, "urn");
                        // isAttribute picks where the nullFlavor path is built: the parent element
                        // plus '/@nullFlavor' for an attribute, the element's own path plus
                        // '/@nullFlavor' otherwise.
                        isAttribute = _myParser.IsAttribute(strTemp);
                        decXPath = string.Empty;
                        parentXPath = string.Empty;
                        nullFlavorPath = item.XPATH.Substring(item.XPATH.LastIndexOf('/'), lastIndexXPath - lastIndexParent);
                        decXPath = item.XPATH.Substring(0, item.XPATH.LastIndexOf('/'));
                        parentXPath = item.XPATH.Substring(0, item.XPATH.LastIndexOf('/'));
                        if (isAttribute == true)
                        {
                            nullFlavorPath = "/@nullFlavor";
                            decXPath += nullFlavorPath;
                        }
                        else
                        {
                            nullFlavorPath = "/@nullFlavor";
                            decXPath = item.XPATH + nullFlavorPath;
                        }

                        // Coded when the nullFlavor path ends in 'code/@nullFlavor' or
                        // 'value/@nullFlavor'; e.g. '/x/value/@code' as an attribute gives
                        // '/x/value/@nullFlavor', which counts as coded.
                        bool isCodedElement = decXPath.EndsWith("code/@nullFlavor") || decXPath.EndsWith("value/@nullFlavor");
                        bool hasTranslation = false;
                        if (isCodedElement)
                        {
                            // parentXPath is the path up to its last '/', so '/x/value/@code'
                            // gives '/x/value/translation/@code' and the element path '/x/code'
                            // gives '/x/translation/@code'. Only the first match is read.
                            parentXPath += "/translation/@code";
                            parentXPath = _myParser.DecorateXPathWithNameSpace(parentXPath, "urn");
                            nullValue = _myParser.GetValue(parentXPath, 1);
                            // A non-empty readable translation code gives one Null Flavor row
                            // asking for review and skips every other check for this item.
                            if (nullValue != "" && nullValue.Length > 0 && nullValue != "*INVALID*")
                            {
                                hasTranslation = true;
                                dtRow = dtVErrors.NewRow();
                                dtRow["Data Element"] = item.Label;
                                dtRow["XPath"] = item.XPATH;
                                dtRow["Error Message"] = "Translation Code provided for this data element. May need review";
                                dtRow["Error Type"] = "Null Flavor";
                                dtVErrors.Rows.Add(dtRow);
                                countNF++;
                            }
                        }

                        if (hasTranslation == false)
                        {
                            decXPath = _myParser.DecorateXPathWithNameSpace(decXPath, "urn");
                            // nullValue becomes the first nullFlavor value, or '*INVALID*' when no
                            // nullFlavor exists.
                            cntDecX = _myParser.GetRepeats(decXPath);
                            if (cntDecX == 0)
                            {
                                nullValue = "*INVALID*";
                            }
                            else
                            {
                                nullValue = _myParser.GetValue(decXPath, 1);
                            }

                            // No usable nullFlavor: the value path decides between a missing row
                            // and an allowed-value check.
                            if ((nullValue.Length < 1 || nullValue == "") || nullValue == "*INVALID*")
                            {
                                cntDecX = 0;
                                decXPath = item.XPATH;
                                decXPath = _myParser.DecorateXPathWithNameSpace(decXPath, "urn");
                                cntDecX = _myParser.GetRepeats(decXPath);

                                // No match at all: one missing row, and the item's ID is recorded
                                // in htDuplicates.
                                if (cntDecX == 0)
                                {
                                    sValue = "*INVALID*";
                                    AddMissingFieldRow(dtVErrors, item, true);
                                }
                                else
                                {
                                    for (int j = 1; j <= cntDecX; j++)
                                    {
                                        sValue = _myParser.GetValue(decXPath, j);

                                        // Each unreadable or empty repeat adds its own missing row
                                        // and, on first sight, an htDuplicates entry.
                                        if (sValue == "*INVALID*" || sValue == "")
                                        {
                                            AddMissingFieldRow(dtVErrors, item, true);
                                        }
                                        else if (sValue.Length > 0)
                                        {
                                            // An empty ValidValues skips the lookup; otherwise the
                                            // whole ValidValues string is the single entry passed
                                            // to CheckValueInDB.
                                            if (item.ValidValues.Length > 0)
                                            {
                                                aValid = new string[1];
                                                aValid[0] = item.ValidValues;
                                                bValue = CheckValueInDB(aValid, sValue);
                                                if (bValue == false)
                                                {
                                                    dtRow = dtVErrors.NewRow();
                                                    dtRow["Data Element"] = item.Label;
                                                    dtRow["XPath"] = item.XPATH;
                                                    // The message is part 1 of the ErrorMessage minus
                                                    // its first 15 characters, prefixed by the value;
                                                    // without a '|' the row is still added but with no
                                                    // Error Message.
                                                    if (item.ErrorMessage.IndexOf('|') != -1)
                                                    {
                                                        aMessageParts = item.ErrorMessage.Split('|');
                                                        arrMessage = aMessageParts[1];
                                                        arrMessage = arrMessage.Substring(15);
                                                        arrMessage = sValue + " " + arrMessage;
                                                        dtRow["Error Message"] = arrMessage;
                                                    }
                                                    dtRow["Error Type"] = "Invalid Value";
                                                    dtVErrors.Rows.Add(dtRow);
                                                    countIV++;
                                                    // htDuplicates maps item ID to Label; the
                                                    // ContainsKey test keeps Add from throwing for an
                                                    // item already recorded by an earlier row.
                                                    if (htDuplicates.ContainsKey(item.ID) == false)
                                                    {
                                                        htDuplicates.Add(item.ID, item.Label);
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                            else if (isCodedElement || item.ErrorType != "Missing required field|Invalid Value")
                            {
                                // A nullFlavor is present: it is reported when the element is
                                // coded or the type is the '|Null Flavor' variant; a plain
                                // 'Missing required field|Invalid Value' item on a non-coded
                                // element accepts it with no row.
                                dtRow = dtVErrors.NewRow();
                                dtRow["Data Element"] = item.Label;
                                dtRow["XPath"] = item.XPATH;
                                dtRow["Error Message"] = "A null flavor is not expected for the required data element " + item.Label;
                                dtRow["Error Type"] = "Null Flavor";
                                dtVErrors.Rows.Add(dtRow);
                                countNF++;
                                if (htDuplicates.ContainsKey(item.ID) == false)
                                {
                                    htDuplicates.Add(item.ID, item.Label);
                                }
                            }
                        }
                    }
                    catch (Exception exc)
                    {
                    }
                }

                //**********************************Critical Dates******************************************
                foreach (System.Collections.DictionaryEntry entry in htCriticalMissingElementsNFDF)
                {
                    // Items are 'Critical: …|Date formatting': an absent item is a critical
                    // missing row, attribute values UNK, NA or NI are Null Flavor rows, and
                    // anything else goes through ValidateDate.
                    CDAMapTable item = (CDAMapTable)entry.Value;
                    string strTemp = item.XPATH;
                    lastIndexXPath = strTemp.Length;
                    lastIndexXPath--;
                    lastIndexParent = strTemp.LastIndexOf('/');
                    bool isAttribute = false;
                    bool isDateValid = false;
                    decXPath = _myParser.DecorateXPathWithNameSpace(strTemp, "urn");
                    int cntValue = 0;
                    arrMessage = string.Empty;
                    // This split and index run before the try, so an ErrorMessage with fewer than
                    // three '|' parts throws out of the whole method.
                    aMessageParts = item.ErrorMessage.Split('|');
                    arrMessage = aMessageParts[2];
                    try
                    {
                        strTemp = _myParser.DecorateXPathWithNameSpace(strTemp, "urn");
                        isAttribute = _myParser.IsAttribute(strTemp);
                        cntValue = _myParser.GetRepeats(decXPath);

                        // AddMissingFieldRow adds the 'Critical Field: ' prefix, since these
                        // ErrorTypes contain 'Critical', and records the ID in htDuplicates.
                        if (cntValue == 0)
                        {
                            AddMissingFieldRow(dtVErrors, item, true);
                        }
                        else if (cntValue > 0)
                        {
                            for (int j = 1; j <= cntValue; j++)
                            {
                                decXPath = _myParser.DecorateXPathWithNameSpace(item.XPATH, "urn");
                                sValue = _myParser.GetValue(decXPath, j);

                                // On an attribute the three null-flavor codes are reported as a
                                // null flavor; on an element every value, those codes included, is
                                // handed to ValidateDate.
                                if (isAttribute == true)
                                {
                                    if (sValue == "UNK" || sValue == "NA" || sValue == "NI")
                                    {
                                        dtRow = dtVErrors.NewRow();
                                        dtRow["Data Element"] = item.Label;
                                        dtRow["XPath"] = item.XPATH;
                                        dtRow["Error Message"] = "A null flavor is not expected for the required data element " + item.Label;
                                        dtRow["Error Type"] = "Null Flavor";
                                        dtVErrors.Rows.Add(dtRow);
                                        countNF++;
                                        // Recorded in htDuplicates so the later code-system checks
                                        // can see the item was already reported.
                                        if (htDuplicates.ContainsKey(item.ID) == false)
                                        {
                                            htDuplicates.Add(item.ID, item.Label);
                                        }
                                    }
                                    else
                                    {
                                        // Any other attribute value is a date and must pass
                                        // ValidateDate.
                                        isDateValid = ValidateDate(sValue);
                                        if (isDateValid == false)
                                        {
                                            dtRow = dtVErrors.NewRow();
                                            dtRow["Data Element"] = item.Label;
                                            dtRow["XPath"] = item.XPATH;
                                            dtRow["Error Message"] = sValue + ":**" + "Date data element is formatted incorrectly";
                                            dtRow["Error Type"] = "Date formatting";
                                            dtVErrors.Rows.Add(dtRow);
                                            countDate++;
                                        }
                                    }
                                }
                                else
                                {
                                    // Element values have no null-flavor exception here.
                                    isDateValid = ValidateDate(sValue);
                                    if (isDateValid == false)
                                    {
                                        dtRow = dtVErrors.NewRow();
                                        dtRow["Data Element"] = item.Label;
                                        dtRow["XPath"] = item.XPATH;
                                        dtRow["Error Message"] = sValue + ":**" + "Date data element is formatted incorrectly";
                                        dtRow["Error Type"] = "Date formatting";
                                        dtVErrors.Rows.Add(dtRow);
                                        countDate++;
                                    }
                                }
                            }
                        }
                    }
                    catch (Exception exc)
                    {
                    }
                }

                //**********************************Required Dates******************************************
                foreach (System.Collections.DictionaryEntry entry in htMissingElementsDF)
                {
                    // Same flow as the critical dates but for 'Missing required field|Date
                    // formatting' items, and a null-flavor code on an attribute adds no row.
                    CDAMapTable item = (CDAMapTable)entry.Value;
                    string strTemp = item.XPATH;
                    lastIndexXPath = strTemp.Length;
                    lastIndexXPath--;
                    lastIndexParent = strTemp.LastIndexOf('/');
                    bool isAttribute = false;
                    bool isDateValid = false;
                    decXPath = _myParser.DecorateXPathWithNameSpace(strTemp, "urn");
                    int cntValue = 0;
                    arrMessage = string.Empty;
                    // Part 1 is read before the try, so an ErrorMessage without a '|' throws out
                    // of the whole method.
                    aMessageParts = item.ErrorMessage.Split('|');
                    arrMessage = aMessageParts[1];
                    try
                    {
                        strTemp = _myParser.DecorateXPathWithNameSpace(strTemp, "urn");
                        isAttribute = _myParser.IsAttribute(strTemp);
                        cntValue = _myParser.GetRepeats(decXPath);

                        if (cntValue == 0)
                        {
                            AddMissingFieldRow(dtVErrors, item, true);
                        }
                        else if (cntValue > 0)
                        {
                            for (int j = 1; j <= cntValue; j++)
                            {
                                decXPath = _myParser.DecorateXPathWithNameSpace(item.XPATH, "urn");
                                sValue = _myParser.GetValue(decXPath, j);

                                if (isAttribute == true)
                                {
                                    // On an attribute UNK, NA and NI pass silently here, unlike
                                    // the critical section, which reports them.
                                    if (sValue == "UNK" || sValue == "NA" || sValue == "NI")
                                    {
                                    }
                                    else
                                    {
                                        // Every other attribute value must pass ValidateDate.
                                        isDateValid = ValidateDate(sValue);
                                        if (isDateValid == false)
                                        {
                                            dtRow = dtVErrors.NewRow();
                                            dtRow["Data Element"] = item.Label;
                                            dtRow["XPath"] = item.XPATH;
                                            dtRow["Error Message"] = sValue + ":**" + "Date data element is formatted incorrectly";
                                            dtRow["Error Type"] = "Date formatting";
                                            dtVErrors.Rows.Add(dtRow);
                                            countDate++;
                                        }
                                    }
                                }
                                else
                                {
                                    isDateValid = ValidateDate(sValue);
                                    if (isDateValid == false)
                                    {
                                        dtRow = dtVErrors.NewRow();
                                        dtRow["Data Element"] = item.Label;
                                        dtRow["XPath"] = item.XPATH;
                                        dtRow["Error Message"] = sValue + ":**" + "Date data element is formatted incorrectly";
                                        dtRow["Error Type"] = "Date formatting";
                                        dtVErrors.Rows.Add(dtRow);
                                        countDate++;
                                    }
                                }
                            }
                        }
                    }
                    catch (Exception exc)
                    {
                    }
                }

                // ***************************************Missing required fields***************************************
                foreach (System.Collections.DictionaryEntry entry in htMissingElements)
                {
                    // Three IDs are set aside for the provider section; 'Cancer Diagnosis' items
                    // are checked through the element that holds the value; all other items
                    // through the parent path and a nullFlavor path read at the same index.
                    CDAMapTable item = (CDAMapTable)entry.Value;
                    string strTemp = item.XPATH;
                    lastIndexXPath = strTemp.Length;
                    lastIndexXPath--;
                    lastIndexParent = strTemp.LastIndexOf('/');
                    bool isAttribute = false;
                    decXPath = _myParser.DecorateXPathWithNameSpace(strTemp, "urn");
                    int cntDecX = 0;
                    // These IDs are only moved to htCheckElements here. The Add sits outside any
                    // try, but each ID arrives once, because the source table is itself keyed by
                    // ID.
                    if (item.ID == "238" || item.ID == "239" || item.ID == "422")
                    {
                        htCheckElements.Add(item.ID, item);
                    }
                    else if (item.SectionName == "Cancer Diagnosis")
                    {
                        // Only an exact SectionName of 'Cancer Diagnosis' takes this branch.
                        try
                        {
                            strTemp = _myParser.DecorateXPathWithNameSpace(strTemp, "urn");
                            isAttribute = _myParser.IsAttribute(strTemp);

                            dtNullRow = dtVErrors.NewRow();
                            decXPath = string.Empty;
                            parentXPath = string.Empty;
                            nullFlavorPath = item.XPATH.Substring(item.XPATH.LastIndexOf('/'), lastIndexXPath - lastIndexParent);
                            decXPath = item.XPATH.Substring(0, item.XPATH.LastIndexOf('/'));
                            parentXPath = item.XPATH.Substring(0, item.XPATH.LastIndexOf('/'));
                            cntDecX = 0;
                            decXPath = _myParser.DecorateXPathWithNameSpace(decXPath, "urn");
                            // Counts the element that holds the item, which is the XPath cut at
                            // its last '/'.
                            cntDecX = _myParser.GetRepeats(decXPath);

                            // Container absent: missing row, but with addDuplicate false, so
                            // htDuplicates does not receive the ID.
                            if (cntDecX == 0)
                            {
                                AddMissingFieldRow(dtVErrors, item, false);
                            }
                            else if (cntDecX == 1)
                            {
                                // One container: read the value; if it is unreadable or empty,
                                // look for a nullFlavor.
                                decXPath = _myParser.DecorateXPathWithNameSpace(item.XPATH, "urn");
                                sValue = _myParser.GetValue(decXPath, 1);

                                if (sValue == "*INVALID*" || (sValue == "" && sValue.Length == 0))
                                {
                                    strTemp = _myParser.DecorateXPathWithNameSpace(strTemp, "urn");
                                    isAttribute = _myParser.IsAttribute(strTemp);
                                    decXPath = string.Empty;
                                    nullFlavorPath = item.XPATH.Substring(item.XPATH.LastIndexOf('/'), lastIndexXPath - lastIndexParent);
                                    decXPath = item.XPATH.Substring(0, item.XPATH.LastIndexOf('/'));
                                    if (isAttribute == true)
                                    {
                                        nullFlavorPath = "/@nullFlavor";
                                        decXPath += nullFlavorPath;
                                    }
                                    else
                                    {
                                        nullFlavorPath = "/@nullFlavor";
                                        decXPath = item.XPATH + nullFlavorPath;
                                    }

                                    decXPath = _myParser.DecorateXPathWithNameSpace(decXPath, "urn");
                                    cntDecX = _myParser.GetRepeats(decXPath);
                                    if (cntDecX == 0)
                                    {
                                        nullValue = "*INVALID*";
                                    }
                                    else
                                    {
                                        nullValue = _myParser.GetValue(decXPath, 1);
                                    }

                                    // No nullFlavor either: missing row, recorded in htDuplicates.
                                    if (nullValue == "*INVALID*" || nullValue == "")
                                    {
                                        AddMissingFieldRow(dtVErrors, item, true);
                                    }
                                    else
                                    {
                                        // A nullFlavor on a plain 'Missing required field' item is
                                        // accepted; the '|Null Flavor' variants, critical or not,
                                        // get a Null Flavor row.
                                        if (item.ErrorType != "Missing required field")
                                        {
                                            dtNullRow = dtVErrors.NewRow();
                                            dtNullRow["Data Element"] = item.Label;
                                            dtNullRow["XPath"] = item.XPATH;
                                            aMessageParts = item.ErrorMessage.Split('|');
                                            arrMessage = aMessageParts[1];
                                            arrMessage = arrMessage.Trim().Substring(0, arrMessage.Length - 19);
                                            dtNullRow["Error Message"] = arrMessage + item.Label;
                                            dtNullRow["Error Type"] = "Null Flavor";
                                            dtVErrors.Rows.Add(dtNullRow);
                                            countNF++;
                                            if (htDuplicates.ContainsKey(item.ID) == false)
                                            {
                                                htDuplicates.Add(item.ID, item.Label);
                                            }
                                        }
                                    }
                                }
                            }
                            else if (cntDecX > 1)
                            {
                                // Several containers: each repeat whose value reads as '*INVALID*'
                                // gives a Null Flavor row for the non-plain types, the nullFlavor
                                // attribute is not read in this branch, and an empty value adds no
                                // row.
                                for (int j = 1; j <= cntDecX; j++)
                                {
                                    decXPath = _myParser.DecorateXPathWithNameSpace(item.XPATH, "urn");
                                    sValue = _myParser.GetValue(decXPath, j);

                                    if (sValue == "*INVALID*")
                                    {
                                        if (item.ErrorType != "Missing required field")
                                        {
                                            dtNullRow = dtVErrors.NewRow();
                                            dtNullRow["Data Element"] = item.Label;
                                            dtNullRow["XPath"] = item.XPATH;
                                            aMessageParts = item.ErrorMessage.Split('|');
                                            arrMessage = aMessageParts[1];
                                            arrMessage = arrMessage.Trim().Substring(0, arrMessage.Length - 19);
                                            dtNullRow["Error Message"] = arrMessage + item.Label;
                                            dtNullRow["Error Type"] = "Null Flavor";
                                            dtVErrors.Rows.Add(dtNullRow);
                                            countNF++;
                                            if (htDuplicates.ContainsKey(item.ID) == false)
                                            {
                                                htDuplicates.Add(item.ID, item.Label);
                                            }
                                        }
                                    }
                                }
                            }
                        }
                        catch (Exception exc)
                        {
                        }
                    }
                    else
                    {
                        // Other sections: the parent path counts the repeats, and the value and
                        // nullFlavor are read at the same 1-based index.
                        arrMessage = string.Empty;
                        try
                        {
                            sValue = string.Empty;
                            nullValue = string.Empty;
                            string parentPath = string.Empty;
                            string nullPath = string.Empty;
                            decXPath = string.Empty;
                            isAttribute = _myParser.IsAttribute(item.XPATH);
                            // Traced: '/a/b/@value' gives parent '/a/b' and, as an attribute,
                            // nullPath '/a/b/@nullFlavor'; the element '/a/b/c' gives parent
                            // '/a/b' and nullPath '/a/b/c/@nullFlavor'.
                            parentPath = item.XPATH.Substring(0, item.XPATH.LastIndexOf('/'));
                            if (isAttribute == true)
                            {
                                nullPath = parentPath + "/@nullFlavor";
                            }
                            else
                            {
                                nullFlavorPath = "/@nullFlavor";
                                nullPath = item.XPATH + nullFlavorPath;
                            }

                            decXPath = _myParser.DecorateXPathWithNameSpace(item.XPATH, "urn");
                            parentPath = _myParser.DecorateXPathWithNameSpace(parentPath, "urn");
                            nullPath = _myParser.DecorateXPathWithNameSpace(nullPath, "urn");
                            // Repeats are counted on the parent, so a parent that exists without
                            // the value still counts as one repeat.
                            cntDecX = _myParser.GetRepeats(parentPath);
                            // No parent at all: missing row recorded in htDuplicates.
                            if (cntDecX == 0)
                            {
                                AddMissingFieldRow(dtVErrors, item, true);
                            }
                            else if (cntDecX == 1)
                            {
                                // One parent: the same rules as the single-container case above,
                                // with the nullFlavor read at index 1.
                                sValue = _myParser.GetValue(decXPath, 1);
                                if (sValue == "*INVALID*" || (sValue == "" && sValue.Length == 0))
                                {
                                    nullValue = _myParser.GetValue(nullPath, 1);
                                    if (nullValue == "*INVALID*" || nullValue == "")
                                    {
                                        AddMissingFieldRow(dtVErrors, item, true);
                                    }
                                    else
                                    {
                                        if (item.ErrorType != "Missing required field")
                                        {
                                            dtNullRow = dtVErrors.NewRow();
                                            dtNullRow["Data Element"] = item.Label;
                                            dtNullRow["XPath"] = item.XPATH;
                                            aMessageParts = item.ErrorMessage.Split('|');
                                            arrMessage = aMessageParts[1];
                                            arrMessage = arrMessage.Trim().Substring(0, arrMessage.Length - 19);
                                            dtNullRow["Error Message"] = arrMessage + item.Label;
                                            dtNullRow["Error Type"] = "Null Flavor";
                                            dtVErrors.Rows.Add(dtNullRow);
                                            countNF++;
                                            if (htDuplicates.ContainsKey(item.ID) == false)
                                            {
                                                htDuplicates.Add(item.ID, item.Label);
                                            }
                                        }
                                    }
                                }
                            }
                            else if (cntDecX > 1)
                            {
                                // nf marks that some earlier repeat held a real value; valid marks
                                // a repeat with a nullFlavor that no value has cancelled.
                                bool nf = false;
                                bool valid = false;
                                // Traced: [nullFlavor, nullFlavor] leaves valid true and gives one
                                // Null Flavor row; [nullFlavor, value] ends with valid false and
                                // no row; [value, nullFlavor] records the ID and breaks with no
                                // row. So one row is written only when some repeat has a
                                // nullFlavor and none has a value, while a repeat with neither
                                // adds its own missing row.
                                for (int j = 1; j <= cntDecX; j++)
                                {
                                    decXPath = _myParser.DecorateXPathWithNameSpace(item.XPATH, "urn");
                                    sValue = _myParser.GetValue(decXPath, j);
                                    if (sValue == "*INVALID*" || (sValue == "" && sValue.Length == 0))
                                    {
                                        nullValue = _myParser.GetValue(nullPath, j);
                                        if (nullValue == "*INVALID*" || nullValue == "")
                                        {
                                            AddMissingFieldRow(dtVErrors, item, true);
                                        }
                                        else
                                        {
                                            // A nullFlavor after a repeat with a value is not
                                            // reported; the item is only recorded in htDuplicates.
                                            if (nf == true)
                                            {
                                                if (nullValue.Length > 0)
                                                {
                                                    if (htDuplicates.ContainsKey(item.ID) == false)
                                                    {
                                                        htDuplicates.Add(item.ID, item.Label);
                                                    }
                                                }
                                                // Leaves the loop, so repeats after this one are not
                                                // checked.
                                                break;
                                            }
                                            valid = true;
                                        }
                                    }
                                    else
                                    {
                                        nf = true;
                                        valid = false;
                                    }
                                }
                                // At most one Null Flavor row per item, however many repeats carry
                                // a nullFlavor.
                                if (valid == true)
                                {
                                    if (item.ErrorType != "Missing required field")
                                    {
                                        dtNullRow = dtVErrors.NewRow();
                                        dtNullRow["Data Element"] = item.Label;
                                        dtNullRow["XPath"] = item.XPATH;
                                        aMessageParts = item.ErrorMessage.Split('|');
                                        arrMessage = aMessageParts[1];
                                        arrMessage = arrMessage.Trim().Substring(0, arrMessage.Length - 19);
                                        dtNullRow["Error Message"] = arrMessage + item.Label;
                                        dtNullRow["Error Type"] = "Null Flavor";
                                        dtVErrors.Rows.Add(dtNullRow);
                                        countNF++;
                                        if (htDuplicates.ContainsKey(item.ID) == false)
                                        {
                                            htDuplicates.Add(item.ID, item.Label);
                                        }
                                    }
                                }
                            }
                        }
                        catch (Exception exc)
                        {
                        }
                    }
                }

                // ***************************************Provider elements***************************************
                providerValue = string.Empty;
                foreach (System.Collections.DictionaryEntry entry in htCheckElements)
                {
                    // The deferred IDs: the last repeat of the value is read, then the nullFlavor
                    // at the same index when the value is unreadable or empty.
                    CDAMapTable item = (CDAMapTable)entry.Value;
                    string strTemp = item.XPATH;
                    arrMessage = string.Empty;
                    int cntValue = 0;
                    try
                    {
                        if (item.ID == "238" || item.ID == "239" || item.ID == "422")
                        {
                            decXPath = _myParser.DecorateXPathWithNameSpace(strTemp, "urn");
                            cntValue = _myParser.GetRepeats(decXPath);
                            if (cntValue == 0)
                            {
                                providerValue = "*INVALID*";
                            }
                            else
                            {
                                // Reads the last repeat only.
                                providerValue = _myParser.GetValue(decXPath, cntValue);
                            }
                            // Only when neither the value nor the nullFlavor reads is a row added.
                            if (providerValue == "*INVALID*" || providerValue == "")
                            {
                                strTemp += "/@nullFlavor";
                                decXPath = _myParser.DecorateXPathWithNameSpace(strTemp, "urn");
                                providerValue = _myParser.GetValue(decXPath, cntValue);
                                // The row's Error Type is the item's own ErrorType string, not a
                                // fixed label, yet it counts in countMissing. The message is the
                                // ErrorMessage minus its first 20 characters, prefixed by the
                                // Label.
                                if (providerValue == "*INVALID*" || providerValue == "")
                                {
                                    dtRow = dtVErrors.NewRow();
                                    dtRow["Data Element"] = item.Label;
                                    dtRow["XPath"] = item.XPATH;
                                    arrMessage = item.ErrorMessage;
                                    arrMessage = arrMessage.Substring(20);
                                    arrMessage = item.Label + " " + arrMessage;
                                    dtRow["Error Message"] = arrMessage;
                                    dtRow["Error Type"] = item.ErrorType;
                                    dtVErrors.Rows.Add(dtRow);
                                    countMissing++;
                                }
                            }
                        }
                    }
                    catch (Exception exc)
                    {
                    }
                }

                // *********************************Code System and Value Set***************************************
                htReportabilityElements.Clear();
                // Items of 'Invalid Code System OID|Invalid Value': each repeat's code system and
                // code are checked against OID lists, format rules and lookup tables.
                foreach (System.Collections.DictionaryEntry entry in htMissingElementsCDA)
                {
                    string codeSystem = string.Empty;
                    string itemPath = string.Empty;
                    string labelValidation = string.Empty;
                    string codePath = string.Empty;
                    string parentPath = string.Empty;
                    string nullPath = string.Empty;
                    string[] aValueSets = null;
                    string[] aValueSet = null;
                    string[] aCodes = null;
                    System.Collections.Hashtable htValueSets = null;
                    CDAMapTable item = (CDAMapTable)entry.Value;
                    sLabel = item.Label;
                    labelValidation = item.LabelValidation;
                    itemPath = item.XPATH;
                    int cntValue = 0;
                    bool isCodeSystemFound = false;
                    string validTable = string.Empty;
                    string codeValue = string.Empty;

                    // ValueSetOID holds 'name|table' entries separated by ';', stored as table to
                    // name: 'Set A|T1;Set B|T2' gives T1 to 'Set A' and T2 to 'Set B'.
                    // BuildValueSetMessage looks names up by the table taken from ValidValues, so
                    // both must spell it alike. A repeated table key makes Add throw outside any
                    // try.
                    if (item.ValueSetOID.Length > 1 && item.ValueSetOID != "")
                    {
                        htValueSets = new System.Collections.Hashtable();
                        if (item.ValueSetOID.IndexOf(';') != -1)
                        {
                            aValueSets = item.ValueSetOID.Split(';');
                            htValueSets = new System.Collections.Hashtable();
                            for (int i = 0; i < aValueSets.Length; i++)
                            {
                                if (aValueSets[i].IndexOf('|') != -1)
                                {
                                    aValueSet = aValueSets[i].Split('|');
                                    htValueSets.Add(aValueSet[1], aValueSet[0]);
                                }
                            }
                        }
                        else
                        {
                            if (item.ValueSetOID.IndexOf('|') != -1)
                            {
                                aValueSet = item.ValueSetOID.Split('|');
                                htValueSets.Add(aValueSet[1], aValueSet[0]);
                            }
                        }
                    }

                    // An item without a Label is skipped by this section altogether.
                    if (sLabel != "" && sLabel.Length > 0)
                    {
                        // With a '|' in LabelValidation the full check runs; otherwise only the
                        // value at the shortened path is checked against ValidValues.
                        if (labelValidation.IndexOf('|') != -1)
                        {
                            if (item.ErrorMessage.IndexOf('|') != -1)
                            {
                                aMessageParts = item.ErrorMessage.Split('|');
                            }
                            aLabel = labelValidation.Split('|');
                            if (aLabel[0].Length > 0)
                            {
                                decXPath = _myParser.DecorateXPathWithNameSpace(itemPath, "urn");
                                codePath = string.Empty;
                                // codePath is itemPath without its last six characters and
                                // parentPath without its last twelve; nullPath adds '/@nullFlavor'
                                // to parentPath. Repeats are counted on parentPath and index k is
                                // used on all three paths, so their matches must line up in the
                                // same order.
                                codePath = itemPath.Substring(0, itemPath.Length - 6);
                                string rowXPath = codePath;
                                parentPath = itemPath.Substring(0, itemPath.Length - 12);
                                nullPath = parentPath + "/@nullFlavor";
                                codePath = _myParser.DecorateXPathWithNameSpace(codePath, "urn");
                                parentPath = _myParser.DecorateXPathWithNameSpace(parentPath, "urn");
                                nullPath = _myParser.DecorateXPathWithNameSpace(nullPath, "urn");
                                try
                                {
                                    cntValue = _myParser.GetRepeats(parentPath);
                                    // One entry per repeat: the code, or the nullFlavor value plus
                                    // '_NF' when the code is missing, e.g. 'UNK_NF', or
                                    // '*INVALID*' when the nullFlavor reads empty.
                                    aCodes = new string[cntValue];
                                    for (int k = 1; k <= cntValue; k++)
                                    {
                                        codeValue = _myParser.GetValue(codePath, k);
                                        if (codeValue != "*INVALID*" && codeValue.Length > 0)
                                        {
                                            aCodes[k - 1] = codeValue;
                                        }
                                        else
                                        {
                                            // The nullFlavor is read at the same index k as the
                                            // missing code.
                                            codeValue = _myParser.GetValue(nullPath, k);
                                            if (codeValue.Length > 0)
                                            {
                                                aCodes[k - 1] = codeValue + "_NF";
                                            }
                                            else
                                            {
                                                aCodes[k - 1] = "*INVALID*";
                                            }
                                        }
                                    }
                                }
                                catch (Exception exc)
                                {
                                }

                                try
                                {
                                    cntValue = _myParser.GetRepeats(parentPath);
                                    // Second pass over the same count: the code system at index k
                                    // pairs with aCodes[k - 1].
                                    for (int k = 1; k <= cntValue; k++)
                                    {
                                        codeSystem = _myParser.GetValue(decXPath, k);
                                        codeSystem = codeSystem.Trim();
                                        isCodeSystemFound = false;
                                        // Repeats with an empty code system, an unreadable code or
                                        // a nullFlavor code are skipped by every check below.
                                        if (codeSystem != "" && aCodes[k - 1].ToString() != "*INVALID*" && !aCodes[k - 1].Contains("_NF"))
                                        {
                                            // Two IDs get format rules for two named code systems
                                            // before falling back to table lookups for any other
                                            // code system.
                                            if (item.ID == "381" || item.ID == "311")
                                            {
                                                if (codeSystem == "2.16.840.1.113883.6.285")
                                                {
                                                    // Only five or eight characters are allowed: a
                                                    // letter and four digits, e.g. 'C1234', or that plus
                                                    // '-' and two letters or digits, e.g. 'C1234-5A';
                                                    // any other length is an Invalid Value row.
                                                    if (aCodes[k - 1].ToString().Length == 5 || aCodes[k - 1].ToString().Length == 8)
                                                    {
                                                        if (aCodes[k - 1].ToString().Length == 5)
                                                        {
                                                            string regexCode = "^[a-zA-Z][0-9]{4}$";
                                                            Match codeMatch = Regex.Match(aCodes[k - 1].ToString(), regexCode);
                                                            if (codeMatch.Success == false)
                                                            {
                                                                AddInvalidValueRow(dtVErrors, aLabel[1].ToString(), BuildCodeSystemMessage(aMessageParts[1].ToString(), aCodes[k - 1].ToString(), codeSystem), rowXPath);
                                                            }
                                                        }
                                                        else if (aCodes[k - 1].ToString().Length == 8)
                                                        {
                                                            string regexCode = "^[a-zA-Z][0-9]{4}-[a-zA-Z0-9]{2}$";
                                                            Match codeMatch = Regex.Match(aCodes[k - 1].ToString(), regexCode);
                                                            if (codeMatch.Success == false)
                                                            {
                                                                AddInvalidValueRow(dtVErrors, aLabel[1].ToString(), BuildCodeSystemMessage(aMessageParts[1].ToString(), aCodes[k - 1].ToString(), codeSystem), rowXPath);
                                                            }
                                                        }
                                                    }
                                                    else
                                                    {
                                                        AddInvalidValueRow(dtVErrors, aLabel[1].ToString(), BuildCodeSystemMessage(aMessageParts[1].ToString(), aCodes[k - 1].ToString(), codeSystem), rowXPath);
                                                    }
                                                }
                                                else if (codeSystem == "2.16.840.1.113883.6.12")
                                                {
                                                    // Here five digits, '12345', or five digits, '-' and
                                                    // two digits, '12345-67'; other lengths and other
                                                    // characters fail.
                                                    if (aCodes[k - 1].ToString().Length == 5 || aCodes[k - 1].ToString().Length == 8)
                                                    {
                                                        if (aCodes[k - 1].ToString().Length == 5)
                                                        {
                                                            string regexCode = "^\\d{5}$";
                                                            Match codeMatch = Regex.Match(aCodes[k - 1].ToString(), regexCode);
                                                            if (codeMatch.Success == false)
                                                            {
                                                                AddInvalidValueRow(dtVErrors, aLabel[1].ToString(), BuildCodeSystemMessage(aMessageParts[1].ToString(), aCodes[k - 1].ToString(), codeSystem), rowXPath);
                                                            }
                                                        }
                                                        else if (aCodes[k - 1].ToString().Length == 8)
                                                        {
                                                            string regexCode = "^\\d{5}-\\d{2}$";
                                                            Match codeMatch = Regex.Match(aCodes[k - 1].ToString(), regexCode);
                                                            if (codeMatch.Success == false)
                                                            {
                                                                AddInvalidValueRow(dtVErrors, aLabel[1].ToString(), BuildCodeSystemMessage(aMessageParts[1].ToString(), aCodes[k - 1].ToString(), codeSystem), rowXPath);
                                                            }
                                                        }
                                                    }
                                                    else
                                                    {
                                                        AddInvalidValueRow(dtVErrors, aLabel[1].ToString(), BuildCodeSystemMessage(aMessageParts[1].ToString(), aCodes[k - 1].ToString(), codeSystem), rowXPath);
                                                    }
                                                }
                                                else
                                                {
                                                    // ValidValues is read as 'oid|table' pairs separated
                                                    // by ';'. The code is checked only in the table
                                                    // paired with the matching OID, and the first match
                                                    // ends the search.
                                                    if (item.ValidValues.IndexOf(';') != -1)
                                                    {
                                                        aValidSets = item.ValidValues.Split(';');
                                                        aCodeSystems = new string[aValidSets.Length];
                                                        aValid = new string[aValidSets.Length];
                                                        for (int i = 0; i < aValidSets.Length; i++)
                                                        {
                                                            aPair = null;
                                                            if (aValidSets[i].IndexOf('|') != -1)
                                                            {
                                                                aPair = aValidSets[i].Split('|');
                                                                aCodeSystems[i] = aPair[0];
                                                                aValid[i] = aPair[1];
                                                            }
                                                        }
                                                        for (int i = 0; i < aValidSets.Length; i++)
                                                        {
                                                            if (aCodeSystems[i].ToString() == codeSystem)
                                                            {
                                                                isCodeSystemFound = true;
                                                                validTable = aValid[i].ToString();
                                                                if (aCodes[k - 1].ToString() != "*INVALID*")
                                                                {
                                                                    // The code must be found in the table named by the
                                                                    // matching pair.
                                                                    bValue = CheckValueInDBTable(validTable, aCodes[k - 1].ToString());
                                                                    if (bValue == false)
                                                                    {
                                                                        AddInvalidValueRow(dtVErrors, aLabel[1].ToString(), BuildValueSetMessage(aMessageParts[1].ToString(), aCodes[k - 1].ToString(), codeSystem, item.ValueSetOID, htValueSets, validTable), rowXPath);
                                                                    }
                                                                    break;
                                                                }
                                                            }
                                                        }
                                                        // No listed OID matched: an Invalid Code System OID
                                                        // row naming all listed OIDs, under aLabel[0] and
                                                        // the item's own XPath.
                                                        if (isCodeSystemFound == false && codeSystem != "*INVALID*")
                                                        {
                                                            AddInvalidOIDRow(dtVErrors, aLabel[0].ToString(), codeSystem, aCodeSystems, item.XPATH);
                                                        }
                                                    }
                                                    else if (item.ValidValues.IndexOf('|') != -1)
                                                    {
                                                        // A single 'oid|table' pair: a matching OID sends
                                                        // the code to that table, and any other OID gives an
                                                        // OID row listing the one allowed OID.
                                                        aPair = item.ValidValues.Split('|');
                                                        if (aPair[0].ToString() == codeSystem)
                                                        {
                                                            validTable = aPair[1].ToString();
                                                            if (aCodes[k - 1].ToString() != "*INVALID*")
                                                            {
                                                                bValue = CheckValueInDBTable(aPair[1].ToString(), aCodes[k - 1].ToString());
                                                                if (bValue == false)
                                                                {
                                                                    AddInvalidValueRow(dtVErrors, aLabel[1].ToString(), BuildValueSetMessage(aMessageParts[1].ToString(), aCodes[k - 1].ToString(), codeSystem, item.ValueSetOID, htValueSets, validTable), rowXPath);
                                                                }
                                                            }
                                                        }
                                                        else
                                                        {
                                                            AddInvalidOIDRow(dtVErrors, aLabel[0].ToString(), codeSystem, new string[] { aPair[0].ToString() }, item.XPATH);
                                                        }
                                                    }
                                                }
                                            }
                                            else if (item.ID != "285" && item.ID != "277" && (codeSystem == "2.16.840.1.113883.6.103" || codeSystem == "2.16.840.1.113883.6.90"))
                                            {
                                                // For all items but two, codes in these two code
                                                // systems are not checked here; the item goes to the
                                                // reportability section once per ID, however many
                                                // repeats match.
                                                if (htReportabilityElements.ContainsKey(item.ID) == false)
                                                {
                                                    htReportabilityElements.Add(item.ID, item);
                                                }
                                            }
                                            else if (item.ValidValues != "" && item.ValidValues.Length > 0)
                                            {
                                                // General case: the same 'oid|table' matching as
                                                // above, with per-ID code rewrites before the
                                                // lookup.
                                                if (item.ValidValues.IndexOf(';') != -1)
                                                {
                                                    aValidSets = item.ValidValues.Split(';');
                                                    aCodeSystems = new string[aValidSets.Length];
                                                    aValid = new string[aValidSets.Length];
                                                    for (int i = 0; i < aValidSets.Length; i++)
                                                    {
                                                        aPair = null;
                                                        if (aValidSets[i].IndexOf('|') != -1)
                                                        {
                                                            aPair = aValidSets[i].Split('|');
                                                            aCodeSystems[i] = aPair[0];
                                                            aValid[i] = aPair[1];
                                                        }
                                                    }
                                                    for (int i = 0; i < aValidSets.Length; i++)
                                                    {
                                                        if (aCodeSystems[i].ToString() == codeSystem)
                                                        {
                                                            isCodeSystemFound = true;
                                                            if (item.ID == "277")
                                                            {
                                                                // Only the first two '.'-separated parts are joined:
                                                                // 'AB.C' becomes 'ABC' and 'A.B.C' becomes 'AB'. The
                                                                // rewritten code is stored back in aCodes and shown
                                                                // in any message.
                                                                if (aCodes[k - 1].ToString().IndexOf('.') != -1)
                                                                {
                                                                    aCodeParts = aCodes[k - 1].ToString().Split('.');
                                                                    aCodes[k - 1] = aCodeParts[0] + aCodeParts[1];
                                                                }
                                                            }
                                                            if (item.ID == "285")
                                                            {
                                                                // A leading 'm' or 'M' is removed before the lookup,
                                                                // so 'm123' is looked up as '123', while the message
                                                                // shows the code as written.
                                                                if (codeSystem == "2.16.840.1.113883.6.43.1")
                                                                {
                                                                    string displayCode = "";
                                                                    if (aCodes[k - 1].ToString().Substring(0, 1).ToLower() == "m")
                                                                    {
                                                                        displayCode = aCodes[k - 1].ToString();
                                                                        aCodes[k - 1] = aCodes[k - 1].ToString().Substring(1);
                                                                    }
                                                                    else
                                                                    {
                                                                        displayCode = aCodes[k - 1].ToString();
                                                                    }
                                                                    validTable = aValid[i].ToString();
                                                                    if (aCodes[k - 1].ToString() != "*INVALID*")
                                                                    {
                                                                        bValue = CheckValueInDBTable(validTable, aCodes[k - 1].ToString());
                                                                        if (bValue == false)
                                                                        {
                                                                            AddInvalidValueRow(dtVErrors, aLabel[1].ToString(), BuildValueSetMessage(aMessageParts[1].ToString(), displayCode, codeSystem, item.ValueSetOID, htValueSets, validTable), rowXPath);
                                                                        }
                                                                        // Ends the OID search after this item's table
                                                                        // lookup, so the generic lookup below does not run a
                                                                        // second time for the same repeat.
                                                                        break;
                                                                    }
                                                                }
                                                            }
                                                            // The generic lookup against the table paired with
                                                            // the matching OID.
                                                            validTable = aValid[i].ToString();
                                                            if (aCodes[k - 1].ToString() != "*INVALID*")
                                                            {
                                                                bValue = CheckValueInDBTable(aValid[i].ToString(), aCodes[k - 1].ToString());
                                                                if (bValue == false)
                                                                {
                                                                    AddInvalidValueRow(dtVErrors, aLabel[1].ToString(), BuildValueSetMessage(aMessageParts[1].ToString(), aCodes[k - 1].ToString(), codeSystem, item.ValueSetOID, htValueSets, validTable), rowXPath);
                                                                }
                                                                break;
                                                            }
                                                        }
                                                    }
                                                    if (isCodeSystemFound == false && codeSystem != "*INVALID*")
                                                    {
                                                        AddInvalidOIDRow(dtVErrors, aLabel[0].ToString(), codeSystem, aCodeSystems, item.XPATH);
                                                    }
                                                }
                                                else if (item.ValidValues.IndexOf('|') != -1)
                                                {
                                                    // This branch passes an empty template, so its
                                                    // messages never take the 'Critical Field: ' prefix.
                                                    aMessageParts = null;
                                                    aPair = item.ValidValues.Split('|');
                                                    if (aPair[0].ToString() == codeSystem)
                                                    {
                                                        validTable = aPair[1].ToString();
                                                        if (aCodes[k - 1].ToString() != "*INVALID*")
                                                        {
                                                            bValue = CheckValueInDBTable(validTable, aCodes[k - 1].ToString());
                                                            if (bValue == false)
                                                            {
                                                                AddInvalidValueRow(dtVErrors, aLabel[1].ToString(), BuildValueSetMessage("", aCodes[k - 1].ToString(), codeSystem, item.ValueSetOID, htValueSets, validTable), rowXPath);
                                                            }
                                                        }
                                                    }
                                                    else if (codeSystem != "*INVALID*")
                                                    {
                                                        AddInvalidOIDRow(dtVErrors, aLabel[0].ToString(), codeSystem, new string[] { aPair[0].ToString() }, item.XPATH);
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                                catch (Exception exc)
                                {
                                }
                            }
                        }
                        else
                        {
                            decXPath = string.Empty;
                            // LabelValidation without '|': only the path with its last six
                            // characters removed is read, and its value is checked against the
                            // table names from ValidValues.
                            decXPath = itemPath.Substring(0, itemPath.Length - 6);
                            decXPath = _myParser.DecorateXPathWithNameSpace(decXPath, "urn");
                            cntValue = _myParser.GetRepeats(decXPath);
                            if (cntValue > 0)
                            {
                                try
                                {
                                    for (int k = 1; k <= cntValue; k++)
                                    {
                                        sValue = _myParser.GetValue(decXPath, k);
                                        codeSystem = sValue;
                                        if (sValue != "*INVALID*")
                                        {
                                            if (item.ValidValues != "" && item.ValidValues.Length > 0)
                                            {
                                                if (item.ValidValues.IndexOf(';') != -1)
                                                {
                                                    aValidSets = item.ValidValues.Split(';');
                                                    aValid = new string[aValidSets.Length];
                                                    for (int i = 0; i < aValidSets.Length; i++)
                                                    {
                                                        dtCodeRow = dtVErrors.NewRow();
                                                        aPair = null;
                                                        if (aValidSets[i].IndexOf('|') != -1)
                                                        {
                                                            aPair = aValidSets[i].Split('|');
                                                            aValid[i] = aPair[1];
                                                        }
                                                    }
                                                    // Empty value with entries in htDuplicates: the row
                                                    // is skipped only when every entry carries the label
                                                    // in question and none has this item's ID; the first
                                                    // entry with another label, or this item's own
                                                    // entry, adds the row and stops the scan.
                                                    if (codeSystem == "")
                                                    {
                                                        if (htDuplicates.Count > 0)
                                                        {
                                                            foreach (System.Collections.DictionaryEntry duplicate in htDuplicates)
                                                            {
                                                                if (duplicate.Value.ToString() == aLabel[1].ToString())
                                                                {
                                                                    if (duplicate.Key.ToString() == item.ID)
                                                                    {
                                                                        dtCodeRow["Data Element"] = aLabel[1].ToString();
                                                                        dtCodeRow["Error Message"] = "The value \"\" for " + aLabel[1].ToString() + " is not valid.";
                                                                        dtCodeRow["Error Type"] = "Invalid Value";
                                                                        // The XPath column shows the path with its last six
                                                                        // characters removed, the same path that was read.
                                                                        dtCodeRow["XPath"] = item.XPATH.Substring(0, item.XPATH.Length - 6);
                                                                        dtVErrors.Rows.Add(dtCodeRow);
                                                                        countIV++;
                                                                        break;
                                                                    }
                                                                }
                                                                else
                                                                {
                                                                    dtCodeRow["Data Element"] = aLabel[1].ToString();
                                                                    dtCodeRow["Error Message"] = "The value \"\" for " + aLabel[1].ToString() + " is not valid.";
                                                                    dtCodeRow["Error Type"] = "Invalid Value";
                                                                    dtCodeRow["XPath"] = item.XPATH.Substring(0, item.XPATH.Length - 6);
                                                                    dtVErrors.Rows.Add(dtCodeRow);
                                                                    countIV++;
                                                                    break;
                                                                }
                                                            }
                                                        }
                                                        else
                                                        {
                                                            dtCodeRow["Data Element"] = aLabel[1].ToString();
                                                            dtCodeRow["Error Message"] = "The value \"\" for " + aLabel[1].ToString() + " is not valid.";
                                                            dtCodeRow["Error Type"] = "Invalid Value";
                                                            dtCodeRow["XPath"] = item.XPATH.Substring(0, item.XPATH.Length - 6);
                                                            dtVErrors.Rows.Add(dtCodeRow);
                                                            countIV++;
                                                        }
                                                    }
                                                    else
                                                    {
                                                        // A non-empty value is compared with the table names
                                                        // collected from ValidValues through CheckValueInDB.
                                                        bValue = CheckValueInDB(aValid, codeSystem);
                                                        if (bValue == false)
                                                        {
                                                            dtCodeRow["Data Element"] = aLabel[1].ToString();
                                                            dtCodeRow["Error Message"] = "The value " + codeSystem + " for " + aLabel[1].ToString() + " is not valid.";
                                                            dtCodeRow["Error Type"] = "Invalid Value";
                                                            dtCodeRow["XPath"] = item.XPATH.Substring(0, item.XPATH.Length - 6);
                                                            dtVErrors.Rows.Add(dtCodeRow);
                                                            countIV++;
                                                        }
                                                    }
                                                }
                                                else if (item.ValidValues.IndexOf('|') != -1)
                                                {
                                                    dtCodeRow = dtVErrors.NewRow();
                                                    aPair = null;
                                                    aValid = new string[1];
                                                    aPair = item.ValidValues.Split('|');
                                                    aValid[0] = aPair[1];
                                                    if (codeSystem == "")
                                                    {
                                                        // Unlike the branch above, entries with other labels
                                                        // are ignored here: the row is added only for an
                                                        // entry with this label and this item's ID, or when
                                                        // htDuplicates is empty.
                                                        if (htDuplicates.Count > 0)
                                                        {
                                                            foreach (System.Collections.DictionaryEntry duplicate in htDuplicates)
                                                            {
                                                                if (duplicate.Value.ToString() == aLabel[1].ToString())
                                                                {
                                                                    if (duplicate.Key.ToString() == item.ID)
                                                                    {
                                                                        dtCodeRow["Data Element"] = aLabel[1].ToString();
                                                                        dtCodeRow["Error Message"] = "The value \"\" for " + aLabel[1].ToString() + " is not valid.";
                                                                        dtCodeRow["Error Type"] = "Invalid Value";
                                                                        dtCodeRow["XPath"] = item.XPATH.Substring(0, item.XPATH.Length - 6);
                                                                        dtVErrors.Rows.Add(dtCodeRow);
                                                                        countIV++;
                                                                    }
                                                                }
                                                            }
                                                        }
                                                        else
                                                        {
                                                            dtCodeRow["Data Element"] = aLabel[1].ToString();
                                                            dtCodeRow["Error Message"] = "The value \"\" for " + aLabel[1].ToString() + " is not valid.";
                                                            dtCodeRow["Error Type"] = "Invalid Value";
                                                            dtCodeRow["XPath"] = item.XPATH.Substring(0, item.XPATH.Length - 6);
                                                            dtVErrors.Rows.Add(dtCodeRow);
                                                            countIV++;
                                                        }
                                                    }
                                                    else
                                                    {
                                                        bValue = CheckValueInDB(aValid, codeSystem);
                                                        if (bValue == false)
                                                        {
                                                            dtCodeRow["Data Element"] = aLabel[1].ToString();
                                                            dtCodeRow["Error Message"] = "The value " + codeSystem + " for " + aLabel[1].ToString() + " is not valid.";
                                                            dtCodeRow["Error Type"] = "Invalid Value";
                                                            dtCodeRow["XPath"] = item.XPATH.Substring(0, item.XPATH.Length - 6);
                                                            dtVErrors.Rows.Add(dtCodeRow);
                                                            countIV++;
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                                catch (Exception exc)
                                {
                                }
                            }
                        }
                    }
                }

                // *********************************Cancer Reportability***************************************
                foreach (System.Collections.DictionaryEntry entry in htReportabilityElements)
                {
                    // Items deferred from the code-system section: each repeat's code is looked up
                    // in the list for its code system, and a missing code or code system with a
                    // nullFlavor may give a Null Flavor row.
                    string codeSystem = string.Empty;
                    string nullFlavorValue = string.Empty;
                    string cancerCode = string.Empty;
                    string itemPath = string.Empty;
                    string labelValidation = string.Empty;
                    string codePath = string.Empty;
                    string parentPath = string.Empty;
                    string nullPath = string.Empty;
                    CDAMapTable item = (CDAMapTable)entry.Value;
                    sLabel = item.Label;
                    labelValidation = item.LabelValidation;
                    itemPath = item.XPATH;
                    int cntValue = 0;
                    string validTable = string.Empty;
                    string codeSystemName = string.Empty;
                    dtCodeRow = dtVErrors.NewRow();
                    bValue = true;
                    // An item only reaches this table from the branch that required a '|' in
                    // LabelValidation, so aLabel has two parts here.
                    aLabel = labelValidation.Split('|');
                    if (aLabel[0].Length > 0)
                    {
                        decXPath = _myParser.DecorateXPathWithNameSpace(itemPath, "urn");
                        codePath = string.Empty;
                        codePath = itemPath.Substring(0, itemPath.Length - 6);
                        parentPath = itemPath.Substring(0, itemPath.Length - 12);
                        nullPath = parentPath + "/@nullFlavor";
                        // itemPath is switched to the code path, so Cancer Reportability rows show
                        // that path, while Null Flavor rows use the item's own XPath.
                        itemPath = codePath;
                        codePath = _myParser.DecorateXPathWithNameSpace(codePath, "urn");
                        parentPath = _myParser.DecorateXPathWithNameSpace(parentPath, "urn");
                        nullPath = _myParser.DecorateXPathWithNameSpace(nullPath, "urn");
                        try
                        {
                            // Repeats are counted on the parent path and read at the same index on
                            // the code, code-system and nullFlavor paths.
                            cntValue = _myParser.GetRepeats(parentPath);
                            for (int k = 1; k <= cntValue; k++)
                            {
                                bValue = true;
                                cancerCode = string.Empty;
                                codeSystem = string.Empty;
                                cancerCode = _myParser.GetValue(codePath, k);
                                if (cancerCode != "*INVALID*" && cancerCode.Length > 0)
                                {
                                    codeSystem = _myParser.GetValue(decXPath, k);
                                    if (codeSystem != "*INVALID*" && codeSystem.Length > 0)
                                    {
                                        // Each of the two OIDs selects its table and display name;
                                        // any other code system leaves bValue true and adds no
                                        // row.
                                        if (codeSystem == "2.16.840.1.113883.6.90")
                                        {
                                            validTable = "TRANS_ICD10_CDA";
                                            codeSystemName = "ICD-10";
                                            bValue = CheckValueInDBTable(validTable, cancerCode);
                                        }
                                        else if (codeSystem == "2.16.840.1.113883.6.103")
                                        {
                                            validTable = "TRANS_ICD9_CDA";
                                            codeSystemName = "ICD-9";
                                            bValue = CheckValueInDBTable(validTable, cancerCode);
                                        }
                                        if (bValue == false)
                                        {
                                            dtCodeRow = dtVErrors.NewRow();
                                            dtCodeRow["Data Element"] = aLabel[1].ToString();
                                            // The message names the code and the code-system name,
                                            // e.g. a code 'X1' under the first OID is reported as
                                            // not being in the ICD-10 list.
                                            dtCodeRow["Error Message"] = "Cancer diagnosis entry may not represent a reportable cancer; Primary Site Code " + cancerCode + " is not in the " + codeSystemName + " reportabilty list";
                                            dtCodeRow["Error Type"] = "Cancer Reportability";
                                            dtCodeRow["XPath"] = itemPath;
                                            dtVErrors.Rows.Add(dtCodeRow);
                                            countCR++;
                                        }
                                    }
                                    else
                                    {
                                        // Code present but code system missing: a nullFlavor gives
                                        // a Null Flavor row under aLabel[0].
                                        nullFlavorValue = _myParser.GetValue(nullPath, k);
                                        if (nullFlavorValue != "*INVALID*" && nullFlavorValue.Length > 0)
                                        {
                                            // When htDuplicates has entries, a row is added only
                                            // for the entry holding this item's ID with the label
                                            // aLabel[0]; keys are unique, so at most one row. With
                                            // htDuplicates empty the row is added at once.
                                            if (htDuplicates.Count > 0)
                                            {
                                                foreach (System.Collections.DictionaryEntry duplicate in htDuplicates)
                                                {
                                                    if (duplicate.Value.ToString() == aLabel[0])
                                                    {
                                                        if (duplicate.Key.ToString() == item.ID)
                                                        {
                                                            dtCodeRow = dtVErrors.NewRow();
                                                            dtCodeRow["Data Element"] = aLabel[0];
                                                            dtCodeRow["XPath"] = item.XPATH;
                                                            dtCodeRow["Error Message"] = "A null flavor is not expected for the required data element " + aLabel[0];
                                                            dtCodeRow["Error Type"] = "Null Flavor";
                                                            dtVErrors.Rows.Add(dtCodeRow);
                                                            countNF++;
                                                        }
                                                    }
                                                }
                                            }
                                            else
                                            {
                                                dtCodeRow = dtVErrors.NewRow();
                                                dtCodeRow["Data Element"] = aLabel[0];
                                                dtCodeRow["XPath"] = item.XPATH;
                                                dtCodeRow["Error Message"] = "A null flavor is not expected for the required data element " + aLabel[0];
                                                dtCodeRow["Error Type"] = "Null Flavor";
                                                dtVErrors.Rows.Add(dtCodeRow);
                                                countNF++;
                                            }
                                        }
                                    }
                                }
                                else
                                {
                                    // Code missing: the same nullFlavor rule, but matched against
                                    // and labelled with aLabel[1].
                                    nullFlavorValue = _myParser.GetValue(nullPath, k);
                                    if (nullFlavorValue != "*INVALID*" && nullFlavorValue.Length > 0)
                                    {
                                        if (htDuplicates.Count > 0)
                                        {
                                            foreach (System.Collections.DictionaryEntry duplicate in htDuplicates)
                                            {
                                                if (duplicate.Value.ToString() == aLabel[1])
                                                {
                                                    if (duplicate.Key.ToString() == item.ID)
                                                    {
                                                        dtCodeRow = dtVErrors.NewRow();
                                                        dtCodeRow["Data Element"] = aLabel[1];
                                                        dtCodeRow["XPath"] = item.XPATH;
                                                        dtCodeRow["Error Message"] = "A null flavor is not expected for the required data element " + aLabel[1];
                                                        dtCodeRow["Error Type"] = "Null Flavor";
                                                        dtVErrors.Rows.Add(dtCodeRow);
                                                        countNF++;
                                                    }
                                                }
                                            }
                                        }
                                        else
                                        {
                                            dtCodeRow = dtVErrors.NewRow();
                                            dtCodeRow["Data Element"] = aLabel[1];
                                            dtCodeRow["XPath"] = item.XPATH;
                                            dtCodeRow["Error Message"] = "A null flavor is not expected for the required data element " + aLabel[1];
                                            dtCodeRow["Error Type"] = "Null Flavor";
                                            dtVErrors.Rows.Add(dtCodeRow);
                                            countNF++;
                                        }
                                    }
                                }
                            }
                        }
                        catch (Exception exc)
                        {
                        }
                    }
                }

                // *********************************Invalid Code System OID***************************************
                foreach (System.Collections.DictionaryEntry entry in htMissingElementsCDAWtV)
                {
                    string codeSystem = string.Empty;
                    // 'Invalid Code System OID' items: each readable, non-empty value is compared
                    // with the OIDs in ValidValues, and an absent item adds no row.
                    CDAMapTable item = (CDAMapTable)entry.Value;
                    XPath = item.XPATH;
                    bool isCodeSystemFound = false;
                    string[] aOIDPair = null;
                    decXPath = _myParser.DecorateXPathWithNameSpace(XPath, "urn");
                    int cntValue = _myParser.GetRepeats(decXPath);
                    arrMessage = string.Empty;
                    try
                    {
                        // No match: nothing is reported for the item.
                        if (cntValue == 0)
                        {
                            sValue = "";
                        }
                        else
                        {
                            for (int k = 1; k <= cntValue; k++)
                            {
                                sValue = _myParser.GetValue(decXPath, k);
                                codeSystem = sValue;
                                aValidSets = null;
                                isCodeSystemFound = false;
                                if (sValue != "*INVALID*" && sValue != "")
                                {
                                    if (item.ValidValues != "" && item.ValidValues.Length > 0)
                                    {
                                        // Several entries: the OID is the part before '|' in each
                                        // ';'-separated entry, and the first equal one ends the
                                        // search.
                                        if (item.ValidValues.IndexOf(';') != -1)
                                        {
                                            aValidSets = item.ValidValues.Split(';');
                                            aCodeSystems = new string[aValidSets.Length];
                                            for (int i = 0; i < aValidSets.Length; i++)
                                            {
                                                aPair = null;
                                                if (aValidSets[i].IndexOf('|') != -1)
                                                {
                                                    aOIDPair = aValidSets[i].Split('|');
                                                    aCodeSystems[i] = aOIDPair[0];
                                                }
                                            }
                                            for (int i = 0; i < aValidSets.Length; i++)
                                            {
                                                if (aCodeSystems[i].ToString() == codeSystem)
                                                {
                                                    isCodeSystemFound = true;
                                                    break;
                                                }
                                            }
                                            if (isCodeSystemFound == false)
                                            {
                                                AddInvalidOIDRow(dtVErrors, item.Label, codeSystem, aCodeSystems, item.XPATH);
                                            }
                                        }
                                        else
                                        {
                                            // One entry: ValidValues is compared whole with the
                                            // value, so 'X' against 'Y' gives an OID row listing
                                            // 'X'.
                                            if (item.ValidValues != codeSystem)
                                            {
                                                AddInvalidOIDRow(dtVErrors, item.Label, codeSystem, new string[] { item.ValidValues }, item.XPATH);
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                    catch (Exception exc)
                    {
                    }
                }

                // *********************************Validate Value Set***************************************
                foreach (System.Collections.DictionaryEntry entry in htInvalidValueElements)
                {
                    // 'Invalid Value' items: each readable, non-empty repeat is looked up with the
                    // whole ValidValues string as the single entry passed to CheckValueInDB.
                    CDAMapTable item = (CDAMapTable)entry.Value;
                    XPath = item.XPATH;
                    decXPath = _myParser.DecorateXPathWithNameSpace(XPath, "urn");
                    int cntValue = _myParser.GetRepeats(decXPath);
                    dtRow = dtVErrors.NewRow();
                    arrMessage = string.Empty;
                    try
                    {
                        if (cntValue > 0)
                        {
                            for (int j = 1; j <= cntValue; j++)
                            {
                                sValue = _myParser.GetValue(decXPath, j);
                                // Unreadable and empty repeats add no row here; absence is not
                                // this section's concern.
                                if (sValue != "*INVALID*")
                                {
                                    if (sValue.Length > 0)
                                    {
                                        // An empty ValidValues skips the lookup, so such an item
                                        // never adds a row.
                                        if (item.ValidValues.Length > 0)
                                        {
                                            aValid = new string[1];
                                            aValid[0] = item.ValidValues;
                                            bValue = CheckValueInDB(aValid, sValue);
                                            if (bValue == false)
                                            {
                                                dtRow = dtVErrors.NewRow();
                                                dtRow["Data Element"] = item.Label;
                                                dtRow["XPath"] = item.XPATH;
                                                // Message: part 1 of the ErrorMessage, or the whole
                                                // message when it has no '|', minus its first 15
                                                // characters and prefixed by the value.
                                                if (item.ErrorMessage.IndexOf('|') != -1)
                                                {
                                                    aMessageParts = item.ErrorMessage.Split('|');
                                                    arrMessage = aMessageParts[1];
                                                    arrMessage = arrMessage.Substring(15);
                                                    arrMessage = sValue + " " + arrMessage;
                                                    dtRow["Error Message"] = arrMessage;
                                                }
                                                else
                                                {
                                                    arrMessage = string.Empty;
                                                    arrMessage = item.ErrorMessage.Substring(15);
                                                    dtRow["Error Message"] = sValue + " " + arrMessage;
                                                }
                                                dtRow["Error Type"] = "Invalid Value";
                                                dtVErrors.Rows.Add(dtRow);
                                                countIV++;
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                    catch (Exception exc)
                    {
                    }
                }

                //********Summary

                dtSummary = new System.Data.DataTable("ErrorSummary");
                // Two string columns; counts are written as text.
                dtSummary.Columns.Add("ErrorType", typeof(string));
                dtSummary.Columns.Add("ErrorCount", typeof(string));
                // Total of the nine category counters; each row added to the error table raised
                // exactly one of them.
                countTotal = countMissing + countIV + countNF + countOID + countPhone + countSSN + countNPI + countCR + countDate;
                dtSummary.Rows.Clear();

                // The counters are only increased in this method, so each of these tests passes
                // and every category row is added, zeros included.
                if (countMissing >= 0)
                {
                    dtSumRow = dtSummary.NewRow();
                    dtSumRow["ErrorType"] = "Missing required field";
                    dtSumRow["ErrorCount"] = countMissing.ToString();
                    dtSummary.Rows.Add(dtSumRow);
                }
                if (countIV >= 0)
                {
                    dtSumRow = dtSummary.NewRow();
                    dtSumRow["ErrorType"] = "Invalid Value";
                    dtSumRow["ErrorCount"] = countIV.ToString();
                    dtSummary.Rows.Add(dtSumRow);
                }
                if (countCR >= 0)
                {
                    dtSumRow = dtSummary.NewRow();
                    dtSumRow["ErrorType"] = "Cancer Reportability";
                    dtSumRow["ErrorCount"] = countCR.ToString();
                    dtSummary.Rows.Add(dtSumRow);
                }
                if (countNF >= 0)
                {
                    dtSumRow = dtSummary.NewRow();
                    dtSumRow["ErrorType"] = "Null Flavor";
                    dtSumRow["ErrorCount"] = countNF.ToString();
                    dtSummary.Rows.Add(dtSumRow);
                }
                if (countOID >= 0)
                {
                    dtSumRow = dtSummary.NewRow();
                    dtSumRow["ErrorType"] = "Invalid Code System OID";
                    dtSumRow["ErrorCount"] = countOID.ToString();
                    dtSummary.Rows.Add(dtSumRow);
                }
                if (countPhone >= 0)
                {
                    dtSumRow = dtSummary.NewRow();
                    dtSumRow["ErrorType"] = "Telephone number formatting";
                    dtSumRow["ErrorCount"] = countPhone.ToString();
                    dtSummary.Rows.Add(dtSumRow);
                }
                if (countSSN >= 0)
                {
                    dtSumRow = dtSummary.NewRow();
                    // This label differs from the 'SSN number formatting' type written on the rows
                    // it counts.
                    dtSumRow["ErrorType"] = "Social Security number formatting";
                    dtSumRow["ErrorCount"] = countSSN.ToString();
                    dtSummary.Rows.Add(dtSumRow);
                }
                if (countNPI >= 0)
                {
                    dtSumRow = dtSummary.NewRow();
                    dtSumRow["ErrorType"] = "NPI number formatting";
                    dtSumRow["ErrorCount"] = countNPI.ToString();
                    dtSummary.Rows.Add(dtSumRow);
                }
                if (countDate >= 0)
                {
                    dtSumRow = dtSummary.NewRow();
                    dtSumRow["ErrorType"] = "Date formatting";
                    dtSumRow["ErrorCount"] = countDate.ToString();
                    dtSummary.Rows.Add(dtSumRow);
                }
                if (countTotal >= 0)
                {
                    dtSumRow = dtSummary.NewRow();
                    dtSumRow["ErrorType"] = "Total Errors";
                    dtSumRow["ErrorCount"] = countTotal.ToString();
                    dtSummary.Rows.Add(dtSumRow);
                }

                // Sums the level columns of dtErrorLevels, the table that AddErrorLevelCount
                // fills. On a table with no rows Sum yields DBNull, which Convert.ToInt32 does not
                // accept.
                countCritical = Convert.ToInt32(dtErrorLevels.Compute("Sum(Critical)", ""));
                countError = Convert.ToInt32(dtErrorLevels.Compute("Sum(Error)", ""));
                countWarning = Convert.ToInt32(dtErrorLevels.Compute("Sum(Warning)", ""));
                countInfo = Convert.ToInt32(dtErrorLevels.Compute("Sum(Info)", ""));

                //update the summary with the double count
                if (countDouble > 0)
                {
                    // countTotal is lowered after the Total Errors row was written above, so that
                    // row holds the sum before the deduction unless UpdateErrorSummaryTable
                    // changes it.
                    dtSummary = UpdateErrorSummaryTable(dtSummary);
                    countTotal -= countDouble;
                }

                // Both tables go to ShowReport together with the empty errorSummary string.
                ShowReport(dtVErrors, dtSummary, errorSummary);
            }
            else
            {
                // Shown only when the text box was empty when the method started.
                MessageBox.Show("Please select a CDA document to validate");
            }
        }

        /// <summary>
        /// Adds one 'Missing required field' row and raises countMissing. The 'Critical Field: '
        /// prefix follows whether ErrorType contains 'critical' in any case, e.g. Label 'X' with a
        /// critical type gives 'Critical Field: X is not present or is structurally incorrect'.
        /// With addDuplicate true the ID is recorded once, with the Label as value, for the later
        /// code-system and reportability checks.
        /// </summary>
        private void AddMissingFieldRow(System.Data.DataTable dtErrors, CDAMapTable item, bool addDuplicate)
        {
            System.Data.DataRow dtRow = dtErrors.NewRow();
            dtRow["Data Element"] = item.Label;
            dtRow["XPath"] = item.XPATH;
            if (item.ErrorType.ToLower().IndexOf("critical") != -1)
            {
                dtRow["Error Message"] = "Critical Field: " + item.Label + " is not present or is structurally incorrect";
            }
            else
            {
                dtRow["Error Message"] = item.Label + " is not present or is structurally incorrect";
            }
            dtRow["Error Type"] = "Missing required field";
            dtErrors.Rows.Add(dtRow);
            countMissing++;
            if (addDuplicate && htDuplicates.ContainsKey(item.ID) == false)
            {
                htDuplicates.Add(item.ID, item.Label);
            }
        }

        /// <summary>
        /// Only a case-sensitive 'Critical' anywhere in the template adds the prefix; e.g. value
        /// 'X1' and code system 'S' give 'X1 is not a valid value in the Code System S'.
        /// </summary>
        private string BuildCodeSystemMessage(string template, string value, string codeSystem)
        {
            if (template.Contains("Critical"))
            {
                return "Critical Field: " + value + " is not a valid value in the Code System " + codeSystem;
            }
            return value + " is not a valid value in the Code System " + codeSystem;
        }

        /// <summary>
        /// The template only decides the 'Critical Field: ' prefix: a non-empty valueSetOID leads
        /// to the value-set name looked up by validTable, or to the code-system message when that
        /// table has no name; an empty one goes straight to the code-system message. E.g. value
        /// 'X1' with T1 named 'Set A' gives 'X1 is not a valid value in the Value Set Set A'.
        /// </summary>
        private string BuildValueSetMessage(string template, string value, string codeSystem, string valueSetOID, System.Collections.Hashtable htValueSets, string validTable)
        {
            string message = template;
            if (valueSetOID != "" && valueSetOID.Length > 0)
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
                    if (template.Contains("Critical"))
                    {
                        message = "Critical Field: " + value + " is not a valid value in the Value Set " + valueSetName;
                    }
                    else
                    {
                        message = value + " is not a valid value in the Value Set " + valueSetName;
                    }
                }
                else
                {
                    message = BuildCodeSystemMessage(template, value, codeSystem);
                }
            }
            else if (valueSetOID == "")
            {
                message = BuildCodeSystemMessage(template, value, codeSystem);
            }
            return message;
        }

        /// <summary>
        /// Adds an 'Invalid Value' row with the given element name, message and path, and raises
        /// countIV, so each code-system value error is counted once.
        /// </summary>
        private void AddInvalidValueRow(System.Data.DataTable dtErrors, string dataElement, string message, string xPath)
        {
            System.Data.DataRow dtRow = dtErrors.NewRow();
            dtRow["Data Element"] = dataElement;
            dtRow["Error Message"] = message;
            dtRow["Error Type"] = "Invalid Value";
            dtRow["XPath"] = xPath;
            dtErrors.Rows.Add(dtRow);
            countIV++;
        }

        /// <summary>
        /// Adds an 'Invalid Code System OID' row and raises countOID. One allowed OID gives the
        /// singular wording; several are joined by appending ', ' and each entry from index 1 on,
        /// then putting entry 0 in front.
        /// </summary>
        private void AddInvalidOIDRow(System.Data.DataTable dtErrors, string dataElement, string codeSystem, string[] aCodeSystems, string xPath)
        {
            string validOIDs = string.Empty;
            System.Data.DataRow dtRow = dtErrors.NewRow();
            dtRow["Data Element"] = dataElement;
            if (aCodeSystems.Length == 1)
            {
                validOIDs = aCodeSystems[0].ToString();
                dtRow["Error Message"] = "The Code System OID " + codeSystem + " for " + dataElement + " is not valid. Valid Code System OID for this field is " + validOIDs;
            }
            else
            {
                // Traced: ['A', 'B', 'C'] gives ', B, C' in this loop, and the line below makes it
                // 'A, B, C'.
                for (int i = 1; i < aCodeSystems.Length; i++)
                {
                    validOIDs = validOIDs + ", " + aCodeSystems[i].ToString();
                }
                validOIDs = aCodeSystems[0] + validOIDs;
                dtRow["Error Message"] = "The Code System OID " + codeSystem + " for " + dataElement + " is not valid. Valid Code System OIDs for this field are " + validOIDs;
            }
            dtRow["Error Type"] = "Invalid Code System OID";
            dtRow["XPath"] = xPath;
            dtErrors.Rows.Add(dtRow);
            countOID++;
        }
    }
}
