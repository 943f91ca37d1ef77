/*
 * Copies validated CDA files and writes their Excel and XML reports into four status subfolders
 * under a report path. MoveFilesToFolders copies every file named in the four result lists into
 * its matching folder and may delete the source, while DownloadExcel writes one file's DataSet
 * report into the folder chosen by a result string. Both methods rebuild the shared _folder*
 * fields from reportPath on each call and create any missing folders, so neither relies on the
 * other having run first. GetNullFlavor turns an XPath into the path of a nullFlavor attribute and
 * reads it through _myParser.
 */
using System;
using System.Data;
using System.Windows.Forms;
using System.IO;
namespace CancerCDAValidationTool
{
    public partial class CAValidationHome : Form
    {
        /// <summary>
        /// Copies with overwrite and keeps only the file name, so two sources with the same name in
        /// one run end up as a single file: the one copied last wins. Any exception stops all
        /// remaining work, and files already copied or deleted stay that way.
        /// </summary>
        private void MoveFilesToFolders(string reportPath)
        {
            string fileName = string.Empty;
            string filePath = string.Empty;
            _folderNonProcessed = string.Empty;
            _folderErrors = string.Empty;
            _folderNoErrors = string.Empty;
            _folderWarnings = string.Empty;

            // For example, a reportPath of "D:\Out" gives "D:\Out\Errors", "D:\Out\Success" and so
            // on.
            _folderNonProcessed = reportPath + "\\Unprocessed_Files";
            _folderNoErrors = reportPath + "\\Success";
            _folderErrors = reportPath + "\\Errors";
            _folderWarnings = reportPath + "\\Warning_Info_Only";
            // Marks the stage reached so the error message can name it: 1 is folder creation, 2
            // unprocessed, 3 errors, 4 warnings and 5 success.
            int num = 1;
            try
            {
                if (System.IO.Directory.Exists(_folderNonProcessed) == false)
                {
                    System.IO.Directory.CreateDirectory(_folderNonProcessed);
                }
                if (System.IO.Directory.Exists(_folderErrors) == false)
                {
                    System.IO.Directory.CreateDirectory(_folderErrors);
                }
                if (System.IO.Directory.Exists(_folderNoErrors) == false)
                {
                    System.IO.Directory.CreateDirectory(_folderNoErrors);
                }
                if (System.IO.Directory.Exists(_folderWarnings) == false)
                {
                    System.IO.Directory.CreateDirectory(_folderWarnings);
                }

                num = 2;
                // Unprocessed files are only copied: this loop never deletes a source or clears
                // listFiles.
                foreach (string s in alUnprocessed)
                {
                    filePath = string.Empty;
                    fileName = System.IO.Path.GetFileName(s);
                    filePath = System.IO.Path.Combine(_folderNonProcessed, fileName);
                    System.IO.File.Copy(s, filePath, true);
                }
                num = 3;
                foreach (string s in alProcessedWithErrors)
                {
                    filePath = string.Empty;
                    fileName = System.IO.Path.GetFileName(s);
                    filePath = System.IO.Path.Combine(_folderErrors, fileName);
                    System.IO.File.Copy(s, filePath, true);

                    // The match on the example paths ignores case, as Windows paths do, so only
                    // these two paths escape deletion.
                    if (string.Equals(s, @"C:\RegPlus\CDAValidationPlus\IMPORTS\Example Valid Cancer CDA Message.xml", StringComparison.OrdinalIgnoreCase) || string.Equals(s, @"C:\RegPlus\CDAValidationPlus\IMPORTS\Example Cancer CDA Message with Errors.xml", StringComparison.OrdinalIgnoreCase))
                    {
                        //do not delete the example files, if users select Copy and paste the example files
                    }
                    else
                    {
                        // Sources are removed only when the MoveFiles setting is on; otherwise
                        // this loop leaves the originals in place.
                        if (Properties.Settings.Default.MoveFiles == true)
                        {
                            System.IO.File.Delete(s);
                        }

                        // The file list is cleared for every non-example file, whether or not the
                        // source was deleted.
                        listFiles.Items.Clear();
                    }
                }
                num = 4;
                foreach (string s in alProcessedWithWarnings)
                {
                    filePath = string.Empty;
                    fileName = System.IO.Path.GetFileName(s);
                    filePath = System.IO.Path.Combine(_folderWarnings, fileName);
                    System.IO.File.Copy(s, filePath, true);

                    // The warning list keeps the same two example files from being deleted.
                    if (string.Equals(s, @"C:\RegPlus\CDAValidationPlus\IMPORTS\Example Valid Cancer CDA Message.xml", StringComparison.OrdinalIgnoreCase) || string.Equals(s, @"C:\RegPlus\CDAValidationPlus\IMPORTS\Example Cancer CDA Message with Errors.xml", StringComparison.OrdinalIgnoreCase))
                    {
                        //do not delete the example files, if users select Copy and paste the example files
                    }
                    else
                    {
                        if (Properties.Settings.Default.MoveFiles == true)
                        {
                            System.IO.File.Delete(s);
                        }
                        listFiles.Items.Clear();
                    }
                }

                num = 5;
                // The success list is handled last, so a failure in an earlier list leaves these
                // files uncopied.
                foreach (string s in alProcessedNoErrors)
                {
                    filePath = string.Empty;
                    fileName = System.IO.Path.GetFileName(s);
                    filePath = System.IO.Path.Combine(_folderNoErrors, fileName);
                    System.IO.File.Copy(s, filePath, true);
                    if (string.Equals(s, @"C:\RegPlus\CDAValidationPlus\IMPORTS\Example Valid Cancer CDA Message.xml", StringComparison.OrdinalIgnoreCase) || string.Equals(s, @"C:\RegPlus\CDAValidationPlus\IMPORTS\Example Cancer CDA Message with Errors.xml", StringComparison.OrdinalIgnoreCase))
                    {
                        //do not delete the example files, if users select Copy and paste the example files
                    }
                    else
                    {
                        if (Properties.Settings.Default.MoveFiles == true)
                        {
                            System.IO.File.Delete(s);
                        }
                        listFiles.Items.Clear();
                    }
                }

            }
            catch (Exception e)
            {
                // The message ends with the stage number; for example, trace=3 means the failure
                // came while handling the error list.
                MessageBox.Show("Error in MoveFilesToFolder - " + e.ToString() + ",trace=" + num);
            }
        }

