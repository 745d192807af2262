/*
 * Holds one license as an XML-serializable record, with the licensed values mixed with Garbage
 * properties that every constructor fills with random data. Each shorter constructor passes to the
 * fifteen-argument one, which fills in the key type, a product id of GlobalConsts.ProductId (0 for
 * the parameterless form), an expiration date of 1 January 2100 and IgnoreBlockedKey set to false.
 * XmlSerializer uses the parameterless constructor and then overwrites each property that has an
 * element in the XML. A property without an element keeps its default, such as the current
 * Environment.MachineName or a fresh random string. Each XmlElement name fixes how a property
 * appears in the XML, so renaming one stops already-issued keys from reading that value.
 */
namespace DocGen.License
{
    using System;
    using System.Xml.Serialization;

    /// <summary>
    /// Объект лицензии.
    /// При создании обязательно передавать
    /// все параметры в конструктор,
    /// т.к. все эти парамтры шифруются.
    /// В противном случае объект шифрования
    /// ложится на пол.
    /// </summary>
    [XmlRoot("iD9e5S1ajiTI")]
    public class UniKey
    {
        /// <summary>
        /// Конструктор без параметров для сериализации.
        /// </summary>
        public UniKey()
            : this(
            string.Empty,
            0,
            string.Empty,
            string.Empty,
            Environment.MachineName,
            new string[0],
            string.Empty,
            new string[0],
            string.Empty,
            string.Empty,
            new string[0],
            SQLManager.Enums.eLicenseInfo.UNDEFINED,
            0,
            new DateTime(2100, 1, 1),
            false)
        {
        }

        /// <summary>
        /// Обчный конструктор для org key и demo.
        /// </summary>
        /// <param name="SoftKeyId"></param>
        /// <param name="LicenseCount"></param>
        /// <param name="OrderNumber"></param>
        /// <param name="MachineName"></param>
        /// <param name="CPU"></param>
        /// <param name="Motherdoard"></param>
        /// <param name="HDD"></param>
        /// <param name="ClientId"></param>
        /// <param name="Bios"></param>
        /// <param name="BlockKeyIds"></param>
        public UniKey(string SoftKeyId,
            int LicenseCount,
            string OrderNumber,
            string MachineName,
            string[] CPU,
            string Motherdoard,
            string[] HDD,
            string ClientId,
            string Bios,
            string[] BlockKeyIds)
            : this(
            string.Empty,
            LicenseCount,
            OrderNumber,
            SoftKeyId,
            MachineName,
            CPU,
            Motherdoard,
            HDD,
            ClientId,
            Bios,
            BlockKeyIds,
            SQLManager.Enums.eLicenseInfo.COMMERCIAL,
            SQLManager.Classes.GlobalConsts.ProductId,
            new DateTime(2100, 1, 1),
            false)
        {
        }

        /// <summary>
        /// Конструктор для hasp ключа.
        /// </summary>
        /// <param name="HaspSerialNumber"></param>
        /// <param name="LicenseCount"></param>
        /// <param name="OrderNumber"></param>
        public UniKey(string HaspSerialNumber, int LicenseCount, string OrderNumber)
            : this(
            HaspSerialNumber,
            LicenseCount,
            OrderNumber,
            string.Empty,
            Environment.MachineName,
            new string[0],
            string.Empty,
            new string[0],
            string.Empty,
            string.Empty,
            new string[0],
            SQLManager.Enums.eLicenseInfo.HASP,
            SQLManager.Classes.GlobalConsts.ProductId,
            new DateTime(2100, 1, 1),
            false)
        {
        }

        /// <summary>
        /// Для всех типов ключей.
        /// </summary>
        /// <param name="HaspSerialNumber"></param>
        /// <param name="LicenseCount"></param>
        /// <param name="OrderNumber"></param>
        /// <param name="SoftKeyId"></param>
        /// <param name="MachineName"></param>
        /// <param name="CPU"></param>
        /// <param name="Motherdoard"></param>
        /// <param name="HDD"></param>
        /// <param name="ClientId"></param>
        /// <param name="Bios"></param>
        /// <param name="BlockKeyIds"></param>
        /// <param name="KeyType"></param>
        /// <param name="Product"></param>
        /// <param name="ExpirationDate"></param>
        /// <param name="IgnoreBlockedKey"></param>
        public UniKey(string HaspSerialNumber,
            int LicenseCount,
            string OrderNumber,
            string SoftKeyId,
            string MachineName,
            string[] CPU,
            string Motherdoard,
            string[] HDD,
            string ClientId,
            string Bios,
            string[] BlockKeyIds,
            SQLManager.Enums.eLicenseInfo KeyType,
            int Product,
            DateTime ExpirationDate,
            bool IgnoreBlockedKey)
        {
            // Arrays are stored by reference, so changing the caller's CPU, HDD or BlockKeyIds
            // array afterwards also changes this object.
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

            // The random fields are filled again on every construction, so serializing two
            // otherwise equal keys gives different XML. That in turn gives different encrypted
            // bytes after LicenseCrypter.Crypt.
            this.Garbage01 = this.RandomString(256);
            this.Garbage02 = this.RandomString(256);
            this.Garbage03 = new string[]
            {
                this.RandomString(128),
                this.RandomString(128),
                this.RandomString(128),
                this.RandomString(128),
                this.RandomString(128)
            };
            this.Garbage04 = this.RandomString(256);
            this.Garbage05 = this.RandomString(256);
            // Next has an exclusive upper bound, so the value ranges from 65535 to int.MaxValue
            // minus 1. The shared static generator is seeded from the current tick count cast to
            // int.
            this.Garbage06 = random.Next(65535, int.MaxValue);
            this.Garbage07 = this.RandomString(256);
            this.Garbage08 = this.RandomString(256);
            this.Garbage09 = this.RandomString(256);
            this.Garbage10 = this.RandomString(256);
            this.Garbage11 = this.RandomString(256);
        }

