namespace SQLManager {
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    public class BasicImages {
        #region variables

        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;

        #endregion variables

        #region Constructors and Destructors
        
        internal BasicImages() {
        }

        #endregion Constructors and Destructors

        #region Properties

        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager(global::StringProtection.StringDecryptor.DecryptStringUTF8("xiXIwuBdzY78tbZmynCuqYoQfCHlvPd+Tg=="), typeof(BasicImages).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        
        public static System.Drawing.Bitmap Database {
            get {
                object obj = ResourceManager.GetObject(global::StringProtection.StringDecryptor.DecryptStringUTF8("kac0hFV/hoNt"), resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap DBUpdate {
            get {
                object obj = ResourceManager.GetObject(global::StringProtection.StringDecryptor.DecryptStringUTF8("AYfBteEtw7ma"), resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap DBUpdate_16 {
            get {
                object obj = ResourceManager.GetObject(global::StringProtection.StringDecryptor.DecryptStringUTF8("cBriQt1qMrq9SACgt72rMASHOBQNR6YpKixKYwOh7Z4VSK9AqKfLty0sCj+toyOn"), resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap DbUpdate_32 {
            get {
                object obj = ResourceManager.GetObject(global::StringProtection.StringDecryptor.DecryptStringUTF8("cBriQt1qMrq9SACgt72rMASHOBQNR6YpKixKYwOh7Z79E2l3oqQLiTcAm7pHnl70YEqFrLi5bFqdMQ=="), resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap Default {
            get {
                object obj = ResourceManager.GetObject(global::StringProtection.StringDecryptor.DecryptStringUTF8("uoHfw0Y5bJA="), resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap Empty {
            get {
                object obj = ResourceManager.GetObject(global::StringProtection.StringDecryptor.DecryptStringUTF8("lrIfEka4"), resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap Erase {
            get {
                object obj = ResourceManager.GetObject(global::StringProtection.StringDecryptor.DecryptStringUTF8("AIZOHayk"), resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap Folder {
            get {
                object obj = ResourceManager.GetObject(global::StringProtection.StringDecryptor.DecryptStringUTF8("UKO7tVvJ6Q=="), resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap Function {
            get {
                object obj = ResourceManager.GetObject(global::StringProtection.StringDecryptor.DecryptStringUTF8("fp2FKzJWUQMjCRJr+xHxIP25"), resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap GenerateDoc {
            get {
                object obj = ResourceManager.GetObject(global::StringProtection.StringDecryptor.DecryptStringUTF8("y5ebRDl3RahW6rldNENEH0NUAtIMTwLeGE1e1itwfZaZwlF5d+Fn"), resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap Home {
            get {
                object obj = ResourceManager.GetObject(global::StringProtection.StringDecryptor.DecryptStringUTF8("nUtaYYs="), resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap Minus {
            get {
                object obj = ResourceManager.GetObject(global::StringProtection.StringDecryptor.DecryptStringUTF8("NW6Ar4Ax"), resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap NewProject {
            get {
                object obj = ResourceManager.GetObject(global::StringProtection.StringDecryptor.DecryptStringUTF8("DrED6KRhFyB70ZUAhvVb50khDBTNSh/Bx1PccZdQIfo="), resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap OpenProject {
            get {
                object obj = ResourceManager.GetObject(global::StringProtection.StringDecryptor.DecryptStringUTF8("G7rqnKKFdLEd7Hta62k3hZMFYRXigucH+peuVFXJlbupty8n/I1qRO9xMF78"), resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap Plus {
            get {
                object obj = ResourceManager.GetObject(global::StringProtection.StringDecryptor.DecryptStringUTF8("VaPj2SA="), resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap Refresh {
            get {
                object obj = ResourceManager.GetObject(global::StringProtection.StringDecryptor.DecryptStringUTF8("XkYFYLFCFyms9vR9fB+WK4TMEaJPeL0NtHktYKRfCGY="), resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap Role {
            get {
                object obj = ResourceManager.GetObject(global::StringProtection.StringDecryptor.DecryptStringUTF8("7VHKOsk="), resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap SaveProject {
            get {
                object obj = ResourceManager.GetObject(global::StringProtection.StringDecryptor.DecryptStringUTF8("XUBMNGPmOc+ldFzic1rpum7GKCIMNiKN7GQkiZVJ6dM="), resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap Schema {
            get {
                object obj = ResourceManager.GetObject(global::StringProtection.StringDecryptor.DecryptStringUTF8("rliZTPlsWg=="), resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap Server {
            get {
                object obj = ResourceManager.GetObject(global::StringProtection.StringDecryptor.DecryptStringUTF8("NWBYTVfxBw=="), resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap SP {
            get {
                object obj = ResourceManager.GetObject(global::StringProtection.StringDecryptor.DecryptStringUTF8("GKgA"), resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap Table {
            get {
                object obj = ResourceManager.GetObject(global::StringProtection.StringDecryptor.DecryptStringUTF8("AqGLr1U9"), resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap User {
            get {
                object obj = ResourceManager.GetObject(global::StringProtection.StringDecryptor.DecryptStringUTF8("bqLWSm8QLVs="), resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap View {
            get {
                object obj = ResourceManager.GetObject(global::StringProtection.StringDecryptor.DecryptStringUTF8("RaU0S10="), resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        #endregion Properties
    }
}
