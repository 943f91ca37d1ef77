-- The validation database (Cancer_Validation.mdb) as a plain SQL script: the XPath maps of both
-- generations, the code tables their VALIDVALUES name (each with the column CODE), and the cancer
-- reportability lists. ERRORLEVEL names dtErrorLevels columns, '|'-separated in the order each
-- validation region reads them; ERRORMESSAGE pieces are '|'-separated the same way.
CREATE TABLE CDAMAP_MU2 (ID INTEGER PRIMARY KEY, XPATH TEXT, LABEL TEXT, VALIDVALUES TEXT, ERRORMESSAGE TEXT,
    ERRORTYPE TEXT, ERRORLEVEL TEXT, LABELFORVALIDATION TEXT, VALUESETOID TEXT, SECTIONNAME TEXT);
CREATE TABLE CDAMAP_MU3 (ID INTEGER PRIMARY KEY, XPATH TEXT, LABEL TEXT, VALIDVALUES TEXT, ERRORMESSAGE TEXT,
    ERRORTYPE TEXT, ERRORLEVEL TEXT, LABELFORVALIDATION TEXT, VALUESETOID TEXT, SECTIONNAME TEXT);

INSERT INTO CDAMAP_MU2 VALUES
-- Missing required field and Null Flavor
(1, 'ClinicalDocument/recordTarget/patientRole/patient/name/family', 'Patient Last Name', '',
    'Patient Last Name is missing|A null flavor is not expected for the required data element [Data Element Name]',
    'Critical: Missing required field|Null Flavor', 'Critical|Warning', '', '', 'Header'),
(2, 'ClinicalDocument/recordTarget/patientRole/addr/streetAddressLine', 'Patient Street Address', '',
    'Patient Street Address is missing|A null flavor is not expected for the required data element [Data Element Name]',
    'Missing required field|Null Flavor', 'Error|Info', '', '', 'Header'),
-- Missing required field, Invalid Value and Null Flavor
(3, 'ClinicalDocument/recordTarget/patientRole/patient/administrativeGenderCode/@code', 'Patient Sex', 'ADMINISTRATIVE_GENDER',
    'Patient Sex is missing|Invalid value: is not a valid administrative gender code',
    'Missing required field|Invalid Value|Null Flavor', 'Critical|Error|Warning', '', '', 'Header'),
(4, 'ClinicalDocument/recordTarget/patientRole/patient/raceCode/@code', 'Patient Race', 'RACE',
    'Patient Race is missing|Invalid value: is not a valid race code',
    'Missing required field|Invalid Value', 'Error|Warning|Info', '', '', 'Header'),
(5, 'ClinicalDocument/component/structuredBody/component/section[templateId/@root=''2.16.840.1.113883.10.20.22.2.17'']/entry/observation[templateId/@root=''2.16.840.1.113883.10.20.22.4.78'']/value/@code',
    'Smoking Status', 'SMOKING_STATUS', 'Smoking Status is missing|Invalid value: is not a valid smoking status code',
    'Missing required field|Invalid Value|Null Flavor', 'Error|Warning|Info', '', '', 'Social History'),
-- Dates
(10, 'ClinicalDocument/recordTarget/patientRole/patient/birthTime/@value', 'Date of Birth', '',
    'Date of Birth is missing|A null flavor is not expected for the required data element [Data Element Name]|Date of Birth is formatted incorrectly',
    'Critical: Missing required field|Null Flavor|Date formatting', 'Critical|Error|Warning', '', '', 'Header'),
(11, 'ClinicalDocument/effectiveTime/@value', 'Document Date', '', 'Document Date is missing|Document Date is formatted incorrectly',
    'Missing required field|Date formatting', 'Error|Warning', '', '', 'Header'),
(12, 'ClinicalDocument/component/structuredBody/component/section[templateId/@root=''2.16.840.1.113883.10.20.22.2.5.1'']/entry/act/entryRelationship/observation/effectiveTime/low/@value',
    'Date of Diagnosis', '', 'Date of Diagnosis is formatted incorrectly', 'Date formatting', 'Warning', '', '', 'Problems'),
