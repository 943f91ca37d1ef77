/*
 * Keeps two result tables for the validation form: dtErrorLevels counts findings by error type and
 * severity, and dtProviderNameAndNPI lists provider and organization names and NPI numbers read
 * through _myParser. Name and NPI labels that share a data element write into the same rows.
 * Whichever label of a pair is handled first creates the rows, and the second fills its column
 * into them. Any parser result equal to "*INVALID*" is stored as an empty string.
 */
using System.Data;
using System;
using System.Windows.Forms;
using System.Linq;

namespace CancerCDAValidationTool
{
    public partial class CAValidationHome : Form
    {

        #region Datatables

        /// <summary>
        /// Adds one finding of the given severity to the row for errorType, creating the row if it
        /// is missing, and keeps Total equal to the sum of the severity columns. For example, a
        /// first "Warning" for a type gives Warning=1 and Total=1, and a second gives Warning=2 and
        /// Total=2.
        /// </summary>
        private void AddErrorLevelCount(string errorType, string ErrorLevel)
        {
            // Single quotes are doubled so a type name containing an apostrophe still forms a
            // valid DataTable.Select expression. A null type is filtered as an empty string.
            string strFilter = "[Error Type] = '" + (errorType ?? string.Empty).Replace("'", "''") + "'";
            System.Data.DataRow[] drTable = dtErrorLevels.Select(strFilter);

            try
            {
                // Only the first matching row is updated, so each error type is expected to have a
                // single row.
                if ((drTable != null && drTable.Count() > 0) && (dtErrorLevels.Columns.Contains(ErrorLevel)))
                {
                    drTable[0][ErrorLevel] = System.Convert.ToInt32(drTable[0][ErrorLevel]) + 1;
                    drTable[0]["Total"] = System.Convert.ToInt32(drTable[0]["Total"]) + 1;

                }
                else
                {
                    // The new row starts with every severity at zero so later Convert.ToInt32
                    // increments never read DBNull.
                    System.Data.DataRow trow = dtErrorLevels.Rows.Add();
                    trow["Error Type"] = errorType;
                    trow["Total"] = 0;
                    trow["Critical"] = 0;
                    trow["Error"] = 0;
                    trow["Warning"] = 0;
                    trow["Info"] = 0;
                    trow[ErrorLevel] = 1;
                    // Total was just set to 0, so this branch always runs and Total ends at 1,
                    // matching the single finding counted.
                    if (trow["Total"] != null)
                    {
                        trow["Total"] = System.Convert.ToInt32(trow["Total"]) + 1;
                    }

                }
            }
            catch (Exception ex)
            {
                // Exceptions are caught and not rethrown, so a failed count never interrupts
                // validation.
                string strDetails = ex.ToString();
            }

        }

