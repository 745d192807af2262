/*
 * Holds the options for HTML documentation output as bindable properties. Each setter raises a
 * change notification only when the new value differs. The constructor sets the defaults through
 * those same setters.
 */
using System.Runtime.CompilerServices;
using SQLManager.SQLDocClasses.Objects;

namespace SQLManager.DocGenClasses {
    public class HTMLSettingsModel : NotifyPropertyClass {
        private string subFolder;
        private bool useFrames;
        private bool useTimeStamp;

        public HTMLSettingsModel() => ResetProperties();

        public string SubFolder { get => subFolder; set { if (subFolder != value) { subFolder = value; this.OnPropertyChanged(() => SubFolder); } } }
        public bool UseFrames { get => useFrames; set { if (useFrames != value) { useFrames = value; this.OnPropertyChanged(() => UseFrames); } } }
        public bool UseTimeStamp { get => useTimeStamp; set { if (useTimeStamp != value) { useTimeStamp = value; this.OnPropertyChanged(() => UseTimeStamp); } } }

        /// <summary>
        /// Sets the defaults: an empty subfolder, frames on and no timestamp. Because the setters
        /// are used, SubFolder changes from null to empty and UseFrames from false to true, and
        /// both raise notifications.
        /// </summary>
        private void ResetProperties() {
            SubFolder = string.Empty;
            UseFrames = true;
            UseTimeStamp = false;
        }
    }
}