-- NPIs
(20, 'ClinicalDocument/author/assignedAuthor/id[@root=''2.16.840.1.113883.4.6'']/@extension', 'Author NPI', '',
    'Author NPI is not a 10-digit number', 'NPI number formatting', 'Error', '', '', 'Header'),
(21, 'ClinicalDocument/componentOf/encompassingEncounter/responsibleParty/assignedEntity/id[@root=''2.16.840.1.113883.4.6'']/@extension',
    'Physician NPI (Encompassing Encounter)', '', 'Physician NPI (Encompassing Encounter) is not a 10-digit number', 'NPI number formatting', 'Error', '', '', 'Header'),
(22, 'ClinicalDocument/documentationOf/serviceEvent/performer/assignedEntity/id[@root=''2.16.840.1.113883.4.6'']/@extension',
    'Physician NPI (Service Event)', '', 'Physician NPI (Service Event) is not a 10-digit number', 'NPI number formatting', 'Error', '', '', 'Header'),
(23, 'ClinicalDocument/custodian/assignedCustodian/representedCustodianOrganization/id[@root=''2.16.840.1.113883.4.6'']/@extension',
    'Reporting Organization NPI (Custodian)', '',
    'Reporting Organization NPI (Custodian) is missing|A null flavor is not expected for the required data element [Data Element Name]|Reporting Organization NPI (Custodian) is not a 10-digit number',
    'Critical: Missing required field|Null Flavor|NPI number formatting', 'Critical|Error|Warning', '', '', 'Header'),
(24, 'ClinicalDocument/documentationOf/serviceEvent/performer/assignedEntity/representedOrganization/id[@root=''2.16.840.1.113883.4.6'']/@extension',
    'Organization NPI (Service Event)', '',
    'Organization NPI (Service Event) is missing|A null flavor is not expected for the required data element [Data Element Name]|Organization NPI (Service Event) is not a 10-digit number',
    'Missing required field|Null Flavor|NPI number formatting', 'Error|Error|Warning', '', '', 'Header'),
(25, 'ClinicalDocument/componentOf/encompassingEncounter/location/healthCareFacility/serviceProviderOrganization/id[@root=''2.16.840.1.113883.4.6'']/@extension',
    'Organization NPI (Encompassing Encounter)', '',
    'Organization NPI (Encompassing Encounter) is missing|A null flavor is not expected for the required data element [Data Element Name]|Organization NPI (Encompassing Encounter) is not a 10-digit number',
    'Missing required field|NPI number formatting', 'Warning|Warning|Info', '', '', 'Header'),
(26, 'ClinicalDocument/author/assignedAuthor/representedOrganization/id[@root=''2.16.840.1.113883.4.6'']/@extension',
    'Author Organization NPI', '', 'Author Organization NPI is not a 10-digit number', 'NPI number formatting', 'Error', '', '', 'Header'),
-- Provider names
(30, 'ClinicalDocument/author/assignedAuthor/assignedPerson/name', 'Author Name', '', 'Author Name is missing', 'Missing required field', 'Error', '', '', 'Header'),
(31, 'ClinicalDocument/custodian/assignedCustodian/representedCustodianOrganization/name', 'Reporting Organization Name (Custodian)', '',
    'Reporting Organization Name (Custodian) is missing|A null flavor is not expected for the required data element [Data Element Name]',
    'Critical: Missing required field|Null Flavor', 'Critical|Warning', '', '', 'Header'),
(32, 'ClinicalDocument/documentationOf/serviceEvent/performer/assignedEntity/assignedPerson/name', 'Physician Name (Service Event)', '',
    'Physician Name (Service Event) is missing', 'Missing required field', 'Warning', '', '', 'Header'),
(33, 'ClinicalDocument/documentationOf/serviceEvent/performer/assignedEntity/representedOrganization/name', 'Organization Name (Service Event)', '',
    'Organization Name (Service Event) is missing', 'Missing required field', 'Warning', '', '', 'Header'),
(34, 'ClinicalDocument/componentOf/encompassingEncounter/responsibleParty/assignedEntity/assignedPerson/name', 'Physician Name (Encompassing Encounter)', '',
    'Physician Name (Encompassing Encounter) is missing', 'Missing required field', 'Warning', '', '', 'Header'),