        /// <summary>
        /// Only the fourteen listed labels are handled, and any other label leaves the table
        /// untouched.
        /// </summary>
        private void PopulateProviderNameAndNPI(CDAMapTable objCDA)
        {
            string xpathValue = string.Empty;

            if (objCDA.Label == "Author NPI" || objCDA.Label == "Author Name"
                || objCDA.Label == "Reporting Organization NPI (Custodian)" || objCDA.Label == "Reporting Organization Name (Custodian)"
                || objCDA.Label == "Physician NPI (Service Event)" || objCDA.Label == "Physician Name (Service Event)"
                || objCDA.Label == "Organization NPI (Service Event)" || objCDA.Label == "Organization Name (Service Event)"
                || objCDA.Label == "Physician Name (Encompassing Encounter)" || objCDA.Label == "Physician NPI (Encompassing Encounter)"
                || objCDA.Label == "Organization NPI (Encompassing Encounter)" || objCDA.Label == "Organization Name (Encompassing Encounter)"
                || objCDA.Label == "Author Organization Name" || objCDA.Label == "Author Organization NPI")
            {
                // Removing " Name" and " NPI" gives both labels of a pair one key. For example,
                // "Author NPI" and "Author Name" both become "Author", and "Reporting Organization
                // NPI (Custodian)" becomes "Reporting Organization (Custodian)".
                string strDataElementNPI = objCDA.Label.Replace(" Name", "").Replace(" NPI", "");
                string strFilter = "[Data Element] = '" + strDataElementNPI + "'";
                System.Data.DataRow[] drTable = dtProviderNameAndNPI.Select(strFilter);
                // No rows for this key means this is the first label of its pair, so the rows are
                // created here.
                if (drTable == null || drTable.Count() == 0)
                {
                    string XpathKey = objCDA.XPATH;

                    string strXpath = _myParser.DecorateXPathWithNameSpace(XpathKey, "urn");

                    int intRepeatCount = _myParser.GetRepeats(strXpath);

                    // With no matches in the document, one placeholder row still records the data
                    // element, with Name and NPI Number left unset.
                    if (intRepeatCount == 0)
                    {
                        DataRow drNPI = dtProviderNameAndNPI.Rows.Add();
                        drNPI["Data Element"] = strDataElementNPI;

                    }
                    else
                    {
                        // Parser positions are 1-based, so one row is added for each repeat from 1
                        // to the repeat count.
                        for (int x = 1; x <= intRepeatCount; x++)

                        {

                            DataRow drNPI = dtProviderNameAndNPI.Rows.Add();
                            drNPI["Data Element"] = strDataElementNPI;

                            if (objCDA.Label.Contains(" Name"))
                            {
                                // These three person labels read the structured family and given
                                // parts through GetAlternateName. Organization names take the
                                // element value directly.
                                if (objCDA.Label == "Author Name" || objCDA.Label == "Physician Name (Service Event)"
                                || objCDA.Label == "Physician Name (Encompassing Encounter)")
                                    drNPI["Name"] = GetAlternateName(XpathKey, x);
                                else
                                {
                                    if (_myParser.GetValue(strXpath, x) != "*INVALID*")
                                    {
                                        drNPI["Name"] = _myParser.GetValue(strXpath, x);
                                    }
                                    else
                                    {
                                        drNPI["Name"] = "";
                                    }

                                }
                            }
                            else
                            {
                                if (_myParser.GetValue(strXpath, x) != "*INVALID*")
                                {
                                    drNPI["NPI Number"] = _myParser.GetValue(strXpath, x);
                                }
                                else
                                {
                                    drNPI["NPI Number"] = "";

                                }


                            }

                        }
                    }
                }
                else
                {
                    // Rows already exist from the other label of the pair, so only the missing
                    // column is filled in.
                    string XpathKey = objCDA.XPATH;

                    string strXpath = _myParser.DecorateXPathWithNameSpace(XpathKey, "urn");

                    int intRepeatCount = _myParser.GetRepeats(strXpath);
                    if (intRepeatCount == 0)
                    {

                    }
                    else
                    {
                        // Values are written only when the document repeat count equals the
                        // existing row count. A mismatch, or zero repeats, leaves the rows as they
                        // are.
                        if (intRepeatCount == drTable.Count())
                        {

                            for (int x = 1; x <= intRepeatCount; x++)
                            {

                                // The x-th repeat is paired with the x-th existing row, which
                                // lines up a name with the NPI number from the same position.
                                DataRow drNPI = drTable[x - 1];
                                string valueNPI = _myParser.GetValue(strXpath, x);

                                if (objCDA.Label.Contains(" Name"))
                                {
                                    if (objCDA.Label == "Author Name" || objCDA.Label == "Physician Name (Service Event)"
                                           || objCDA.Label == "Physician Name (Encompassing Encounter)")
                                    {
                                        drNPI["Name"] = GetAlternateName(XpathKey, x);
                                    }
                                    else
                                    {
                                        if (_myParser.GetValue(strXpath, x) != "*INVALID*")
                                        {
                                            drNPI["Name"] = _myParser.GetValue(strXpath, x);

                                        }
                                        else
                                        {
                                            drNPI["Name"] = "";
                                        }
                                    }

                                }
                                else
                                {
                                    if (_myParser.GetValue(strXpath, x) != "*INVALID*")
                                    {
                                        drNPI["NPI Number"] = _myParser.GetValue(strXpath, x);

                                    }
                                    else
                                    {
                                        drNPI["NPI Number"] = "";
                                    }
                                }
                            }

                        }
                    }
                }
            }
        }

        /// <summary>
        /// Builds a display name for repeat x from the family and given children of xpth. If both
        /// are empty, it falls back to the value of xpth itself.
        /// </summary>
        private string GetAlternateName(string xpth, int x)
        {
            string strReturnValue = string.Empty;
            string derivedFamilyname = string.Empty;
            string derivedGivenName = string.Empty;

            // All three paths are decorated with "urn" in the same way as the caller's path, so
            // each query uses the same position x.
            string strXpathFamilyName = _myParser.DecorateXPathWithNameSpace(xpth + "/family", "urn");
            string strXpathGiveName = _myParser.DecorateXPathWithNameSpace(xpth + "/given", "urn");
            string strXpathName = _myParser.DecorateXPathWithNameSpace(xpth, "urn");

            if (_myParser.GetValue(strXpathFamilyName, x) != "*INVALID*")
            {
                derivedFamilyname = _myParser.GetValue(strXpathFamilyName, x);
            }
            else
            {
                derivedFamilyname = "";
            }

            if (_myParser.GetValue(strXpathGiveName, x) != "*INVALID*")
            {
                derivedGivenName = _myParser.GetValue(strXpathGiveName, x);
            }
            else
            {
                derivedGivenName = "";
            }

            // The family and given parts are joined with two spaces. For example, family "F" and
            // given "G" give "F  G", and a given part alone gives "  G".
            if (derivedFamilyname != string.Empty || derivedGivenName != string.Empty)
            {
                strReturnValue = derivedFamilyname + "  " + derivedGivenName;
            }
            else
            {

                // This fallback covers names written as plain text without family or given
                // children. If that value is also "*INVALID*", the result is an empty string.
                if (_myParser.GetValue(strXpathName, x) != "*INVALID*")
                {
                    strReturnValue = _myParser.GetValue(strXpathName, x);
                }
                else
                {
                    strReturnValue = "";
                }
            }

            return strReturnValue;
        }

        #endregion
    }
}