        /// <summary>
        /// Builds a string of size characters in which each character is an uppercase ASCII letter.
        /// A size of 0 gives an empty string.
        /// </summary>
        private string RandomString(int size)
        {
            var builder = new System.Text.StringBuilder();
            char ch;
            for (int i = 0; i < size; i++)
            {
                // NextDouble is in the range [0, 1), so 26 times it plus 65 lies in [65, 91) and
                // floors to a code from 65 to 90, that is 'A' to 'Z'. For example, 0.5 gives 13 +
                // 65 = 78, which is 'N'.
                ch = Convert.ToChar(
                    Convert.ToInt32(
                    Math.Floor(
                    26 * random.NextDouble() + 65)));
                builder.Append(ch);
            }
            return builder.ToString();
        }

        /// <summary>
        /// Each XmlElement name below replaces the property name in the XML, and the serializer and
        /// deserializer must agree on these names.
        /// </summary>
        [XmlElement("O6C7BGtmryqd")]
        public SQLManager.Enums.eLicenseInfo KeyType { get; set; }

        [XmlElement("aIuIqIpltwSp")]
        public string Garbage01 { get; set; }

        [XmlElement("pNMd2xW5H1SC")]
        public string HaspSerialNumber { get; set; }

        [XmlElement("Awpv2k5FhEPv")]
        public string Garbage02 { get; set; }

        [XmlElement("Dvw9mLBPjcnk")]
        public int LicenseCount { get; set; }

        /// <summary>
        /// An array with XmlElement is written as a repeated element with this name and no wrapper
        /// element, one element per string. The same holds for CPU, HDD and BlockKeyIds.
        /// </summary>
        [XmlElement("LGmpIqaZLG94")]
        public string[] Garbage03 { get; set; }

        [XmlElement("aicxQ2SuaVX9")]
        public string OrderNumber { get; set; }

        [XmlElement("S3A7uzOU3ZxH")]
        public string Garbage04 { get; set; }

        [XmlElement("1zwRttwZebm1")]
        public string SoftKeyId { get; set; }

        [XmlElement("OCXulTMR3xjb")]
        public string Garbage05 { get; set; }

        [XmlElement("rhCYWjmaINZt")]
        public string MachineName { get; set; }

        [XmlElement("crLCS2c8TpVS")]
        public int Garbage06 { get; set; }

        [XmlElement("huHUl3ytdPNL")]
        public string[] CPU { get; set; }

        [XmlElement("IVdvIv0yeErS")]
        public string Garbage07 { get; set; }

        [XmlElement("S88aDazFnvMA")]
        public string Motherdoard { get; set; }

        [XmlElement("IGrMT4JJ7Sbv")]
        public string Garbage08 { get; set; }

        [XmlElement("YryxmJRHR4On")]
        public string[] HDD { get; set; }

        [XmlElement("DemX9zTydPnH")]
        public string ClientId { get; set; }

        [XmlElement("a4MkLrwEXlOW")]
        public string Garbage09 { get; set; }

        [XmlElement("Z34skSBVtMp6")]
        public string Garbage10 { get; set; }

        [XmlElement("iBh0fFDiaJiO")]
        public string Bios { get; set; }

        [XmlElement("Sof3XCvJpCVo")]
        public string Garbage11 { get; set; }

        /// <summary>
        /// BlockKeyIds defaults to an empty array in every constructor except the ten- and
        /// fifteen-argument ones, which take it from the caller.
        /// </summary>
        [XmlElement("rd2290RyfvVR")]
        public string[] BlockKeyIds { get; set; }

        [XmlElement("JUrBlCM7CS40")]
        public int Product { get; set; }

        /// <summary>
        /// XmlSerializer writes this date in xsd:dateTime form, including its DateTimeKind.
        /// </summary>
        [XmlElement("EJ57Gjdqg6BF")]
        public DateTime ExpirationDate { get; set; }

        /// <summary>
        /// Every constructor except the full fifteen-argument one sets this to false.
        /// </summary>
        [XmlElement("zO5g0trMszRH")]
        public bool IgnoreBlockedKey { get; set; }

        /// <summary>
        /// для генерации мусора при сериализации.
        /// </summary>
        private static System.Random random = new System.Random((int)DateTime.Now.Ticks);
    }
}
