/*
 * Hosts LicenseService as a WCF service for the ILicense contract over a named-pipe binding, held
 * in one static ServiceHost. openHost uses one address as both base address and endpoint address,
 * traces each step and returns false on any failure instead of throwing. closeHost closes and
 * clears the host, and also works when no host exists.
 */
namespace DocGen.License
{
    using System;
    using System.ServiceModel;
    using System.Diagnostics;
    
    internal partial class LicenseHost
    {
        /// <summary>
        /// Shared by openHost and closeHost; null until openHost reaches the constructor, and null
        /// again after closeHost.
        /// </summary>
        private static ServiceHost host;

        private static bool openHost()
        {
            try
            {
                Trace.WriteLine(StringProtection.StringDecryptor.DecryptStringUTF8("LFV8G4DXPBo+cl583A=="));
                string tcpUri = StringProtection.StringDecryptor.DecryptStringUTF8("HW3wyuo9J/US8DGmkagRWaBkFO8OeasSTWPYE34=");
                Trace.WriteLine(StringProtection.StringDecryptor.DecryptStringUTF8("TVaI7PinRA/BMDvuNczW2i1WUbqqUEzH+y6+stl1RfqdU5RMVTliPA=="));
                host = new ServiceHost(typeof(LicenseService), new Uri[] { new Uri(tcpUri) });
                // Buffered transfer with message size and array length at Int32.MaxValue lets one
                // call carry large byte arrays, such as WriteKeyData's buffers.
                NetNamedPipeBinding binding = new NetNamedPipeBinding {
                    TransferMode = TransferMode.Buffered,
                    MaxReceivedMessageSize = 0x7fffffffL
                };
                binding.ReaderQuotas.MaxArrayLength = 0x7fffffff;
                Trace.WriteLine(StringProtection.StringDecryptor.DecryptStringUTF8("LFV8G4CQbx4IyNZ82EaaMVjylT71UspUNKRlsgWMEgqv3blgj1eb"));
                host.AddServiceEndpoint(typeof(SQLManager.Interfaces.ILicense), binding, tcpUri);
                Trace.WriteLine(StringProtection.StringDecryptor.DecryptStringUTF8("LFV8G4CQbx4Ixx16lRdE97ttj991G8XU3s3H7cs8VObfVein"));
                host.Open();
                Trace.WriteLine(StringProtection.StringDecryptor.DecryptStringUTF8("LFV8G4CQbx4Ixx16lRdE97ttj991G8g8yzDrWwQ="));
                return true;
            }
            catch (Exception exception)
            {
                Trace.WriteLine(string.Format(StringProtection.StringDecryptor.DecryptStringUTF8("G30Ex/n71vjBsntnLsHyRDN5z3q39J0ZsaiRNS0oZLOVY/+oQ+0wcDEy9rP26ve1Pq5Z89GWWaA="), exception));
                // On failure, host may still hold an instance that never opened.
                return false;
            }
        }
        
        private static void closeHost()
        {
            if (host != null)
            {
                host.Close();
            }
            host = null;
        }
    }
}
