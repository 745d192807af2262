using Language;
using MVVMHelper;
using SQLManager.SQLDocClasses.TreeViewObjects.BaseItems;
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Media.Imaging;
using System.Xml.Serialization;
using StringProtection;

namespace SQLManager.SQLDocClasses.TreeViewObjects.RootItems
{
    [Serializable]
    public partial class CoverPageRootItem : BaseTreeViewRoot
    {
        public CoverPageRootItem() : this(string.Empty) { }
        /// <summary>
        /// Sets all text fields to empty, picks the first format in the list, stamps the current
        /// time as the creation date and starts checked. InitLanguage runs last because it reads
        /// ServerName, which must already be set.
        /// </summary>
        public CoverPageRootItem(string serverName) : base(LanguageManager.GetLanguageVariableValue(StringDecryptor.DecryptStringUTF8(""), StringDecryptor.DecryptStringUTF8("467slnMc72ZWHhMUSseyyw==")))
        {
            ProjectDescription = string.Empty;
            HeaderText = string.Empty;
            Author = string.Empty;
            Copyright = string.Empty;
            ServerName = serverName;

            DateTimeFormats = getDateTimeFormats();
            // Relies on getDateTimeFormats returning a non-empty list; index 0 is the default
            // format.
            DateTimeFormat = DateTimeFormats[0];
            CreateDate = DateTime.Now;

            IsChecked = true;

            InitLanguage();
        }

        #region Window Variables
        /// <summary>
        /// Window labels are looked up from LanguageManager on each read rather than stored.
        /// </summary>
        public string TableOfContents { get { return LanguageManager.GetLanguageVariableValue(StringDecryptor.DecryptStringUTF8(""), StringDecryptor.DecryptStringUTF8("MkN+4Je1nCAc672j5xmpgCVqkzoERaTP96ToUV8NWGk=")); } }
        public string ChooseFileButton { get { return LanguageManager.GetLanguageVariableValue(StringDecryptor.DecryptStringUTF8(""), StringDecryptor.DecryptStringUTF8("XIEHjHWV529Q3gOkE0yJDgt/VK03qdBdb8ZUFlOrlOY=")); } }
        public string ClearFileButton { get { return LanguageManager.GetLanguageVariableValue(StringDecryptor.DecryptStringUTF8(""), StringDecryptor.DecryptStringUTF8("s1koDb3TOsISVdmb7U1ihTIdzGNy7UifQ1Dc6Uj3NKg=")); } }
        #endregion

        private void InitLanguage() => RootName = string.Format(StringDecryptor.DecryptStringUTF8(""),
                                                                ServerName,
                                                                LanguageManager.GetLanguageVariableValue(StringDecryptor.DecryptStringUTF8(""), StringDecryptor.DecryptStringUTF8("467slnMc72ZWHhMUSseyyw==")));


        private string projectLogoFullPath;
        public string ProjectLogoFullPath { get { return projectLogoFullPath; } set { projectLogoFullPath = value; } }

        private BitmapImage projectLogo;
        /// <summary>
        /// Kept out of XML output; the image travels through ProjectLogoSerializedString instead.
        /// </summary>
        [XmlIgnore]
        public BitmapImage ProjectLogo
        {
            get { return projectLogo; }
            set
            {
                if (projectLogo != value)
                {
                    projectLogo = value;

                    OnPropertyChanged(() => ProjectLogo);
                }
            }
        }

        /// <summary>
        /// Byte view of the logo. Reading encodes the current image as JPEG, and writing decodes
        /// the bytes into a new BitmapImage. Null maps to null both ways, and an empty array also
        /// yields null through ConvertBitmapToBitmapImage.
        /// </summary>
        [XmlIgnore]
        public byte[] ProjectLogoSerialized
        {
            get
            {
                if (ProjectLogo == null)
                    return null;

                return getJPGFromImageControl(ProjectLogo);
            }
            set
            {
                if (value == null)
                {
                    ProjectLogo = null;
                    return;
                }

                ProjectLogo = ConvertBitmapToBitmapImage(value);
            }
        }

        /// <summary>
        /// The only logo member XML sees, under the element name ProjectLogo. No logo serializes as
        /// an empty string. On load, an empty or null string clears the logo, while any other value
        /// must be valid Base64 or FromBase64String throws.
        /// </summary>
        [XmlElement("ProjectLogo")]
        public string ProjectLogoSerializedString
        {
            get
            {
                if (ProjectLogoSerialized == null)
                    return string.Empty;

                return Convert.ToBase64String(ProjectLogoSerialized);
            }
            set
            {
                if (string.IsNullOrEmpty(value))
                {
                    ProjectLogo = null;
                    return;
                }

                ProjectLogoSerialized = Convert.FromBase64String(value);
            }
        }

