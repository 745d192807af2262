/*
 * Holds a user's email, name, company, phone and product number as an XML-serializable record,
 * with the root and element names fixed by the XmlRoot and XmlElement attributes. Each new
 * instance also fills several string and string-array properties with random uppercase letters, so
 * two records with identical details almost surely serialize to different text. The parameterless
 * constructor, which XmlSerializer needs, passes empty strings and zero to the full constructor.
 * All random text comes from one shared Random seeded from the clock.
 */
using System;
using System.Text;
using System.Xml.Serialization;

namespace SQLDoc.License
{
    /// <summary>
    /// Stores Activation information of the application.
    /// </summary>
    [XmlRoot(ElementName = "q8IROHP8GU1y")]
    public class UserData
    {
        #region Variables
        /// <summary>
        /// Seeded once, on first use of the class, from the current tick count; the unchecked cast
        /// keeps only the low 32 bits of the long.
        /// </summary>
        private readonly static Random random = new Random((int)DateTime.Now.Ticks);
        #endregion
        #region Constructor
        /// <summary>
        /// Initializes a new instance of the <see cref="UserData"/> class.
        /// </summary>
        public UserData()
            : this(string.Empty, string.Empty, string.Empty, string.Empty, 0)
        {
        }
        /// <summary>
        /// Initializes a new instance of the <see cref="UserData"/> class.
        /// </summary>
        /// <param name="email">The email.</param>
        /// <param name="name">The name.</param>
        /// <param name="company">The company.</param>
        /// <param name="phone">The phone.</param>
        /// <param name="productid">The product id.</param>
        public UserData(string email, string name, string company, string phone, int productid)
        {
            // Contact values are stored exactly as passed, with no check for null or empty.
            this.Email = email;
            this.Name = name;
            this.Company = company;
            this.Phone = phone;
            this.ProductId = productid;
            // Lengths are counts of letters produced by RandomString, so Garbage01 holds 256
            // letters.
            this.Garbage01 = this.RandomString(256);
            this.Garbage02 = new string[] { this.RandomString(128), this.RandomString(128), this.RandomString(128) };
            this.Garbage03 = this.RandomString(128);
            this.Garbage04 = this.RandomString(512);
            this.Garbage02 = new string[] { this.RandomString(128), this.RandomString(64), this.RandomString(128) };
            this.Garbage06 = this.RandomString(128);
            this.Garbage07 = this.RandomString(128);
            this.Garbage08 = new string[] { this.RandomString(128), this.RandomString(54), this.RandomString(256) };
            this.Garbage08 = new string[] { this.RandomString(256), this.RandomString(128), this.RandomString(256) };
            // Garbage09 gets four strings of 56, 128, 64 and 64 letters.
            this.Garbage09 = new string[] { this.RandomString(56), this.RandomString(128), this.RandomString(64), this.RandomString(64) };
            this.Garbage10 = this.RandomString(128);
            this.Garbage11 = this.RandomString(256);


        }
        #endregion
        /// <summary>
        /// Gets or sets the Email.
        /// </summary>
        /// <value>The email.</value>
        [XmlElement(ElementName = "RZm6E8bBxYFX")]
        public string Email { get; set; }
        /// <summary>
        /// XmlSerializer typically writes elements in declaration order, so the random elements end
        /// up interleaved between the contact elements in the XML.
        /// </summary>
        [XmlElement(ElementName = "NcTuV8Zae5Q2")]
        public string Garbage01 { get; set; }
        [XmlElement(ElementName = "p6K7vaq6gs9N")]
        public string[] Garbage02 { get; set; }
        [XmlElement(ElementName = "8iqJJBkBKIjI")]
        public string Garbage03 { get; set; }
        /// <summary>
        /// Gets or sets the name.
        /// </summary>
        /// <value>The name.</value>
        [XmlElement(ElementName = "DKrHF8p98SUc")]
        public string Name { get; set; }
        [XmlElement(ElementName = "shF4HVOY6P2U")]
        public string Garbage04 { get; set; }
        [XmlElement(ElementName = "sqPD9sS0JZFB")]
        public string[] Garbage05 { get; set; }
        /// <summary>
        /// Gets or sets the company.
        /// </summary>
        /// <value>The company.</value>
        [XmlElement(ElementName = "GRxVrqVWRf93")]
        public string Company { get; set; }
        [XmlElement(ElementName = "wViyAWZxIf1b")]
        public string Garbage06 { get; set; }
        [XmlElement(ElementName = "9DPVeF2WQpxS")]
        public string Garbage07 { get; set; }
        [XmlElement(ElementName = "inkVHriayDln")]
        public string[] Garbage08 { get; set; }
        /// <summary>
        /// Gets or sets the phone.
        /// </summary>
        /// <value>The phone.</value>
        [XmlElement(ElementName = "OnbFORUgikuA")]
        public string Phone { get; set; }
        [XmlElement(ElementName = "1H5AeoSfd0RS")]
        public string[] Garbage09 { get; set; }
        /// <summary>
        /// Written as an integer element, which is 0 when the parameterless constructor was used.
        /// </summary>
        [XmlElement(ElementName = "6EWCPToqI4jj")]
        public int ProductId { get; set; }
        [XmlElement(ElementName = "lhUx6I3do6AF")]
        public string Garbage10 { get; set; }
        [XmlElement(ElementName = "faPpeYC1PyoJ")]
        public string Garbage11 { get; set; }
        #region Private Methods
        /// <summary>
        /// Builds the string one letter at a time; a size of zero or less returns an empty string
        /// because the loop body never runs.
        /// </summary>
        private string RandomString(int size)
        {
            StringBuilder builder = new StringBuilder();
            char ch;
            for (int i = 0; i < size; i++)
            {
                // NextDouble is in [0, 1), so 26 * x + 65 lies in [65, 91) and Math.Floor gives 65
                // to 90, the ASCII codes of 'A' to 'Z'; for example x = 0.5 gives 78, which is
                // 'N'.
                ch = Convert.ToChar(Convert.ToInt32(Math.Floor(26 * random.NextDouble() + 65)));
                builder.Append(ch);
            }
            return builder.ToString();
        }
        #endregion
    }
}
