using SQLManager.Enums;
using SQLManager.SQLDocClasses.Objects;
using SQLManager.Styles;

namespace SQLManager.DocGenClasses {
    /// <summary>
    /// What to generate and where: one output kind (HTML, Word or PDF), its settings, the output
    /// folder and the document style. The app writes it for the generator.
    /// </summary>
    public class DocGenParameterModel : NotifyPropertyClass {
        private bool isHTML;
        private bool isDOC;
        private bool isPDF;
        private string outputFolder;

        public DocGenParameterModel() {
            HTMLSettings = new HTMLSettingsModel();
            WordSettings = new WordSettingsModel();
            PDFSettings = new WordSettingsModel();
            Style = new DocumentStyle();
            OutputFolder = string.Empty;
            IsHTML = true;
        }

        /// <summary>
        /// Choosing one output kind clears the others
        /// </summary>
        public bool IsHTML { get => isHTML; set { if (isHTML != value) { isHTML = value; OnPropertyChanged(() => IsHTML); if (value) { IsDOC = false; IsPDF = false; } } } }
        public bool IsDOC { get => isDOC; set { if (isDOC != value) { isDOC = value; OnPropertyChanged(() => IsDOC); if (value) { IsHTML = false; IsPDF = false; } } } }
        public bool IsPDF { get => isPDF; set { if (isPDF != value) { isPDF = value; OnPropertyChanged(() => IsPDF); if (value) { IsHTML = false; IsDOC = false; } } } }
        public string OutputFolder { get => outputFolder; set { if (outputFolder != value) { outputFolder = value; OnPropertyChanged(() => OutputFolder); } } }

        public HTMLSettingsModel HTMLSettings { get; set; }
        public WordSettingsModel WordSettings { get; set; }
        /// <summary>
        /// The PDF is converted from a Word document: a file name and whether a time stamp is added
        /// </summary>
        public WordSettingsModel PDFSettings { get; set; }
        public DocumentStyle Style { get; set; }

        /// <summary>
        /// The generator to run: HTML with or without frames, or Word (also for a PDF)
        /// </summary>
        public EConvertTypes ConvertType {
            get {
                if (IsHTML) return HTMLSettings.UseFrames ? EConvertTypes.HTMLUseFrame : EConvertTypes.HTMLNoFrame;
                return IsDOC || IsPDF ? EConvertTypes.Word : EConvertTypes.Unknown;
            }
        }
    }
}
