/*
 * Holds one entry describing a checked CDA element: where it sits (XPATH, SectionName), how it is
 * labeled, which code table or valid values apply, and what error message, type and level to
 * report. Every property is a plain get and set over its own backing field, with no checks or
 * conversion, so string values stay null until assigned.
 */
namespace CancerCDAValidationTool
{
    internal class CDAMapTable
    {
        private string _id;
        private string _xpath;
        private string _label;
        private string _labelValidation;
        private string _tableName;
        private string _validValues;
        private string _errorMessage;
        private string _errorType;
        private string _errorLevel;
        private string _display;
        private string _ignore;
        private bool _isRepeat;
        private string _valueSetOID;
        private string _sectionName;

        #region Properties
        public string ID
        {
            get { return _id; }
            set { _id = value; }
        }

        public string SectionName
        {
            get { return _sectionName; }
            set { _sectionName = value; }
        }
        /// <summary>
        /// isRepeat is the only property that is not a string; it reads false until something sets
        /// it.
        /// </summary>
        public bool isRepeat
        {
            get { return _isRepeat; }
            set { _isRepeat = value; }
        }

        public string XPATH
        {
            get { return _xpath; }
            set { _xpath = value; }
        }
        public string Label
        {
            get { return _label; }
            set { _label = value; }
        }
        public string LabelValidation
        {
            get { return _labelValidation; }
            set { _labelValidation = value; }
        }
        /// <summary>
        /// TableName holds only a name; nothing here checks that such a table exists.
        /// </summary>
        public string TableName
        {
            get { return _tableName; }
            set { _tableName = value; }
        }
        public string ValidValues
        {
            get { return _validValues; }
            set { _validValues = value; }
        }
        public string ErrorMessage
        {
            get { return _errorMessage; }
            set { _errorMessage = value; }
        }
        public string ErrorType
        {
            get { return _errorType; }
            set { _errorType = value; }
        }
        public string ErrorLevel
        {
            get { return _errorLevel; }
            set { _errorLevel = value; }
        }
        /// <summary>
        /// ValueSetOID is kept exactly as given, with no check on the identifier's format.
        /// </summary>
        public string ValueSetOID
        {
            get { return _valueSetOID; }
            set { _valueSetOID = value; }
        }
        #endregion
    }
}
