/*
 * Each test edits the clean MU2 sample with Edit, runs it through Validate as the command line
 * would, and compares the report's ErrorReport rows with the exact findings that change should
 * raise. Findings reads those rows as "type|element|message|level". The count assertions make sure
 * no edit raises anything beyond the listed rows. Other tests read the summary tables, the result
 * folder, the provider table, the generation check on the root templateId, and the Excel workbook
 * written beside the XML report.
 */
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using DocumentFormat.OpenXml.Packaging;
using DocumentFormat.OpenXml.Spreadsheet;
using Xunit;
using static CancerCDAValidationTool.Tests.TestSupport;

namespace CancerCDAValidationTool.Tests
{
    /// <summary>
    /// The validation regions of validateMU2Xml, driven by the shipped database's rows, each on a
    /// document written for it from the clean sample.
    /// </summary>
    public class ValidationRuleTests
    {
        private const string Problems = "ClinicalDocument/component/structuredBody/component/section[templateId/@root='2.16.840.1.113883.10.20.22.2.5.1']/entry/act/entryRelationship/observation";

        [Fact]
        public void TheCleanDocumentHasNoFindingsAndLandsInSuccess()
        {
            string folder;
            // Validate writes the document into a new folder, runs Program.validate into another
            // new reports folder, and reads back the single XML report together with the name of
            // the folder it landed in.
            DataSet report = Validate(Valid, out folder);

            Assert.Empty(Findings(report));
            Assert.Equal("Success", folder);
            // Counts in the summary are stored as text, so the total is compared with "0" rather
            // than 0.
            Assert.Equal("0", report.Tables["ErrorSummary"].Select("ErrorType = 'Total Errors'").Single()["ErrorCount"]);
        }

        [Fact]
        public void MissingRequiredFieldsAndNullFlavorsAreReportedWithTheirLevels()
        {
            // Each pair hits one data element. Removing an element by replacing it with "" gives
            // "Missing required field", while a nullFlavor attribute gives "Null Flavor", and the
            // level depends on the element.
            List<string> findings = Findings(Validate(Edit(Valid,
                "<name><given>Jane</given><family>Doe</family></name>", "<name><given>Jane</given></name>",
                "<streetAddressLine>12 Main Street</streetAddressLine>", "<streetAddressLine nullFlavor=\"UNK\"/>",
                "<administrativeGenderCode code=\"F\" codeSystem=\"2.16.840.1.113883.5.1\"/>", "<administrativeGenderCode nullFlavor=\"UNK\"/>",
                "<raceCode code=\"2106-3\" codeSystem=\"2.16.840.1.113883.6.238\"/>", "",
                "<name>Springfield General Hospital</name>", "")));

            // A field reported at the Critical level carries the "Critical Field: " prefix in its
            // message; the Error and Warning messages below have no prefix.
            Assert.Contains("Missing required field|Patient Last Name|Critical Field: Patient Last Name is not present or is structurally incorrect|Critical", findings);
            Assert.Contains("Null Flavor|Patient Street Address|A null flavor is not expected for the required data element Patient Street Address|Info", findings);
            Assert.Contains("Null Flavor|Patient Sex|A null flavor is not expected for the required data element Patient Sex|Warning", findings);
            Assert.Contains("Missing required field|Patient Race|Patient Race is not present or is structurally incorrect|Error", findings);
            Assert.Contains("Missing required field|Organization Name (Encompassing Encounter)|Organization Name (Encompassing Encounter) is not present or is structurally incorrect|Warning", findings);
            // Five edits give exactly five findings, so no edit causes a knock-on finding
            // elsewhere.
            Assert.Equal(5, findings.Count);
        }

        [Fact]
        public void ANullFlavoredCodeIsReviewedWhenItHasATranslationAndReportedWhenItHasNone()
        {
            string smoking = "<value xsi:type=\"CD\" code=\"8517006\" codeSystem=\"2.16.840.1.113883.6.96\" displayName=\"Former smoker\"/>";

            // A nullFlavor code with a translation child gives a review note, and without a
            // translation the null flavor finding is given instead; both come at the Info level.
            Assert.Equal(new[] { "Null Flavor|Smoking Status|Translation Code provided for this data element. May need review|Info" },
                Findings(Validate(Edit(Valid, smoking, "<value xsi:type=\"CD\" nullFlavor=\"OTH\"><translation code=\"77176002\"/></value>"))));
            Assert.Equal(new[] { "Null Flavor|Smoking Status|A null flavor is not expected for the required data element Smoking Status|Info" },
                Findings(Validate(Edit(Valid, smoking, "<value xsi:type=\"CD\" nullFlavor=\"UNK\"/>"))));
        }