        /// <summary>
        /// Wraps the image in a single BitmapFrame and saves it with the JPEG encoder into memory,
        /// returning the bytes. JPEG is lossy, so a round trip through this method may not
        /// reproduce the exact pixels.
        /// </summary>
        public byte[] getJPGFromImageControl(BitmapImage imageC)
        {
            MemoryStream memStream = new MemoryStream();
            JpegBitmapEncoder encoder = new JpegBitmapEncoder();

            encoder.Frames.Add(BitmapFrame.Create(imageC));
            encoder.Save(memStream);

            return memStream.ToArray();
        }

        /// <summary>
        /// Returns null for null or empty input. Otherwise it sets StreamSource to a MemoryStream
        /// over the bytes between BeginInit and EndInit, with Trace lines logging the byte count
        /// and each step.
        /// </summary>
        private BitmapImage ConvertBitmapToBitmapImage(byte[] bitmap)
        {
            if (bitmap == null || bitmap.Length == 0)
                return null;

            System.Diagnostics.Trace.WriteLine(string.Format(StringDecryptor.DecryptStringUTF8("UKjb4NKcZt5nxUU6Z6ZOXvCZ47jpZEtCuO7QY4XD/ywYOG0Jg5LYFw=="), bitmap.Length));

            BitmapImage bi = new BitmapImage();
            System.Diagnostics.Trace.WriteLine(StringDecryptor.DecryptStringUTF8("4lBBFmTGQFgp1yvsZVi0zKorQQJnlilsdsymVU+qAg=="));
            
            bi.BeginInit();
            System.Diagnostics.Trace.WriteLine(StringDecryptor.DecryptStringUTF8("YUgGRVFbaUeCmCxZXDdVXUMsCpcetQT9EQ0ZhOgJaA=="));

            System.IO.MemoryStream ms = new System.IO.MemoryStream(bitmap);

            bi.StreamSource = ms;
            System.Diagnostics.Trace.WriteLine(StringDecryptor.DecryptStringUTF8("KFiDCJo0DnZPDc3CT97W5ljha2ARnEMK4AY4u/kQbg=="));
            
            bi.EndInit();
            System.Diagnostics.Trace.WriteLine(StringDecryptor.DecryptStringUTF8("ZFDX/OYokvpzyXnGsxpCavytF2R12BeOxMrUt73MEw=="));

            return bi;
        }

        /// <summary>
        /// ServerName and RootName raise no change notification, so a view bound to them is not
        /// told when they are reassigned.
        /// </summary>
        private string serverName;
        public string ServerName { get { return serverName; } set { serverName = value; } }

        private string author;
        public string Author
        {
            get { return author; }
            set
            {
                if (author != value)
                {
                    author = value;

                    OnPropertyChanged(() => Author);
                }
            }
        }

        /// <summary>
        /// Not set in the constructor, so it starts false.
        /// </summary>
        private bool includeBreadcrumbs;
        public bool IncludeBreadcrumbs
        {
            get { return includeBreadcrumbs; }
            set
            {
                if (includeBreadcrumbs != value)
                {
                    includeBreadcrumbs = value;

                    OnPropertyChanged(() => IncludeBreadcrumbs);
                }
            }
        }

        private string projectDescription;
        public string ProjectDescription
        {
            get { return projectDescription; }
            set
            {
                if (projectDescription != value)
                {
                    projectDescription = value;

                    OnPropertyChanged(() => ProjectDescription);
                }
            }
        }

        private string copyright;
        public string Copyright
        {
            get { return copyright; }
            set
            {
                if (copyright != value)
                {
                    copyright = value;
                    
                    OnPropertyChanged(() => Copyright);
                }
            }
        }

        private string headerText;
        public string HeaderText
        {
            get { return headerText; }
            set
            {
                if (headerText != value)
                {
                    headerText = value;

                    OnPropertyChanged(() => HeaderText);
                }
            }
        }

        private DateTime createDate;
        public DateTime CreateDate
        {
            get { return createDate; }
            set
            {
                if (createDate != value)
                {
                    createDate = value;

                    OnPropertyChanged(() => CreateDate);
                }
            }
        }

