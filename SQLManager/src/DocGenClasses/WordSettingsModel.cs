/*
 * Holds the options for Word output as bindable properties that notify only on a real change.
 * There is no constructor that sets defaults, so FileName starts as null and UseTimeStamp starts
 * as false.
 */
using System.Runtime.CompilerServices;
using SQLManager.SQLDocClasses.Objects;

namespace SQLManager.DocGenClasses {
    public class WordSettingsModel : NotifyPropertyClass {
        private string fileName;
        private bool useTimeStamp;
        public string FileName { get => fileName; set { if (fileName != value) { fileName = value; this.OnPropertyChanged(() => FileName); } } }
        public bool UseTimeStamp { get => useTimeStamp; set { if (useTimeStamp != value) { useTimeStamp = value; this.OnPropertyChanged(() => UseTimeStamp); } } }
    }
}
