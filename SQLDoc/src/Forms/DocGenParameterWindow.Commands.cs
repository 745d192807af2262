/*
 * Lets the user pick, create, update and delete document styles and start the run. Assigning
 * Styles selects the first style. SelectedStyle then copies the chosen style into Parameters and
 * loads it into every style input control that exists. Each change to the style list saves the
 * whole StyleManager to StylesFileName through saveStyles and then reselects a style.
 * StartDocumentation copies each output kind's settings into Parameters and sets DialogResult,
 * which ends the dialog.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using LanverixBaseLib;
using SQLDoc.Classes.Settings;
using SQLDoc.Interfaces;
using SQLManager.Styles;

namespace SQLDoc.Forms
{
    /// <summary>
    /// The output folder, the start and the document styles: choose, create, update and delete
    /// </summary>
    public partial class DocGenParameterWindow
    {
        private StyleManager styles;
        private DocumentStyle selectedStyle;

        public StyleManager Styles
        {
            get { return styles; }
            set
            {
                styles = value;
                OnPropertyChanged(() => StyleList);
                // The first style is selected at once; an empty list makes First throw, and a null
                // value throws before that.
                SelectedStyle = styles.Styles.First();
            }
        }

        public List<DocumentStyle> StyleList
        {
            // A new list on each read, and an empty one while no StyleManager is set.
            get { return styles == null ? new List<DocumentStyle>() : styles.Styles.ToList(); }
        }

        /// <summary>
        /// The style the document gets; its values fill the style input controls
        /// </summary>
        public DocumentStyle SelectedStyle
        {
            get { return selectedStyle; }
            set
            {
                selectedStyle = value;
                // A null selection leaves Parameters.Style and the inputs as they were, but still
                // raises the change notice.
                if (value != null)
                {
                    Parameters.Style = value;
                    foreach (var input in styleInputs)
                        input.LoadData(value);
                }
                OnPropertyChanged(() => SelectedStyle);
            }
        }

        private IEnumerable<IStyleInputControl> styleInputs
        {
            // Any of the five controls that is still null is skipped, so loading and saving work
            // on the controls that exist.
            get { return new IStyleInputControl[] { coverTitleInput, coverSubTitleInput, treeElementInput, tableHeaderInput, cellLinkInput }.Where(x => x != null); }
        }

        private void BrowseOutputFolder()
        {
            // Cancelling keeps the current output folder.
            using (var dialog = new System.Windows.Forms.FolderBrowserDialog { SelectedPath = Parameters.OutputFolder })
                if (dialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                    Parameters.OutputFolder = dialog.SelectedPath;
        }

        /// <summary>
        /// Takes the settings of the output kind's control into the parameters and closes the window
        /// </summary>
        private void StartDocumentation()
        {
            // The HTML settings object is taken as a whole, while Word and PDF take only file name
            // and time-stamp flag into their existing objects.
            Parameters.HTMLSettings = HTMLSettingsControl.HTMLSettings;
            Parameters.WordSettings.FileName = DOCSettingsControl.FileName;
            Parameters.WordSettings.UseTimeStamp = DOCSettingsControl.UseTimeStamp;
            Parameters.PDFSettings.FileName = PDFSettingsControl.FileName;
            Parameters.PDFSettings.UseTimeStamp = PDFSettingsControl.UseTimeStamp;
            Parameters.Style = SelectedStyle;
            // Setting DialogResult closes a window shown with ShowDialog, and the caller sees
            // true.
            DialogResult = true;
        }

        private void Cancel()
        {
            DialogResult = false;
        }

        private void saveStyles()
        {
            SettingsManager.Save(Styles, StylesFileName);
            OnPropertyChanged(() => StyleList);
        }

        private void NewStyle()
        {
            // The search starts at the style count and counts up while Create returns null: with 3
            // styles and "Style 3" taken, it tries "Style 4".
            int number = Styles.Styles.Count;
            DocumentStyle style;
            while ((style = Styles.Create("Style " + number)) == null)
                number++;
            saveStyles();
            SelectedStyle = style;
        }

        /// <summary>
        /// Writes the style input controls' values into the selected user style
        /// </summary>
        private void UpdateStyle()
        {
            // The serialize round trip gives an independent copy, so a refused update leaves the
            // selected style untouched.
            var style = Serializator.Deserialize<DocumentStyle>(Serializator.Serialize(SelectedStyle));
            foreach (var input in styleInputs)
                input.SaveData(style);
            // When Update refuses, nothing is saved and the selection stays.
            if (!Styles.Update(style))
            {
                MessageBox.Show(this, "The system style cannot be changed; create a new style first.", Title);
                return;
            }
            saveStyles();
            SelectedStyle = style;
        }

        /// <summary>
        /// Deletes the selected user style
        /// </summary>
        private void StyleManager()
        {
            // When Delete refuses, nothing is saved and the selection stays.
            if (Styles.Delete(SelectedStyle.Name))
            {
                saveStyles();
                // After a deletion the first remaining style becomes selected.
                SelectedStyle = Styles.Styles.First();
            }
        }
    }
}