(35, 'ClinicalDocument/componentOf/encompassingEncounter/location/healthCareFacility/serviceProviderOrganization/name', 'Organization Name (Encompassing Encounter)', '',
    'Organization Name (Encompassing Encounter) is missing', 'Missing required field', 'Warning', '', '', 'Header'),
(36, 'ClinicalDocument/author/assignedAuthor/representedOrganization/name', 'Author Organization Name', '',
    'Author Organization Name is missing', 'Missing required field', 'Warning', '', '', 'Header'),
-- SSN and telephones
(40, 'ClinicalDocument/recordTarget/patientRole/id[@root=''2.16.840.1.113883.4.1'']/@extension', 'Patient SSN', '',
    'Patient SSN is missing|Patient SSN is not formatted as a social security number',
    'Missing required field|Social Security number formatting', 'Warning|Error', '', '', 'Header'),
(41, 'ClinicalDocument/recordTarget/patientRole/telecom[@use=''HP'']/@value', 'Patient Home Telephone', '',
    'Missing data field: is not present|Patient Home Telephone is formatted incorrectly',
    'Missing required field|Telephone number formatting', 'Warning', '', '', 'Header'),
(42, 'ClinicalDocument/componentOf/encompassingEncounter/responsibleParty/assignedEntity/telecom/@value', 'Physician Telephone (Encompassing Encounter)', '',
    'Physician Telephone (Encompassing Encounter) is formatted incorrectly', 'Telephone number formatting', 'Warning', '', '', 'Header'),
(238, 'ClinicalDocument/custodian/assignedCustodian/representedCustodianOrganization/telecom/@value', 'Reporting Organization Telephone (Custodian)', '',
    'Missing data field: is not present', 'Missing required field', 'Error', '', '', 'Header'),
(239, 'ClinicalDocument/custodian/assignedCustodian/representedCustodianOrganization/telecom/@use', 'Reporting Organization Telephone Use (Custodian)', '',
    'Missing data field: is not present', 'Missing required field', 'Info', '', '', 'Header'),
(422, 'ClinicalDocument/author/assignedAuthor/telecom/@value', 'Author Telephone', '',
    'Missing data field: is not present', 'Missing required field', 'Warning', '', '', 'Header'),
-- Code systems and values (an XPATH ending in /@codeSystem; LABELFORVALIDATION: code system label|value label)
(300, 'ClinicalDocument/component/structuredBody/component/section[templateId/@root=''2.16.840.1.113883.10.20.22.2.5.1'']/entry/act/entryRelationship/observation/value/@codeSystem',
    'Primary Diagnosis', '2.16.840.1.113883.6.90|TRANS_ICD10_CDA;2.16.840.1.113883.6.103|TRANS_ICD9_CDA',
    'Primary Diagnosis Code System is not valid|Critical Field: Primary Diagnosis is not valid',
    'Invalid Code System OID|Invalid Value', 'Critical|Error', 'Primary Diagnosis Code System|Primary Diagnosis', '', 'Problems'),
(277, 'ClinicalDocument/component/structuredBody/component/section[templateId/@root=''2.16.840.1.113883.10.20.22.2.5.1'']/entry/act/entryRelationship/observation/targetSiteCode/@codeSystem',
    'Primary Site', '2.16.840.1.113883.6.43.1|ICDO3_SITE;2.16.840.1.113883.6.96|SNOMED_BODY_SITE', 'Primary Site Code System is not valid|Primary Site is not valid',
    'Invalid Code System OID|Invalid Value', 'Critical|Error', 'Primary Site Code System|Primary Site', 'ICD-O-3 Topography 2.16.840.1.113883.6.43.1|ICDO3_SITE', 'Problems'),
(285, 'ClinicalDocument/component/structuredBody/component/section[templateId/@root=''2.16.840.1.113883.10.20.22.2.5.1'']/entry/act/entryRelationship/observation/entryRelationship/observation/value/@codeSystem',
    'Histology', '2.16.840.1.113883.6.43.1|ICDO3_HISTOLOGY;2.16.840.1.113883.6.96|SNOMED_MORPHOLOGY', 'Histology Code System is not valid|Histology is not valid',
    'Invalid Code System OID|Invalid Value', 'Error|Error', 'Histology Code System|Histology', '', 'Problems'),