        [Fact]
        public void ValuesOutsideTheirCodeTablesAreInvalid()
        {
            // Each pair swaps one code for a value outside its table but keeps its code system, so
            // the findings are "Invalid Value" rather than code system findings.
            List<string> findings = Findings(Validate(Edit(Valid,
                "<raceCode code=\"2106-3\"", "<raceCode code=\"9999-9\"",
                "<confidentialityCode code=\"N\"", "<confidentialityCode code=\"X\"",
                "code=\"M8500/3\"", "code=\"M9999/3\"",
                "<code code=\"282291009\" codeSystem=\"2.16.840.1.113883.6.96\"", "<code code=\"123\" codeSystem=\"2.16.840.1.113883.6.96\"",
                "<code code=\"19301\"", "<code code=\"1930\"",
                "<code code=\"J9355\"", "<code code=\"J99\"")));

            // Race and confidentiality messages name only the bad code; the other messages also
            // name the Code System OID or the Value Set it was checked against.
            Assert.Contains("Invalid Value|Patient Race|9999-9 is not a valid race code|Warning", findings);
            Assert.Contains("Invalid Value|Confidentiality|X is not a valid confidentiality code|Info", findings);
            Assert.Contains("Invalid Value|Histology|M9999/3 is not a valid value in the Code System 2.16.840.1.113883.6.43.1|Error", findings);
            // The problem type code keeps its codeSystem yet is checked against a value set, so
            // the message names that value set and its OID instead of the code system.
            Assert.Contains("Invalid Value|Problem Type|123 is not a valid value in the Value Set Problem Type 2.16.840.1.113883.3.88.12.3221.7.2|Warning", findings);
            Assert.Contains("Invalid Value|Procedure|1930 is not a valid value in the Code System 2.16.840.1.113883.6.12|Warning", findings);
            Assert.Contains("Invalid Value|Planned Procedure|J99 is not a valid value in the Code System 2.16.840.1.113883.6.285|Warning", findings);
            Assert.Equal(6, findings.Count);
        }

        [Fact]
        public void CodeSystemsOutsideTheValidOidsAreReported()
        {
            // Each pair keeps the code and moves it to another codeSystem OID, so only the code
            // system check fires.
            List<string> findings = Findings(Validate(Edit(Valid,
                "<code code=\"72135-5\" codeSystem=\"2.16.840.1.113883.6.1\"", "<code code=\"72135-5\" codeSystem=\"2.16.840.1.113883.6.96\"",
                "<code code=\"19301\" codeSystem=\"2.16.840.1.113883.6.12\"", "<code code=\"19301\" codeSystem=\"2.16.840.1.113883.6.4\"",
                "codeSystem=\"2.16.840.1.113883.6.43.1\" displayName=\"Breast, NOS\"", "codeSystem=\"2.16.840.1.113883.6.5\" displayName=\"Breast, NOS\"")));

            Assert.Contains("Invalid Code System OID|Document Type Code System|The Code System OID 2.16.840.1.113883.6.96 for Document Type Code System is not valid. Valid Code System OID for this field is 2.16.840.1.113883.6.1|Error", findings);
            // When several OIDs are allowed, the message lists them all after "are"; with a single
            // allowed OID it uses "is". The level differs per element, with Critical for the
            // primary site.
            Assert.Contains("Invalid Code System OID|Procedure Code System|The Code System OID 2.16.840.1.113883.6.4 for Procedure Code System is not valid. Valid Code System OIDs for this field are 2.16.840.1.113883.6.12, 2.16.840.1.113883.6.285, 2.16.840.1.113883.6.96|Error", findings);
            Assert.Contains("Invalid Code System OID|Primary Site Code System|The Code System OID 2.16.840.1.113883.6.5 for Primary Site Code System is not valid. Valid Code System OIDs for this field are 2.16.840.1.113883.6.43.1, 2.16.840.1.113883.6.96|Critical", findings);
            Assert.Equal(3, findings.Count);
        }

