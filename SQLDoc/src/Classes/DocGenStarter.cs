using System;
using System.Diagnostics;
using System.IO;
using LanverixBaseLib;
using SQLManager.Classes;
using SQLManager.DocGenClasses;
using SQLManager.SQLDocClasses.TreeViewObjects.RootItems;

namespace SQLDoc.Classes
{
    /// <summary>
    /// Hands a selection to the generator (DocGen.exe beside the app) and waits for it
    /// </summary>
    public static class DocGenStarter
    {
        public static string DocGenPath
        {
            get { return Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "DocGen.exe"); }
        }

        /// <summary>
        /// Writes the project, parameter and cover page files into a new folder and runs DocGen on
        /// them; returns its exit code and what it wrote to its error output
        /// </summary>
        public static int Start(ServerRootItem server, CoverPageRootItem coverPage, DocGenParameterModel parameters, out string errors)
        {
            string folder = Path.Combine(Path.GetTempPath(), "SQLDoc-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            string projectFile = Path.Combine(folder, "project.xml");
            string parametersFile = Path.Combine(folder, "parameters.xml");
            string coverPageFile = Path.Combine(folder, "coverpage.xml");

            var project = new ProjectFile();
            project.Items.Add(new ProjectItem(server));
            project.Save(projectFile);
            File.WriteAllText(parametersFile, Serializator.Serialize(parameters));
            File.WriteAllText(coverPageFile, Serializator.Serialize(coverPage));

            var start = new ProcessStartInfo(DocGenPath, string.Format("\"{0}\" \"{1}\" \"{2}\"", projectFile, parametersFile, coverPageFile))
            {
                UseShellExecute = false,
                CreateNoWindow = true,
                RedirectStandardError = true
            };
            using (var process = Process.Start(start))
            {
                errors = process.StandardError.ReadToEnd();
                process.WaitForExit();
                Directory.Delete(folder, true);
                return process.ExitCode;
            }
        }
    }
}
