using System.Runtime.CompilerServices;
using SQLManager.SQLDocClasses.Objects;

namespace SQLManager.DocGenClasses {
    /// <summary>
    /// Settings for HTML export. Change notifications fire only on real value changes.
    /// </summary>
    public class HTMLSettingsModel : NotifyPropertyClass {
        private string 勜;
        private bool 勝;
        private bool 勞;

        public HTMLSettingsModel() => ResetProperties();

        public string SubFolder { get => 勜; set { if (勜 != value) { 勜 = value; this.OnPropertyChanged(() => SubFolder); } } }
        public bool UseFrames { get => 勝; set { if (勝 != value) { 勝 = value; this.OnPropertyChanged(() => UseFrames); } } }
        public bool UseTimeStamp { get => 勞; set { if (勞 != value) { 勞 = value; this.OnPropertyChanged(() => UseTimeStamp); } } }

        /// <summary>
        /// Defaults are no subfolder, frames on and no timestamp. The assignments run through the
        /// setters, so notifications fire during construction.
        /// </summary>
        private void ResetProperties() {
            SubFolder = string.Empty;
            UseFrames = true;
            UseTimeStamp = false;
        }
    }
}