        /// <summary>
        /// Returns an empty string and examines nothing.
        /// </summary>
        private string CheckRepeatingFields()
        {
            string result = string.Empty;
            return result;
        }

        /// <summary>
        /// Returns the nullFlavor value of the element the XPath addresses, or of the element that
        /// owns the attribute when the path ends in an attribute. It returns an empty string when
        /// there is no such attribute, when the value is empty, or when any parser or substring
        /// step throws.
        /// </summary>
        private string GetNullFlavor(string _xPath)
        {
            string result = string.Empty;
            string strText = string.Empty;
            string nullFlavorXpath = string.Empty;
            string decoratedXPath = string.Empty;
            // This runs outside the try, so a null _xPath throws out of the method. A path with no
            // '/' makes the Substring calls below throw, and the catch turns that into an empty
            // result.
            int len = _xPath.Length;
            len = len - 1; //get the length of the whole xPath;
            int lastIndexof = _xPath.LastIndexOf('/'); //get the last index of '/'
            bool bIsAttribute;
            int i;
            try
            {
                decoratedXPath = _myParser.DecorateXPathWithNameSpace(_xPath, "urn");
                // The attribute test uses the namespace-decorated path, but the path arithmetic
                // below works on the plain _xPath.
                bIsAttribute = _myParser.IsAttribute(decoratedXPath);
                nullFlavorXpath = string.Empty;
                strText = _xPath.Substring(_xPath.LastIndexOf('/'), len - lastIndexof);  // get whatever that is after the last '/', xpath
                nullFlavorXpath = _xPath.Substring(0, _xPath.LastIndexOf('/'));   // get the parent node of the last node.
                // For "/a/b/@code" the path becomes "/a/b/@nullFlavor", while for "/a/b" it
                // becomes "/a/b/@nullFlavor" on b itself.
                if (bIsAttribute)     // if the last one is an attribute, append the "null flavor" xpath to Parent
                {
                    strText = "/@nullFlavor";
                    nullFlavorXpath += strText;
                }
                else
                {
                    strText = "/@nullFlavor";
                    nullFlavorXpath = _xPath + strText;
                }//end if bAttribute

                // The path is decorated again because the appended step and the rebuilt parent
                // carry no namespace prefix.
                nullFlavorXpath = _myParser.DecorateXPathWithNameSpace(nullFlavorXpath, "urn");
                i = _myParser.GetRepeats(nullFlavorXpath);
                // A repeat count of 0 means no node matched, so the marker is used and later
                // mapped to empty. A missing attribute and an empty one therefore give the same
                // result.
                if (i == 0)
                {
                    result = "*INVALID*";

                }
                else
                {
                    // Only the first match is read when several nodes repeat.
                    result = _myParser.GetValue(nullFlavorXpath, 1);

                }
                if (((result.Length >= 1) && (result != "")) && result != "*INVALID*")
                {
                    return result;

                }
                else
                {
                    result = string.Empty;
                    return result;

                }//if null flavor has some value
            }
            catch (Exception)
            {
                // Returns result as it stood when the exception was thrown, which is empty if the
                // failure came before the parser supplied a value.
                return result;
            }

        }//end getnullflavor