        [Fact]
        public void DiagnosesOutsideTheIcd10AndIcd9ReportabilityListsAreReported()
        {
            string diagnosis = "code=\"C50.911\" codeSystem=\"2.16.840.1.113883.6.90\"";

            // C44.91 is checked against the ICD-10 reportability list and 173.9 against the ICD-9
            // list, and each gives the same Error finding.
            Assert.Equal(new[] { "Cancer Reportability|Primary Diagnosis|Cancer diagnosis entry may not represent a reportable cancer; Primary Site Code C44.91 is not in the ICD-10 reportabilty list|Error" },
                Findings(Validate(Edit(Valid, diagnosis, "code=\"C44.91\" codeSystem=\"2.16.840.1.113883.6.90\""))));
            Assert.Equal(new[] { "Cancer Reportability|Primary Diagnosis|Cancer diagnosis entry may not represent a reportable cancer; Primary Site Code 173.9 is not in the ICD-9 reportabilty list|Error" },
                Findings(Validate(Edit(Valid, diagnosis, "code=\"173.9\" codeSystem=\"2.16.840.1.113883.6.103\""))));
            // 174.9 under the same code system is on the ICD-9 list, so the document stays clean.
            Assert.Empty(Findings(Validate(Edit(Valid, diagnosis, "code=\"174.9\" codeSystem=\"2.16.840.1.113883.6.103\""))));
        }

        [Fact]
        public void NpisMustBeTenDigitsAndOneOfThePhysicianNpisMustBePresent()
        {
            // Edit replaces every occurrence of the old text, so the name and telecom that follow
            // the id narrow the match to the custodian's NPI.
            string custodianNpi = "<id root=\"2.16.840.1.113883.4.6\" extension=\"1112223334\"/>\n        <name>Springfield Oncology Clinic</name>\n        <telecom";
            List<string> findings = Findings(Validate(Edit(Valid,
                custodianNpi, "<id root=\"2.16.840.1.113883.4.6\" extension=\"12345\"/>\n        <name>Springfield Oncology Clinic</name>\n        <telecom",
                "extension=\"5556667778\"", "extension=\"555666777X\"")));
            // The type text "NPI number formatting " ends in a space, and the string comparison
            // depends on it.
            Assert.Contains("NPI number formatting |Reporting Organization NPI (Custodian)|Reporting Organization NPI (Custodian) is not a 10-digit number|Error", findings);
            // The same ten-digit check gives Error for the custodian and Warning for the encounter
            // organization; 555666777X fails because of its letter.
            Assert.Contains("NPI number formatting |Organization NPI (Encompassing Encounter)|Organization NPI (Encompassing Encounter) is not a 10-digit number|Warning", findings);
            Assert.Equal(2, findings.Count);

            // A nullFlavor on the custodian's NPI gives a null flavor finding instead of a
            // formatting one.
            Assert.Equal(new[] { "Null Flavor|Reporting Organization NPI (Custodian)|A null flavor is not expected for the required data element Reporting Organization NPI (Custodian)|Warning" },
                Findings(Validate(Edit(Valid, custodianNpi, "<id root=\"2.16.840.1.113883.4.6\" nullFlavor=\"UNK\"/>\n        <name>Springfield Oncology Clinic</name>\n        <telecom"))));

            // Emptying the two extensions leaves none of the possible physician NPIs, and a single
            // combined finding names all three places it could come from.
            string noPhysicianNpi = Valid.Replace("extension=\"1234567893\"", "extension=\"\"").Replace("extension=\"9876543210\"", "extension=\"\"");
            Assert.Equal(new[] { "Missing required field|Author NPI or Physician NPI (Encompassing Encounter) or Physician NPI (Service Event)|The document does not contain any of the possible physician NPI numbers that map to the NAACCR NPI--Physician—Managing or NPI--Physician--Follow Up items.|Error" },
                Findings(Validate(noPhysicianNpi)));
        }

        [Fact]
        public void MissingAndMalformedTelephonesAreReported()
        {
            // Removing the patient's HP, the custodian's WP and the author's WP telecom lines
            // gives four findings. The custodian's telephone is reported twice, for its number at
            // Error and for its use at Info.
            List<string> findings = Findings(Validate(Edit(Valid,
                "      <telecom use=\"HP\" value=\"tel:+1(217)555-0101\"/>\n", "",
                "        <telecom use=\"WP\" value=\"tel:+1(217)555-0100\"/>\n", "",
                "<telecom use=\"WP\" value=\"tel:+1(217)555-0150\"/>", "")));

            Assert.Contains("Missing required field|Patient Home Telephone|Patient Home Telephone is not present|Warning", findings);
            Assert.Contains("Missing required field|Reporting Organization Telephone (Custodian)|Reporting Organization Telephone (Custodian) is not present|Error", findings);
            Assert.Contains("Missing required field|Reporting Organization Telephone Use (Custodian)|Reporting Organization Telephone Use (Custodian) is not present|Info", findings);
            Assert.Contains("Missing required field|Author Telephone|Author Telephone is not present|Warning", findings);
            Assert.Equal(4, findings.Count);

            string homePhone = "<telecom use=\"HP\" value=\"tel:+1(217)555-0101\"/>";
            // Two empty HP telecoms give the missing finding twice, one for each element, rather
            // than one for the data element.
            Assert.Equal(new[] { "Missing required field|Patient Home Telephone|Patient Home Telephone is not present|Warning",
                "Missing required field|Patient Home Telephone|Patient Home Telephone is not present|Warning" },
                Findings(Validate(Edit(Valid, homePhone, "<telecom use=\"HP\" value=\"\"/><telecom use=\"HP\" value=\"\"/>"))));

            // A number without the "tel:" form and a "tel:" value without digits are both reported
            // as formatted incorrectly, at Warning.
            DataSet report = Validate(Edit(Valid, homePhone, "<telecom use=\"HP\" value=\"555-0101\"/>", "value=\"tel:+1(217)555-0160\"", "value=\"tel:extension 12\""));
            Assert.Equal(new[] { "Telephone number formatting|Patient Home Telephone|Patient Home Telephone is formatted incorrectly|Warning",
                "Telephone number formatting|Physician Telephone (Encompassing Encounter)|Physician Telephone (Encompassing Encounter) is formatted incorrectly|Warning" },
                Findings(report));
            // The summary counts both formatting findings under their shared type.
            Assert.Equal("2", report.Tables["ErrorSummary"].Select("ErrorType = 'Telephone number formatting'").Single()["ErrorCount"]);
        }

