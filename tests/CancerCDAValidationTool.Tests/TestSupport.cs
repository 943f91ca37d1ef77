using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace CancerCDAValidationTool.Tests
{
    /// <summary>
    /// Runs the program's own paths on documents written for a test and reads back what a user
    /// would see: the reports, the console, the windows and the message boxes.
    /// </summary>
    internal static class TestSupport
    {
        public static string NewFolder()
        {
            string folder = Path.Combine(Path.GetTempPath(), "cdatests", Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            return folder;
        }

        public static string Sample(string name)
        {
            return File.ReadAllText(Path.Combine(Path.GetDirectoryName(typeof(TestSupport).Assembly.Location), "Samples", name + ".xml"));
        }

        public static string Valid { get { return Sample("MU2 Valid Cancer CDA Document"); } }

        /// <summary>Replaces each old text (which must be there) by the new text that follows it.</summary>
        public static string Edit(string xml, params string[] pairs)
        {
            for (int i = 0; i < pairs.Length; i += 2)
            {
                Assert.Contains(pairs[i], xml);
                xml = xml.Replace(pairs[i], pairs[i + 1]);
            }
            return xml;
        }

        public static string Write(string folder, string name, string xml)
        {
            string path = Path.Combine(folder, name);
            File.WriteAllText(path, xml);
            return path;
        }

        public static string RunMain(params string[] args)
        {
            TextWriter console = Console.Out;
            StringWriter output = new StringWriter();
            Console.SetOut(output);
            try
            {
                typeof(Program).GetMethod("Main", BindingFlags.Static | BindingFlags.NonPublic).Invoke(null, new object[] { args });
            }
            finally
            {
                Console.SetOut(console);
            }
            return output.ToString();
        }

        /// <summary>
        /// Validates one document as the command line does (Program.validate) and returns its
        /// XML report with the name of the report folder it landed in.
        /// </summary>
        public static DataSet Validate(string xml, out string resultFolder)
        {
            string reports = NewFolder();
            string document = Write(NewFolder(), "document.xml", xml);
            Program.validate(document, reports);
            string report = Directory.GetFiles(reports, "*_XMLReport.xml", SearchOption.AllDirectories).Single();
            resultFolder = Path.GetFileName(Path.GetDirectoryName(report));
            DataSet ds = new DataSet();
            ds.ReadXml(report);
            return ds;
        }

        public static DataSet Validate(string xml)
        {
            string resultFolder;
            return Validate(xml, out resultFolder);
        }

        /// <summary>The findings of a report, each as "type|data element|message|level".</summary>
        public static List<string> Findings(DataSet report)
        {
            List<string> findings = new List<string>();
            if (report.Tables.Contains("ErrorReport"))
                foreach (DataRow row in report.Tables["ErrorReport"].Rows)
                    findings.Add(row["Error Type"] + "|" + row["Data Element"] + "|" + row["Error Message"] + "|" + row["Error Level"]);
            return findings;
        }

        public static T Field<T>(object owner, string name)
        {
            return (T)owner.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(owner);
        }

        /// <summary>Runs the action and closes every message box it shows, returning their texts.</summary>
        public static List<string> MessagesOf(Action action)
        {
            List<string> messages = new List<string>();
            Timer timer = new Timer { Interval = 100 };
            timer.Tick += delegate
            {
                foreach (Form form in Application.OpenForms.Cast<Form>().ToList())
                {
                    FieldInfo text = form.GetType().GetField("msgbox_text", BindingFlags.Instance | BindingFlags.NonPublic);
                    if (text != null)
                    {
                        messages.Add((string)text.GetValue(form));
                        form.Close();
                    }
                }
            };
            timer.Start();
            try
            {
                action();
            }
            finally
            {
                timer.Stop();
                timer.Dispose();
            }
            return messages;
        }

        public static T OpenForm<T>(Func<T, bool> match) where T : Form
        {
            return Application.OpenForms.OfType<T>().Single(match);
        }

        public static void CloseOtherForms()
        {
            foreach (Form form in Application.OpenForms.Cast<Form>().ToList())
                form.Close();
        }

        /// <summary>
        /// Makes the install layout of the window's fixed C:\RegPlus\CDAValidationPlus folders in a
        /// new working folder, as start.sh does, and makes it the current folder. Returns the
        /// folder that stands for C:\RegPlus\CDAValidationPlus.
        /// </summary>
        public static string InstallLayout(params string[] samples)
        {
            string work = NewFolder();
            string root = Path.Combine(work, "C:", "RegPlus", "CDAValidationPlus");
            foreach (string folder in new[] { "IMPORTS/Samples", "Reports/Errors", "Reports/Success", "Reports/Warning_Info_Only", "Reports/Unprocessed_Files" })
            {
                Directory.CreateDirectory(Path.Combine(root, folder));
                Process.Start("ln", "-sfn \"" + Path.Combine(root, folder) + "\" \"" + Path.Combine(work, @"C:\RegPlus\CDAValidationPlus\" + folder.Replace('/', '\\')) + "\"").WaitForExit();
            }
            foreach (string sample in samples)
                Write(Path.Combine(root, "IMPORTS", "Samples"), sample + ".xml", Sample(sample));
            Environment.CurrentDirectory = work;
            return root;
        }
    }
}
