/*
 * Stores license and key data for the ILicense service in machine-scoped isolated storage for the
 * assembly. A single service instance handles every call. WriteKeyData replaces both stored files,
 * Finish clears a static flag other code can poll, and Test returns the current time so a caller
 * can see the service answers.
 */
namespace DocGen.License
{
    using System;
    using System.ServiceModel;
    using SQLManager.Interfaces;
    using System.IO.IsolatedStorage;
    using System.IO;
    using System.Diagnostics;
    
    /// <summary>
    /// One LicenseService object serves all calls, so its file name fields are shared across
    /// clients.
    /// </summary>
    [ServiceBehavior(InstanceContextMode=InstanceContextMode.Single)]
    internal class LicenseService : ILicense
    {
        private string licenseFileName = StringProtection.StringDecryptor.DecryptStringUTF8("enQ0XnvLBr7aeg==");
        private string keyFileName = StringProtection.StringDecryptor.DecryptStringUTF8("rl4PqUATu28=");
        /// <summary>
        /// Starts true and is set false only by Finish; being static, it is read without a service
        /// instance.
        /// </summary>
        public static bool NeedWork = true;
        
        /// <summary>
        /// Deletes both existing files before writing anything, then writes each buffer that is
        /// non-null and non-empty. A null or empty buffer leaves its file absent rather than
        /// unchanged. Returns true unless an exception occurs.
        /// </summary>
        public bool WriteKeyData(byte[] licenseInfo, byte[] keyInfo)
        {
            Trace.WriteLine(StringProtection.StringDecryptor.DecryptStringUTF8("Hg+0ev75PrM="));
            try
            {
                using (IsolatedStorageFile machineStoreForAssembly = IsolatedStorageFile.GetMachineStoreForAssembly())
                {
                    if (machineStoreForAssembly.FileExists(this.licenseFileName))
                    {
                        machineStoreForAssembly.DeleteFile(this.licenseFileName);
                        Trace.WriteLine(string.Format(StringProtection.StringDecryptor.DecryptStringUTF8("8YCC4E4NrgCh+InrcEB/Z3XTkThOq5yhvB9uRfK0gDxe04CkzpafTQk9uTN4Fca85A=="), this.licenseFileName));
                    }
                    else
                    {
                        Trace.WriteLine(string.Format(StringProtection.StringDecryptor.DecryptStringUTF8("jsDyZexYY4Ar0g7kEMgiW7tY3wEwfdp278RCl7Ok8BxwlMqvsNwi3dnSty0tUygvj/4jo0YtR6tbe32XoQ=="), this.licenseFileName));
                    }
                    if (machineStoreForAssembly.FileExists(this.keyFileName))
                    {
                        machineStoreForAssembly.DeleteFile(this.keyFileName);
                        Trace.WriteLine(string.Format(StringProtection.StringDecryptor.DecryptStringUTF8("l9pBrTU+iXt/X+/igL/MdI26bvm2tXkdAN8DOKU7/X/qoMc4fD5SbeS7pnu/zMipzg=="), this.keyFileName));
                    }
                    else
                    {
                        Trace.WriteLine(string.Format(StringProtection.StringDecryptor.DecryptStringUTF8("oADwZpDXplO1jDNxMGxeDKjNZg893XWZGaSlYDsYMRkEsA4AUaZ+ptC1XXqe2leV1LFV+Yh0kHMDND9LPw=="), this.keyFileName));
                    }
                }
                Trace.WriteLine(StringProtection.StringDecryptor.DecryptStringUTF8("Hg+0ev75PrO0gMo="));
                // The earlier delete matters here: OpenOrCreate on an existing file writes from
                // the start without truncating, so writing 60 bytes over a 100-byte file would
                // leave 40 stale bytes at the end.
                if ((licenseInfo != null) && (licenseInfo.Length > 0))
                {
                    using (IsolatedStorageFileStream stream = IsolatedStorageFile.GetMachineStoreForAssembly().OpenFile(this.licenseFileName, FileMode.OpenOrCreate))
                    {
                        stream.Write(licenseInfo, 0, licenseInfo.Length);
                        stream.Close();
                        Trace.WriteLine(string.Format(StringProtection.StringDecryptor.DecryptStringUTF8("rxaysKDK2XbxRwMqS3Y7Su+aIGOtgtdBz/ug1SUALt/mb90ajHE4hd30S4XY+64dNA=="), this.licenseFileName, licenseInfo.Length));
                    }
                }
                Trace.WriteLine(StringProtection.StringDecryptor.DecryptStringUTF8("Hg+0ev75PrO0gMo="));
                // The key file is written only after the license file, so a failure here can leave
                // a new license file with no key file.
                if ((keyInfo != null) && (keyInfo.Length > 0))
                {
                    using (IsolatedStorageFileStream stream2 = IsolatedStorageFile.GetMachineStoreForAssembly().OpenFile(this.keyFileName, FileMode.OpenOrCreate))
                    {
                        stream2.Write(keyInfo, 0, keyInfo.Length);
                        stream2.Close();
                        Trace.WriteLine(string.Format(StringProtection.StringDecryptor.DecryptStringUTF8("rqbkYhfzVjJQjWBweh1h7LPoMApnz3P0lIVdouUEYEXN19pVrvJJNvFl4zo+hPiDFA=="), this.keyFileName, keyInfo.Length));
                    }
                }
                Trace.WriteLine(StringProtection.StringDecryptor.DecryptStringUTF8("Hg+0ev75PrP1ZxQ="));
                return true;
            }
            catch (Exception exception)
            {
                Trace.WriteLine(string.Format(StringProtection.StringDecryptor.DecryptStringUTF8("7I+97xZwYyC84FLYp+4Gi5ypDDdrf1SPAlPqEvRhiS1emEatS7NYfPkPR48oKQ=="), exception));
                return false;
            }
        }
        
        /// <summary>
        /// Clears NeedWork for every reader, since the flag is static; calling it again has no
        /// further effect.
        /// </summary>
        public void Finish()
        {
            NeedWork = false;
            Trace.WriteLine(string.Format(StringProtection.StringDecryptor.DecryptStringUTF8("lKLVaxMarp23G1ztvQ=="), NeedWork));
        }
        
        /// <summary>
        /// Returns DateTime.Now in the current culture's default format, so the reply's text
        /// depends on the host's culture settings.
        /// </summary>
        public string Test()
        {
            string str = DateTime.Now.ToString();
            Trace.WriteLine(string.Format(StringProtection.StringDecryptor.DecryptStringUTF8("Wp8Fw7yHHxbSzZFdXw=="), str));
            return str;
        }
    }
}
