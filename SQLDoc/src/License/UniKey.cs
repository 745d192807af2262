/*
 * Serializable record of one license key: its type, product, order number, hardware fingerprint,
 * client id, blocked key ids and expiration date. Random filler strings and a random number are
 * interleaved with these fields. The properties map to fixed XML element names under a fixed root,
 * so those names define the stored format. Every constructor funnels into the full one, which
 * assigns all real fields and refills the filler fields from a shared static Random.
 */
using SQLManager.Enums;
using SQLManager.License;
using System;
using System.Linq;
using System.Xml.Serialization;

namespace SQLDoc.License
{
    [XmlRoot("iD9e5S1ajiTI")]
    public class UniKey
    {
        eLicenseInfo keyType;
        string garbage01;
        string haspSerialNumber;
        string garbage02;
        int licenseCount;
        string[] garbage03;
        string orderNumber;
        string garbage04;
        string softKeyId;
        string garbage05;
        string machineName;
        int garbage06;
        string[] cpu;
        string garbage07;
        string motherdoard;
        string garbage08;
        string[] hdd;
        string clientId;
        string garbage09;
        string garbage10;
        string bios;
        string garbage11;
        string[] blockKeyIds;
        int product;
        DateTime expirationDate;
        bool ignoreBlockedKey;

        /// <summary>
        /// Shared by all instances. The seed is the current tick count cast to int, keeping only
        /// its low 32 bits.
        /// </summary>
        static Random random = new Random((int)DateTime.Now.Ticks);

        /// <summary>
        /// Public parameterless constructor, as XmlSerializer needs. It yields a NoKey key for
        /// product 0 on the current machine, expiring 2100-01-01. On deserialization the stored
        /// element values then overwrite these defaults through the setters.
        /// </summary>
        public UniKey()
            : this(string.Empty, 0, string.Empty, string.Empty, Environment.MachineName, new string[0], string.Empty, new string[0], string.Empty, string.Empty, new string[0], eLicenseInfo.NoKey, 0, new DateTime(2100, 1, 1), false)
        { }

        /// <summary>
        /// Builds a SoftKey for GlobalConsts.ProductId with no HASP serial. SoftKeyId comes first
        /// here but fourth in the full constructor, so keep the order straight when editing calls.
        /// </summary>
        public UniKey(string SoftKeyId, int LicenseCount, string OrderNumber, string MachineName,
            string[] CPU, string Motherdoard, string[] HDD, string ClientId, string Bios, string[] BlockKeyIds)
           : this(string.Empty, LicenseCount, OrderNumber, SoftKeyId, MachineName, CPU, Motherdoard, HDD, ClientId, Bios, BlockKeyIds,
               eLicenseInfo.SoftKey, SQLManager.Classes.GlobalConsts.ProductId, new DateTime(2100, 1, 1), false)
        { }

        /// <summary>
        /// Builds a HaspKey for GlobalConsts.ProductId on the current machine with an empty
        /// fingerprint, SoftKeyId and ClientId.
        /// </summary>
        public UniKey(string HaspSerialNumber, int LicenseCount, string OrderNumber)
           : this(HaspSerialNumber, LicenseCount, OrderNumber, string.Empty, Environment.MachineName, new string[0], string.Empty, new string[0], string.Empty, string.Empty, new string[0],
               eLicenseInfo.HaspKey, SQLManager.Classes.GlobalConsts.ProductId, new DateTime(2100, 1, 1), false)
        { }

        public UniKey(string HaspSerialNumber, int LicenseCount, string OrderNumber, string SoftKeyId, string MachineName, string[] CPU, 
            string Motherdoard, string[] HDD, string ClientId, string Bios, string[] BlockKeyIds, eLicenseInfo KeyType, int Product, DateTime ExpirationDate, bool IgnoreBlockedKey)
        {
            this.HaspSerialNumber = HaspSerialNumber;
            this.LicenseCount = LicenseCount;
            this.OrderNumber = OrderNumber;
            this.SoftKeyId = SoftKeyId;
            this.MachineName = MachineName;
            this.CPU = CPU;
            this.Motherdoard = Motherdoard;
            this.HDD = HDD;
            this.ClientId = ClientId;
            this.Bios = Bios;
            this.BlockKeyIds = BlockKeyIds;
            this.KeyType = KeyType;
            this.Product = Product;
            this.ExpirationDate = ExpirationDate;
            this.IgnoreBlockedKey = IgnoreBlockedKey;

            // Each construction draws 2944 random letters (nine strings of 256 and five of 128)
            // plus one number. Creating many keys therefore costs noticeable time.
            Garbage01 = RandomString(256);
            Garbage02 = RandomString(256);
            Garbage03 = new string[] { RandomString(128), RandomString(128), RandomString(128), RandomString(128), RandomString(128) };
            Garbage04 = RandomString(256);
            Garbage05 = RandomString(256);
            // Next's lower bound is inclusive and its upper bound exclusive, giving a value from
            // 65535 to int.MaxValue - 1.
            Garbage06 = random.Next(65535, int.MaxValue);
            Garbage07 = RandomString(256);
            Garbage08 = RandomString(256);
            Garbage09 = RandomString(256);
            Garbage10 = RandomString(256);
            Garbage11 = RandomString(256);
        }