(311, 'ClinicalDocument/component/structuredBody/component/section[templateId/@root=''2.16.840.1.113883.10.20.22.2.7.1'']/entry/procedure/code/@codeSystem',
    'Procedure', '2.16.840.1.113883.6.12|CPT;2.16.840.1.113883.6.285|HCPCS;2.16.840.1.113883.6.96|SNOMED_PROCEDURE',
    'Procedure Code System is not valid|Procedure is not valid', 'Invalid Code System OID|Invalid Value', 'Error|Warning',
    'Procedure Code System|Procedure', '', 'Procedures'),
(381, 'ClinicalDocument/component/structuredBody/component/section[templateId/@root=''2.16.840.1.113883.10.20.22.2.10'']/entry/procedure/code/@codeSystem',
    'Planned Procedure', '2.16.840.1.113883.6.12|CPT;2.16.840.1.113883.6.285|HCPCS;2.16.840.1.113883.6.96|SNOMED_PROCEDURE',
    'Planned Procedure Code System is not valid|Planned Procedure is not valid', 'Invalid Code System OID|Invalid Value', 'Error|Warning',
    'Planned Procedure Code System|Planned Procedure', '', 'Plan of Treatment'),
(320, 'ClinicalDocument/component/structuredBody/component/section[templateId/@root=''2.16.840.1.113883.10.20.22.2.5.1'']/entry/act/entryRelationship/observation/code/@codeSystem',
    'Problem Type', '2.16.840.1.113883.6.96|PROBLEM_TYPE', 'Problem Type Code System is not valid|Problem Type is not valid',
    'Invalid Code System OID|Invalid Value', 'Error|Warning', 'Problem Type Code System|Problem Type', 'Problem Type 2.16.840.1.113883.3.88.12.3221.7.2|PROBLEM_TYPE', 'Problems'),
(330, 'ClinicalDocument/code/@codeSystem', 'Document Type Code System', '2.16.840.1.113883.6.1', '', 'Invalid Code System OID', 'Error', '', '', 'Header'),
(340, 'ClinicalDocument/confidentialityCode/@code', 'Confidentiality', 'CONFIDENTIALITY', 'Invalid value: is not a valid confidentiality code',
    'Invalid Value', 'Info', '', '', 'Header');

-- The header, problem, procedure and plan paths of the CDA R2 documents are the same in both generations.
INSERT INTO CDAMAP_MU3 SELECT * FROM CDAMAP_MU2;

CREATE TABLE ADMINISTRATIVE_GENDER (CODE TEXT PRIMARY KEY, DESCRIPTION TEXT);
INSERT INTO ADMINISTRATIVE_GENDER VALUES ('F', 'Female'), ('M', 'Male'), ('UN', 'Undifferentiated');
CREATE TABLE RACE (CODE TEXT PRIMARY KEY, DESCRIPTION TEXT);
INSERT INTO RACE VALUES ('1002-5', 'American Indian or Alaska Native'), ('2028-9', 'Asian'), ('2054-5', 'Black or African American'),
    ('2076-8', 'Native Hawaiian or Other Pacific Islander'), ('2106-3', 'White'), ('2131-1', 'Other Race');
CREATE TABLE SMOKING_STATUS (CODE TEXT PRIMARY KEY, DESCRIPTION TEXT);
INSERT INTO SMOKING_STATUS VALUES ('449868002', 'Current every day smoker'), ('428041000124106', 'Current some day smoker'),
    ('8517006', 'Former smoker'), ('266919005', 'Never smoker'), ('266927001', 'Unknown if ever smoked');
CREATE TABLE CONFIDENTIALITY (CODE TEXT PRIMARY KEY, DESCRIPTION TEXT);
INSERT INTO CONFIDENTIALITY VALUES ('N', 'Normal'), ('R', 'Restricted'), ('V', 'Very restricted');
CREATE TABLE PROBLEM_TYPE (CODE TEXT PRIMARY KEY, DESCRIPTION TEXT);
INSERT INTO PROBLEM_TYPE VALUES ('55607006', 'Problem'), ('282291009', 'Diagnosis'), ('64572001', 'Condition'), ('404684003', 'Finding');
CREATE TABLE ICDO3_SITE (CODE TEXT PRIMARY KEY, DESCRIPTION TEXT);
INSERT INTO ICDO3_SITE VALUES ('C180', 'Cecum'), ('C189', 'Colon, NOS'), ('C341', 'Upper lobe, lung'), ('C349', 'Lung, NOS'),
    ('C504', 'Upper-outer quadrant of breast'), ('C509', 'Breast, NOS'), ('C619', 'Prostate gland');