        [Fact]
        public void SocialSecurityNumbersAreCheckedWhenPresentAndMissingWhenNot()
        {
            string ssn = "extension=\"123-45-6789\"";
            // 000-12-3456 is reported as not a social security number, while 123456789 without
            // dashes passes. Removing the id altogether gives the missing finding instead.
            Assert.Equal(new[] { "SSN number formatting|Patient SSN|Patient SSN is not formatted as a social security number|Error" },
                Findings(Validate(Edit(Valid, ssn, "extension=\"000-12-3456\""))));
            Assert.Empty(Findings(Validate(Edit(Valid, ssn, "extension=\"123456789\""))));
            Assert.Equal(new[] { "Missing required field|Patient SSN|Patient SSN is not present or is structurally incorrect|Warning" },
                Findings(Validate(Edit(Valid, "<id root=\"2.16.840.1.113883.4.1\" extension=\"123-45-6789\"/>", ""))));
        }

        [Fact]
        public void DatesMustBeHl7DatesAndRequiredDatesPresent()
        {
            // A seven-digit birth time, a dashed document date and February 31 as the diagnosis
            // date each fail. The message starts with the raw value followed by ":**".
            List<string> findings = Findings(Validate(Edit(Valid,
                "<birthTime value=\"19600412\"/>", "<birthTime value=\"1960041\"/>",
                "<effectiveTime value=\"20240315103000-0500\"/>", "<effectiveTime value=\"2024-03-15\"/>",
                "<low value=\"20240301\"/></effectiveTime>\n                  <value", "<low value=\"20240231\"/></effectiveTime>\n                  <value")));
            Assert.Contains("Date formatting|Date of Birth|1960041:**Date data element is formatted incorrectly|Warning", findings);
            Assert.Contains("Date formatting|Document Date|2024-03-15:**Date data element is formatted incorrectly|Warning", findings);
            Assert.Contains("Date formatting|Date of Diagnosis|20240231:**Date data element is formatted incorrectly|Warning", findings);
            Assert.Equal(3, findings.Count);

            // Without birthTime the finding is the critical missing field rather than a format
            // finding.
            Assert.Equal(new[] { "Missing required field|Date of Birth|Critical Field: Date of Birth is not present or is structurally incorrect|Critical" },
                Findings(Validate(Edit(Valid, "<birthTime value=\"19600412\"/>", ""))));
        }

        [Fact]
        public void LevelsAreCountedPerTypeAndTheirTotalsChooseTheReportFolder()
        {
            string folder;
            // The faulty sample has findings at Error level or above, so its report lands in
            // Errors.
            DataSet report = Validate(Sample("MU2 Cancer CDA Document with Errors"), out folder);
            Assert.Equal("Errors", folder);
            DataRow missing = report.Tables["ErrorSummaryWithLevels"].Select("[Error Type] = 'Missing required field'").Single();
            // Skip(1) drops the type column. The remaining text counts are 4, then 1 for each of
            // four columns, so the first count equals the sum of the other four.
            Assert.Equal(new object[] { "4", "1", "1", "1", "1" }, missing.ItemArray.Skip(1).ToArray());
            // The faulty sample gives 21 findings in all.
            Assert.Equal("21", report.Tables["ErrorSummary"].Select("ErrorType = 'Total Errors'").Single()["ErrorCount"]);

            // A single Info finding is enough to keep a document out of Success; it goes to
            // Warning_Info_Only.
            Validate(Edit(Valid, "<confidentialityCode code=\"N\"", "<confidentialityCode code=\"X\""), out folder);
            Assert.Equal("Warning_Info_Only", folder);
        }

