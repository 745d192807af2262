using System.ServiceModel;
using SQLManager.Interfaces;

namespace SQLDoc.License
{
    /// <summary>
    /// The client of the licence service that DocGen's licence helper hosts on a named pipe
    /// </summary>
    internal class LicConnector : ClientBase<ILicense>, ILicense
    {
        internal LicConnector()
            : base(new NetNamedPipeBinding { MaxReceivedMessageSize = int.MaxValue, ReaderQuotas = { MaxArrayLength = int.MaxValue } },
                   new EndpointAddress(StringProtection.StringDecryptor.DecryptStringUTF8("HW3wyuo9J/US8DGmkagRWaBkFO8OeasSTWPYE34=")))
        {
        }

        public string Test()
        {
            return Channel.Test();
        }

        public bool WriteKeyData(byte[] licenseInfo, byte[] keyInfo)
        {
            return Channel.WriteKeyData(licenseInfo, keyInfo);
        }

        public void Finish()
        {
            Channel.Finish();
        }
    }
}