CREATE TABLE SNOMED_BODY_SITE (CODE TEXT PRIMARY KEY, DESCRIPTION TEXT);
INSERT INTO SNOMED_BODY_SITE VALUES ('76752008', 'Breast structure'), ('71854001', 'Colon structure'), ('39607008', 'Lung structure');
CREATE TABLE ICDO3_HISTOLOGY (CODE TEXT PRIMARY KEY, DESCRIPTION TEXT);
INSERT INTO ICDO3_HISTOLOGY VALUES ('8070/3', 'Squamous cell carcinoma, NOS'), ('8140/3', 'Adenocarcinoma, NOS'),
    ('8500/2', 'Intraductal carcinoma, noninfiltrating'), ('8500/3', 'Infiltrating duct carcinoma'), ('8520/3', 'Lobular carcinoma');
CREATE TABLE SNOMED_MORPHOLOGY (CODE TEXT PRIMARY KEY, DESCRIPTION TEXT);
INSERT INTO SNOMED_MORPHOLOGY VALUES ('82711006', 'Infiltrating duct carcinoma'), ('35917007', 'Adenocarcinoma');
CREATE TABLE CPT (CODE TEXT PRIMARY KEY, DESCRIPTION TEXT);
INSERT INTO CPT VALUES ('19301', 'Partial mastectomy'), ('19303', 'Total mastectomy'), ('77427', 'Radiation treatment management'),
    ('96413', 'Chemotherapy administration, intravenous infusion');
CREATE TABLE HCPCS (CODE TEXT PRIMARY KEY, DESCRIPTION TEXT);
INSERT INTO HCPCS VALUES ('J9045', 'Carboplatin'), ('J9171', 'Docetaxel'), ('J9267', 'Paclitaxel'), ('J9355', 'Trastuzumab');
CREATE TABLE SNOMED_PROCEDURE (CODE TEXT PRIMARY KEY, DESCRIPTION TEXT);
INSERT INTO SNOMED_PROCEDURE VALUES ('392021009', 'Lumpectomy of breast'), ('69031006', 'Excision of breast tissue'),
    ('367336001', 'Chemotherapy'), ('108290001', 'Radiation oncology and/or radiotherapy');

-- Cancer reportability: the ICD codes of reportable cancers.
CREATE TABLE TRANS_ICD10_CDA (CODE TEXT PRIMARY KEY, DESCRIPTION TEXT);
INSERT INTO TRANS_ICD10_CDA VALUES ('C18.0', 'Malignant neoplasm of cecum'), ('C18.9', 'Malignant neoplasm of colon, unspecified'),
    ('C34.10', 'Malignant neoplasm of upper lobe, unspecified bronchus or lung'), ('C34.90', 'Malignant neoplasm of unspecified part of unspecified bronchus or lung'),
    ('C50.411', 'Malignant neoplasm of upper-outer quadrant of right female breast'), ('C50.911', 'Malignant neoplasm of unspecified site of right female breast'),
    ('C50.912', 'Malignant neoplasm of unspecified site of left female breast'), ('C61', 'Malignant neoplasm of prostate'),
    ('D05.11', 'Intraductal carcinoma in situ of right breast');
CREATE TABLE TRANS_ICD9_CDA (CODE TEXT PRIMARY KEY, DESCRIPTION TEXT);
INSERT INTO TRANS_ICD9_CDA VALUES ('153.0', 'Malignant neoplasm of hepatic flexure'), ('153.9', 'Malignant neoplasm of colon, unspecified site'),
    ('162.9', 'Malignant neoplasm of bronchus and lung, unspecified'), ('174.4', 'Malignant neoplasm of upper-outer quadrant of female breast'),
    ('174.9', 'Malignant neoplasm of breast (female), unspecified'), ('185', 'Malignant neoplasm of prostate'), ('233.0', 'Carcinoma in situ of breast');