        [Fact]
        public void ProviderNamesAndNpisArePairedByDataElement()
        {
            // The encounter physician's name is rewritten as plain text without given and family
            // parts, to show it is kept whole.
            DataTable providers = Validate(Edit(Valid,
                "<assignedPerson><name><given>Alice</given><family>Brown</family></name></assignedPerson>", "<assignedPerson><name>Dr Alice Brown</name></assignedPerson>")).Tables["ProviderNameAndNPI"];

            // The author's name reads family before given, with two spaces between them.
            Assert.Equal(new object[] { "Author", "Smith  Robert", "1234567893" }, providers.Select("[Data Element] = 'Author'").Single().ItemArray);
            Assert.Equal(new object[] { "Physician (Encompassing Encounter)", "Dr Alice Brown", "9876543210" },
                providers.Select("[Data Element] = 'Physician (Encompassing Encounter)'").Single().ItemArray);
            Assert.Equal(new object[] { "Reporting Organization (Custodian)", "Springfield Oncology Clinic", "1112223334" },
                providers.Select("[Data Element] = 'Reporting Organization (Custodian)'").Single().ItemArray);
            // The table has seven rows; only the three edited or read above are checked by value.
            Assert.Equal(7, providers.Rows.Count);
        }

        [Fact]
        public void TheRootTemplateIdTellsTheGeneration()
        {
            // The using block disposes the CAValidationHome after the checks.
            using (CAValidationHome home = new CAValidationHome())
            {
                // _myParser is loaded directly, so CheckValidationType reads the parsed document
                // without any validation running.
                home._myParser.ReadXML(Valid);
                Assert.Equal("MU2", home.CheckValidationType());
                home._myParser.ReadXML(Sample("MU3 Cancer CDA Document"));
                Assert.Equal("MU3", home.CheckValidationType());
                // Swapping one templateId root of the clean sample for another leaves neither
                // generation recognised, and the check returns the empty string.
                home._myParser.ReadXML(Edit(Valid, "1.3.6.1.4.1.19376.1.7.3.1.1.14.1", "2.16.840.1.113883.10.20.22.1.2"));
                Assert.Equal("", home.CheckValidationType());
            }
        }

        [Fact]
        public void TheMu3DocumentIsValidatedWithTheMu3Rows()
        {
            string folder;
            DataSet report = Validate(Sample("MU3 Cancer CDA Document"), out folder);

            // The MU3 sample raises exactly one Warning, for race code 2106, so it lands in
            // Warning_Info_Only.
            Assert.Equal(new[] { "Invalid Value|Patient Race|2106 is not a valid race code|Warning" }, Findings(report));
            Assert.Equal("Warning_Info_Only", folder);
        }

        [Fact]
        public void TheExcelReportHasASheetPerTableWithAHeaderRowAndTheRows()
        {
            string reports = NewFolder();
            // Program.validate is called directly so the workbook path is known from the document
            // name.
            Program.validate(Write(NewFolder(), "faulty.xml", Sample("MU2 Cancer CDA Document with Errors")), reports);

            using (SpreadsheetDocument workbook = SpreadsheetDocument.Open(Path.Combine(reports, "Errors", "faulty_MU2_Report.xlsx"), false))
            {
                List<Sheet> sheets = workbook.WorkbookPart.Workbook.Sheets.Elements<Sheet>().ToList();
                // The workbook has four sheets, in this order.
                Assert.Equal(new[] { "ErrorSummary", "ErrorReport", "ErrorSummaryWithLevels", "ProviderNameAndNPI" }, sheets.Select(s => s.Name.Value));
                WorksheetPart errors = (WorksheetPart)workbook.WorkbookPart.GetPartById(sheets[1].Id);
                List<Row> rows = errors.Worksheet.Descendants<Row>().ToList();
                // 22 rows: one header row and one row for each of the 21 findings that the level
                // test counts for this sample.
                Assert.Equal(22, rows.Count);
                Assert.Equal(new[] { "Error Type", "Data Element", "Error Message", "Error Level", "XPath" }, rows[0].Elements<Cell>().Select(c => c.InnerText));
                // Cells are read by InnerText, and the first column of a finding row holds its
                // type.
                Assert.Equal("Invalid Code System OID", rows.Skip(1).Select(r => r.Elements<Cell>().First().InnerText).First(t => t.StartsWith("Invalid Code")));
            }
        }
    }
}
