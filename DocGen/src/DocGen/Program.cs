/*
 * Runs the generator process and maps any outcome to an ExitCodes value that becomes the process
 * exit code. One argument equal to LicenseHelperArgument hands control to LicenseHost. Three
 * arguments name the project, parameters and cover page files. The project's first item supplies
 * the server tree, GetDocumentTree cuts it down unless the licence qualifies, and Generate
 * dispatches on ConvertType to an HTML folder or a Word document. That document can then go
 * through ConvertToPdf. Every exception is written to standard error and turned into
 * ExitCodes.Error, which SQLDoc's DocGenStarter reads together with that error text.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using DocGen.Enums;
using DocGen.Generators.Html;
using DocGen.Generators.Word;
using DocGen.License;
using LanverixBaseLib;
using SQLManager.Classes;
using SQLManager.DocGenClasses;
using SQLManager.Enums;
using SQLManager.License;
using SQLManager.SQLDocClasses.TreeViewObjects.RootItems;

namespace DocGen
{
    /// <summary>
    /// The generator's start: "DocGen project parameters coverpage" writes the documentation of the
    /// project's selection; "DocGen" with the licence-helper argument hosts the licence service
    /// until it is finished.
    /// </summary>
    internal static class Program
    {
        /// <summary>
        /// The argument the app's GlobalLic starts the licence helper with
        /// </summary>
        internal static readonly string LicenseHelperArgument = StringProtection.StringDecryptor.DecryptStringUTF8("R0c=");

        /// <summary>
        /// The program that converts the Word document into a PDF
        /// </summary>
        internal const string PdfConverter = "soffice";

        [STAThread]
        private static int Main(string[] args)
        {
            // The enum's value is the process exit code that DocGenStarter.Start returns to the
            // app.
            return (int)Run(args);
        }

        internal static ExitCodes Run(string[] args)
        {
            try
            {
                // Only an exact match of the single argument starts the licence host; any other
                // single argument gets the usage message.
                if (args.Length == 1 && args[0] == LicenseHelperArgument)
                    return LicenseHost.Run();
                if (args.Length != 3)
                {
                    Console.Error.WriteLine("Usage: DocGen <project file> <parameters file> <cover page file>, or DocGen <licence-helper argument>");
                    return ExitCodes.Error;
                }

                // Only the first project item is documented; an empty item list makes First throw,
                // which ends as ExitCodes.Error.
                ServerRootItem server = ProjectFile.Open(args[0]).Items.First().Server;
                var parameters = Serializator.Deserialize<DocGenParameterModel>(File.ReadAllText(args[1]));
                var coverPage = Serializator.Deserialize<CoverPageRootItem>(File.ReadAllText(args[2]));
                Generate(GetDocumentTree(server, new LicenseChecker()), coverPage, parameters);
                return ExitCodes.Success;
            }
            catch (Exception e)
            {
                Console.Error.WriteLine(e.Message);
                return ExitCodes.Error;
            }
        }

        /// <summary>
        /// The tree to document: as selected with a valid licence, else the limited one
        /// </summary>
        internal static ServerRootItem GetDocumentTree(ServerRootItem server, LicenseChecker checker)
        {
            // Only Version and DeveloperVersion count as licensed; every other licence state gets
            // Limiter's reduced tree.
            bool licensed = checker.LicenseInfo == eSQLDocLicenseInfo.Version || checker.LicenseInfo == eSQLDocLicenseInfo.DeveloperVersion;
            return licensed ? server : Limiter.GetLimitedServerRootItem(server);
        }

        private static string withTimeStamp(string name, bool useTimeStamp)
        {
            // Appends an underscore, an eight-digit date, another underscore and a six-digit
            // 24-hour time from the local clock, so repeated runs do not overwrite each other.
            return useTimeStamp ? name + DateTime.Now.ToString("_yyyyMMdd_HHmmss") : name;
        }

        internal static void Generate(ServerRootItem server, CoverPageRootItem coverPage, DocGenParameterModel parameters)
        {
            switch (parameters.ConvertType)
            {
                case EConvertTypes.HTMLUseFrame:
                case EConvertTypes.HTMLNoFrame:
                    // Both HTML kinds use the same folder; HtmlGenerator reads the frame choice
                    // from parameters itself.
                    string folder = Path.Combine(parameters.OutputFolder, withTimeStamp(parameters.HTMLSettings.SubFolder, parameters.HTMLSettings.UseTimeStamp));
                    new HtmlGenerator(server, coverPage, parameters, folder).Generate();
                    break;
                case EConvertTypes.Word:
                    // With IsPDF, the PDF settings name the intermediate .docx, so the PDF ends up
                    // with the same base name.
                    var settings = parameters.IsPDF ? parameters.PDFSettings : parameters.WordSettings;
                    string document = Path.Combine(parameters.OutputFolder, withTimeStamp(settings.FileName, settings.UseTimeStamp) + ".docx");
                    WordGenerator.Generate(server, coverPage, parameters, document);
                    if (parameters.IsPDF)
                        ConvertToPdf(document);
                    break;
                default:
                    // Reaches Run's catch, so an unset output kind exits with ExitCodes.Error.
                    throw new ArgumentException("No output kind is chosen");
            }
        }

        /// <summary>
        /// Converts the Word document into a PDF beside it and removes the Word document
        /// </summary>
        internal static void ConvertToPdf(string document)
        {
            // The output directory is the document's own full directory, so the PDF is written
            // beside the .docx.
            var start = new ProcessStartInfo(PdfConverter, string.Format("--headless --convert-to pdf --outdir \"{0}\" \"{1}\"", Path.GetDirectoryName(Path.GetFullPath(document)), document))
            {
                UseShellExecute = false,
                CreateNoWindow = true
            };
            using (var process = Process.Start(start))
            {
                // Waits without a time limit; a non-zero exit throws before the delete, so the
                // .docx stays in place.
                process.WaitForExit();
                if (process.ExitCode != 0)
                    throw new InvalidOperationException(PdfConverter + " could not convert " + document);
            }
            File.Delete(document);
        }
    }
}