        /// <summary>
        /// Writes the report as both an Excel workbook and an XML file into the folder matching
        /// result. Any result other than "error", "noerror" or "warning" writes nothing and raises
        /// no message.
        /// </summary>
        private void DownloadExcel(DataSet dsExcelSource, string fileName, int numErrors, string reportPath, string result)
        {
            // fileName must contain a '.'; without one, Substring throws
            // ArgumentOutOfRangeException to the caller, because this line is outside any try.
            string rootFileName = fileName.Substring(0, fileName.LastIndexOf('.'));
            _folderNonProcessed = string.Empty;
            _folderErrors = string.Empty;
            _folderNoErrors = string.Empty;
            _folderWarnings = string.Empty;

            _folderNonProcessed = reportPath + "\\Unprocessed_Files";
            _folderNoErrors = reportPath + "\\Success";
            _folderErrors = reportPath + "\\Errors";
            _folderWarnings = reportPath + "\\Warning_Info_Only";

            try
            {//create all the sub folders
                if (System.IO.Directory.Exists(_folderNonProcessed) == false) System.IO.Directory.CreateDirectory(_folderNonProcessed);
                if (System.IO.Directory.Exists(_folderErrors) == false) System.IO.Directory.CreateDirectory(_folderErrors);
                if (System.IO.Directory.Exists(_folderNoErrors) == false) System.IO.Directory.CreateDirectory(_folderNoErrors);
                if (System.IO.Directory.Exists(_folderWarnings) == false) System.IO.Directory.CreateDirectory(_folderWarnings);
            }
            catch (Exception e)
            {
                // Folder creation failures go to the caller as a new exception, while report write
                // failures below are only shown in a message box.
                throw new Exception("Cannot create subfolders inside the Report folder. Error -" + e.Message);
            }
            rootFileName += "_Report.xlsx";
            string sPath = string.Empty;
            string xmlReport = rootFileName;
            // For example, "abc.xml" gives "abc_Report.xlsx" and "abc_XMLReport.xml".
            xmlReport = xmlReport.Replace("_Report.xlsx", "_") + "XMLReport.xml";

            try
            {
                // The comparison is exact and case-sensitive, so "Error" matches none of the
                // branches.
                if (result == "error")
                {
                    //if Excel report exists - delete it and regenerate it with  latest data
                    if (File.Exists(System.IO.Path.Combine(_folderErrors, rootFileName)))
                    {
                        // Only the workbook is removed beforehand. DataSet.WriteXml with a path
                        // replaces an existing file of that name anyway.
                        File.Delete(System.IO.Path.Combine(_folderErrors, rootFileName));
                    }
                    //write excel report
                    CreateExcelFile.CreateExcelDocument(dsExcelSource, System.IO.Path.Combine(_folderErrors, rootFileName));
                    //write xml report
                    dsExcelSource.WriteXml(System.IO.Path.Combine(_folderErrors, xmlReport));
                }
                else if (result == "noerror")
                {
                    //if exists - delete it and regenerate it with  latest data
                    if (File.Exists(System.IO.Path.Combine(_folderNoErrors, rootFileName)))
                    {
                        File.Delete(System.IO.Path.Combine(_folderNoErrors, rootFileName));
                    }
                    //write excel report
                    CreateExcelFile.CreateExcelDocument(dsExcelSource, System.IO.Path.Combine(_folderNoErrors, rootFileName));
                    //write xml report
                    dsExcelSource.WriteXml(System.IO.Path.Combine(_folderNoErrors, xmlReport));
                }
                else if (result == "warning")
                {
                    //if exists - delete it and regenerate it with  latest data
                    if (File.Exists(System.IO.Path.Combine(_folderWarnings, rootFileName)))
                    {
                        File.Delete(System.IO.Path.Combine(_folderWarnings, rootFileName));
                    }
                    //write excel report
                    CreateExcelFile.CreateExcelDocument(dsExcelSource, System.IO.Path.Combine(_folderWarnings, rootFileName));
                    //write xml report
                    dsExcelSource.WriteXml(System.IO.Path.Combine(_folderWarnings, xmlReport));

                }
            }
            catch (Exception e)
            {
                // If the workbook was written but WriteXml then failed, the folder keeps the new
                // Excel report without its matching XML report.
                MessageBox.Show("Couldn't create Excel file.\r\nException: " + e.Message);
            }
        }
    }
}
