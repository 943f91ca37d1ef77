/*
 * Plain mutable holder pairing a data element string with its summary string; both properties
 * simply read and write their backing fields.
 */
namespace CancerCDAValidationTool
{
    class ReportSummary
    {
        private string _dataElement;
        private string _summary;

        public string DataElement
        {
            get { return _dataElement; }
            set { _dataElement = value; }
        }
        public string Summary
        {
            get { return _summary; }
            set { _summary = value; }
        }
    }
}
