using System.Runtime.CompilerServices;
using SQLManager.SQLDocClasses.Objects;

namespace SQLManager.DocGenClasses {
    /// <summary>
    /// Settings for Word export. Setters raise change notifications only when the value actually
    /// differs.
    /// </summary>
    public class WordSettingsModel : NotifyPropertyClass {
        private string 動;
        private bool 勖;
        public string FileName { get => 動; set { if (動 != value) { 動 = value; this.OnPropertyChanged(() => FileName); } } }
        public bool UseTimeStamp { get => 勖; set { if (勖 != value) { 勖 = value; this.OnPropertyChanged(() => UseTimeStamp); } } }
    }
}
