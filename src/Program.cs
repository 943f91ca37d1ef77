/*
 * Runs either as a command-line batch validator or as a Windows Forms app, depending on whether
 * arguments are given. With arguments, it reads three name=value arguments (command, import path,
 * reports path), attaches to the parent console, and validates one .xml file or every file in a
 * folder. Each file goes through validate, which builds a fresh CAValidationHome, checks the XML,
 * loads it into the parser and runs MU2 or MU3 validation into the reports path. Failures are
 * printed and appended to Log\Error.log beside the executable. Without arguments, the
 * CAValidationHome form opens.
 */
using System;
using System.Windows.Forms;
using System.IO;
using System.Runtime.InteropServices;

namespace CancerCDAValidationTool
{
    static class Program
    {

        [DllImport("kernel32", SetLastError = true)]
        static extern bool AttachConsole(int dwProcessId);

        [DllImport("kernel32.dll")]
        public static extern int FreeConsole();

        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        [STAThread]
        static void Main(string[] args)
        {
            if (args.Length > 0)
            {
                // Each argument is split on its first '=' only, so "import=C:\a=b.xml" yields
                // "C:\a=b.xml"; an argument with no '=', or fewer than three arguments, throws
                // here before any console is attached.
                string command = args[0].Split(new[] { '=' }, 2)[1];
                string import = args[1].Split(new[] { '=' }, 2)[1];
                string reportsPath = args[2].Split(new[] { '=' }, 2)[1];

                if (!Directory.Exists(reportsPath))
                {
                    // -1 attaches to the parent process's console, so Console output shows in the
                    // shell that launched this windowed executable.
                    AttachConsole(-1);
                    Console.WriteLine("Reports path does not exist. Supplied Reports path = " + reportsPath);
                    Program.FreeConsole();
                    return;
                }
                // An import with the extension ".xml" counts as a single file, so "report.xml" goes
                // here and any other path is taken as a folder.
                if (Path.GetExtension(import).ToLower() == ".xml")   //Validate Single File
                {
                    AttachConsole(-1);
                    Console.WriteLine("Processing file: " + import);
                    try
                    {
                        validate(import, reportsPath);
                        Console.WriteLine("Processed file: " + import);
                    }
                    catch (Exception ex)
                    {
                        Console.WriteLine("Error processing file: " + import + ", message =" + ex.Message);
                        // The log path is the executable's folder plus Log\Error.log.
                        string logPath = Path.GetDirectoryName(Application.ExecutablePath) + @"\Log\Error.log";
                        Logger.Write(logPath, "Error processing file: " + import + ", message =" + ex.Message);
                    }

                    // Sends an Enter keystroke to the focused window once processing ends.
                    SendKeys.SendWait("{ENTER}");

                }
                else
                {
                    try
                    {
                        // The command argument is not checked in the single-file branch above,
                        // only in this folder branch.
                        if (!Directory.Exists(import))
                        {
                            AttachConsole(-1);
                            Console.WriteLine("Import path does not exist. Supplied Import path = " + import);
                            Program.FreeConsole();
                            return;
                        }
                        // Lists only the folder's top-level files, of any extension; each one is
                        // passed to validate.
                        string[] files = Directory.GetFiles(import);

                        AttachConsole(-1);

                        // Compared case-insensitively; any other command processes no files and
                        // prints nothing more.
                        if (command.ToLower() == "validate")
                        {
                            foreach (string file in files)
                            {
                                Console.WriteLine("Processing file: " + file);
                                try
                                {
                                    validate(file, reportsPath);
                                }
                                catch (Exception ex)
                                {
                                    Console.WriteLine("Error processing file: " + file + ", message =" + ex.Message);
                                    string logPath = Path.GetDirectoryName(Application.ExecutablePath) + @"\Log\Error.log";
                                    Logger.Write(logPath, "Error processing file: " + file + ", message =" + ex.Message);
                                    // Skips the "Processed file" line, so a failed file reports
                                    // only its error and the loop moves on.
                                    continue;
                                }
                                Console.WriteLine("Processed file: " + file);
                            }
                            SendKeys.SendWait("{ENTER}");
                        }
                    }
                    catch (Exception ex)
                    {
                        Console.WriteLine("Error : " + ex.Message);
                        string logPath = Path.GetDirectoryName(Application.ExecutablePath) + @"\Log\Error.log";
                        Logger.Write(logPath, "Error : " + ex.Message);
                    }
                }
                // Detaches from the console after either branch finishes.
                Program.FreeConsole();
            }
            else
            {
                Application.EnableVisualStyles();
                Application.SetCompatibleTextRenderingDefault(false);
                Application.Run(new CAValidationHome());
            }
        }

        /// <summary>
        /// Validates one file end to end: a missing file prints a skip message, XML that fails
        /// IsValidXML is dropped silently, and exceptions propagate to Main's handlers.
        /// </summary>
        public static void validate(string file, string ReportsPath)
        {
            CAValidationHome caValHome = new CAValidationHome();

            //open and read the file
            if (File.Exists(file))
            {
                using (StreamReader sr = new StreamReader(file))
                {
                    string xml = sr.ReadToEnd();

                    if (caValHome.IsValidXML(xml))
                    {
                        caValHome._myParser.ReadXML(xml);
                        // Called after ReadXML has loaded the parser, and before the validation
                        // tables are initialized.
                        string ValidationType = caValHome.CheckValidationType();

                        caValHome.InitializeCommonValidationTables();

                        // A type other than "MU2" or "MU3" produces no report and no message.
                        if (ValidationType == "MU2")
                        {
                            caValHome.validateMU2Xml(xml, file, ReportsPath);
                        }
                        else if (ValidationType == "MU3")
                        {
                            caValHome.validateMU3Xml(xml, file, ReportsPath);
                        }
                    }
                }
            }
            else
            {
                Console.WriteLine(file + " does not exist; skipping.");
            }
        }
    }
}