        /// <summary>
        /// When false, CreateDateFormated ignores CreateDate and formats the current time.
        /// </summary>
        private bool isUserDate;
        public bool IsUserDate
        {
            get { return isUserDate; }
            set
            {
                if (isUserDate != value)
                {
                    isUserDate = value;

                    OnPropertyChanged(() => IsUserDate);
                }
            }
        }

        /// <summary>
        /// Not serialized, and the constructor always rebuilds the list, so a loaded file keeps
        /// only the chosen DateTimeFormat string.
        /// </summary>
        private List<string> dateTimeFormats;
        [XmlIgnore]
        public List<string> DateTimeFormats
        {
            get { return dateTimeFormats; }
            set
            {
                if (dateTimeFormats != value)
                {
                    dateTimeFormats = value;

                    OnPropertyChanged(() => DateTimeFormats);
                }
            }
        }

        private string dateTimeFormat;
        public string DateTimeFormat
        {
            get { return dateTimeFormat; }
            set
            {
                if (dateTimeFormat != value)
                {
                    dateTimeFormat = value;

                    OnPropertyChanged(() => DateTimeFormat);
                }
            }
        }

        /// <summary>
        /// Formats with DateTimeFormat: CreateDate when IsUserDate is true, otherwise DateTime.Now
        /// at the moment of reading, so the text can differ from one read to the next.
        /// </summary>
        public string CreateDateFormated
        {
            get
            {
                if (IsUserDate)
                    return CreateDate.ToString(DateTimeFormat);
                else
                    return DateTime.Now.ToString(DateTimeFormat);
            }
        }

        /// <summary>
        /// Set by InitLanguage from the server name and a language lookup.
        /// </summary>
        private string rootName;
        public string RootName { get { return rootName; } set { rootName = value; } }

        /// <summary>
        /// Returns a fresh list on each call; the second entry is built by joining two strings.
        /// </summary>
        private List<string> getDateTimeFormats()
        {
            return new List<string>() 
            {
                StringDecryptor.DecryptStringUTF8("WZpT5haeWCQ="),
                StringDecryptor.DecryptStringUTF8("YelF2hMzViI=") + StringDecryptor.DecryptStringUTF8("6BltxtmnJmKsKvxaq0AAlqkT7Sw="),
                StringDecryptor.DecryptStringUTF8("sIUGuwHQTco9KfscMIEIhkOI3+Q="),
                StringDecryptor.DecryptStringUTF8("v6UlNdJ/I68/+c0LF6/7c5isnPyEUVyyTKkac+ymfVk="),
                StringDecryptor.DecryptStringUTF8("pHWizRkG2NQ="),
                StringDecryptor.DecryptStringUTF8("P4qOam4nQiM="),
                StringDecryptor.DecryptStringUTF8("ZU5UAJit3Fk="),
                StringDecryptor.DecryptStringUTF8("ja7MWAAVRLE="),
                StringDecryptor.DecryptStringUTF8("5Gszm9teTrV8SBCBDPdYhyMgMhzudZJsdHQ="),
                StringDecryptor.DecryptStringUTF8("S2l8svrHEms=")
            };
        }

        #region Windows Commands
        /// <summary>
        /// Commands are created on first read and cached in their fields, so bindings get the same
        /// instance afterwards.
        /// </summary>
        private RelayCommand _ChooseFileCommand;
        public RelayCommand ChooseFileCommand { get { return _ChooseFileCommand ?? (_ChooseFileCommand = new RelayCommand(prop_ChooseFileCommand)); } }

        private RelayCommand _ClearFileCommand;
        /// <summary>
        /// ClearFileCommand is enabled only while a logo is set, as CanClearFile reports.
        /// </summary>
        public RelayCommand ClearFileCommand { get { return _ClearFileCommand ?? (_ClearFileCommand = new RelayCommand(prop_ClearFileCommand, CanClearFile)); } }

        /// <summary>
        /// Raised by ChooseFileCommand with this item as sender. This class neither picks nor loads
        /// the file; a subscriber has to do that and set the logo.
        /// </summary>
        public event EventHandler ChooseFileEvent;

        private void prop_ChooseFileCommand()
        {
            // Does nothing when there is no subscriber.
            if (ChooseFileEvent != null)
                ChooseFileEvent(this, new EventArgs());
        }

        /// <summary>
        /// Clearing goes through the property setter, so a change for ProjectLogo is raised.
        /// </summary>
        private void prop_ClearFileCommand() => ProjectLogo = null;

        private bool CanClearFile() => ProjectLogo != null;
        #endregion
    }
}