        private string RandomString(int size)
        {
            System.Text.StringBuilder builder = new System.Text.StringBuilder();
            char ch;
            for (int i = 0; i < size; i++)
            {
                // Floors 26 times a value in [0, 1) and adds 65, giving codes 65 to 90, the
                // letters A to Z. For example, 0.5 gives 13 + 65 = 78, which is N.
                ch = Convert.ToChar(Convert.ToInt32(Math.Floor(26 * random.NextDouble() + 65)));
                builder.Append(ch);
            }
            return builder.ToString();
        }
        
        /// <summary>
        /// XmlSerializer writes an enum as its member name, so renaming an eLicenseInfo member
        /// changes how stored keys read back.
        /// </summary>
        [XmlElement(ElementName = "O6C7BGtmryqd")]
        public eLicenseInfo KeyType { get => keyType; set => keyType = value; }

        [XmlElement(ElementName = "aIuIqIpltwSp")]
        public string Garbage01 { get => garbage01; set => garbage01 = value; }

        [XmlElement(ElementName = "pNMd2xW5H1SC")]
        public string HaspSerialNumber { get => haspSerialNumber; set => haspSerialNumber = value; }

        [XmlElement(ElementName = "Awpv2k5FhEPv")]
        public string Garbage02 { get => garbage02; set => garbage02 = value; }

        [XmlElement(ElementName = "Dvw9mLBPjcnk")]
        public int LicenseCount { get => licenseCount; set => licenseCount = value; }

        [XmlElement(ElementName = "LGmpIqaZLG94")]
        public string[] Garbage03 { get => garbage03; set => garbage03 = value; }

        [XmlElement(ElementName = "aicxQ2SuaVX9")]
        public string OrderNumber { get => orderNumber; set => orderNumber = value; }

        [XmlElement(ElementName = "S3A7uzOU3ZxH")]
        public string Garbage04 { get => garbage04; set => garbage04 = value; }

        /// <summary>
        /// Together with BlockKeyIds, this identifies the key: blocking adds this value to that
        /// list.
        /// </summary>
        [XmlElement(ElementName = "1zwRttwZebm1")]
        public string SoftKeyId { get => softKeyId; set => softKeyId = value; }

        [XmlElement(ElementName = "OCXulTMR3xjb")]
        public string Garbage05 { get => garbage05; set => garbage05 = value; }

        [XmlElement(ElementName = "rhCYWjmaINZt")]
        public string MachineName { get => machineName; set => machineName = value; }

        [XmlElement(ElementName = "crLCS2c8TpVS")]
        public int Garbage06 { get => garbage06; set => garbage06 = value; }

        [XmlElement(ElementName = "huHUl3ytdPNL")]
        public string[] CPU { get => cpu; set => cpu = value; }

        [XmlElement(ElementName = "IVdvIv0yeErS")]
        public string Garbage07 { get => garbage07; set => garbage07 = value; }

        [XmlElement(ElementName = "S88aDazFnvMA")]
        public string Motherdoard { get => motherdoard; set => motherdoard = value; }

        [XmlElement(ElementName = "IGrMT4JJ7Sbv")]
        public string Garbage08 { get => garbage08; set => garbage08 = value; }

        [XmlElement(ElementName = "YryxmJRHR4On")]
        public string[] HDD { get => hdd; set => hdd = value; }

        [XmlElement(ElementName = "DemX9zTydPnH")]
        public string ClientId { get => clientId; set => clientId = value; }

        [XmlElement(ElementName = "a4MkLrwEXlOW")]
        public string Garbage09 { get => garbage09; set => garbage09 = value; }

        [XmlElement(ElementName = "Z34skSBVtMp6")]
        public string Garbage10 { get => garbage10; set => garbage10 = value; }

        [XmlElement(ElementName = "iBh0fFDiaJiO")]
        public string Bios { get => bios; set => bios = value; }

        [XmlElement(ElementName = "Sof3XCvJpCVo")]
        public string Garbage11 { get => garbage11; set => garbage11 = value; }

        /// <summary>
        /// Ids of keys that have been blocked; blockKey appends SoftKeyId here without duplicates.
        /// </summary>
        [XmlElement(ElementName = "rd2290RyfvVR")]
        public string[] BlockKeyIds { get => blockKeyIds; set => blockKeyIds = value; }

        [XmlElement(ElementName = "JUrBlCM7CS40")]
        public int Product { get => product; set => product = value; }

        /// <summary>
        /// Defaults to 2100-01-01 in the shorter constructors.
        /// </summary>
        [XmlElement(ElementName = "EJ57Gjdqg6BF")]
        public DateTime ExpirationDate { get => expirationDate; set => expirationDate = value; }

        [XmlElement(ElementName = "zO5g0trMszRH")]
        public bool IgnoreBlockedKey { get => ignoreBlockedKey; set => ignoreBlockedKey = value; }
    }
}
