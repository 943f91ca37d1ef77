/*
 * Plain mutable record for one file's validation result, holding its file name, status and error
 * count, all as strings, so the count is text rather than a number.
 */
namespace CancerCDAValidationTool
{
    class ValidationTable
    {
        private string _fileName;
        private string _validationStatus;
        private string _noOfErrors;
        public string NoOfErrors
        {
            get { return _noOfErrors; }
            set { _noOfErrors = value; }
        }
        public string ValidationStatus
        {
            get { return _validationStatus; }
            set { _validationStatus = value; }
        }
        public string FileName
        {
            get { return _fileName; }
            set { _fileName = value; }
        }
    }
}
