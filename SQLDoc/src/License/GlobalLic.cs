/*
 * Manages this machine's license state. It gathers a hardware fingerprint (machine name, CPU, HDD,
 * motherboard and BIOS values) into UniKey objects, compares and blocks such keys, and checks a
 * fourteen-day trial window against a stored KeyInfo. Key data is encrypted by the LicenseKey
 * instance and kept in two files in the machine-wide isolated store for the assembly. Activation
 * fetches a key through getCryptedKeyFromWebSiteForSoftKey and replaces both files. It then starts
 * a hidden process, polls a LicConnector until it answers, hands it both encrypted blobs and waits
 * for the process to exit.
 */
using SQLManager.Classes;
using SQLManager.Enums;
using SQLManager.License;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.IO.IsolatedStorage;
using System.Linq;
using System.Management;
using System.Threading;
using System.Xml.Serialization;

namespace SQLDoc.License
{
    partial class GlobalLic
    {
        int licenseCount;
        eSQLDocLicenseInfo licenseInfo;
        LicenseKey crypter;
        string keyFileName;
        string keyInfoFileName;
        /// <summary>
        /// Machine-scoped isolated store, so the key files are shared by every user of this
        /// assembly on the machine.
        /// </summary>
        IsolatedStorageFile storage;
        /// <summary>
        /// Starts empty and is stamped into the KeyInfo written on activation.
        /// </summary>
        string keyId = string.Empty;        

        public GlobalLic()
        {
            crypter = LicenseKey.Create();
            keyFileName = StringProtection.StringDecryptor.DecryptStringUTF8("oIHyUv3wmzg8UDQCGYGIRF7i5pp4VfnWJ/OvrZ0V7h4=");
            keyInfoFileName = StringProtection.StringDecryptor.DecryptStringUTF8("xIgR572AWIhMG0au");
            storage = IsolatedStorageFile.GetMachineStoreForAssembly();

            // Runs last, once crypter, both file names and the store are assigned.
            LoadLicenseInfo();
        }       

        /// <summary>
        /// Records how much time has passed since the key info was written, so a later check can
        /// tell whether the clock was moved back. The KeyInfo is re-encrypted and written to the
        /// key info file.
        /// </summary>
        private void updateExpiredTime(KeyInfo key)
        {
            key.ExpiredTime = (DateTime.Now - new DateTime(key.WriteDateTime)).Ticks;

            byte[] data = crypter.Crypt(key);

            writeFile(data, keyInfoFileName);
        }

        private bool isValidTrialPeriod(KeyInfo key)
        {
            // Fails when the write time lies in the future or more than fourteen days have passed.
            // For example, a key written ten days ago passes this check, and one written fifteen
            // days ago does not.
            if ((DateTime.Now < new DateTime(key.WriteDateTime)) ||
                ((DateTime.Now - new DateTime(key.WriteDateTime)) > new TimeSpan(14, 0, 0, 0, 0)))
            {
                return false;
            }

            // Fails when the elapsed time is now shorter than the elapsed time recorded by
            // updateExpiredTime. That happens when the system clock is set back after the last
            // update.
            if ((DateTime.Now - new DateTime(key.WriteDateTime)) < new TimeSpan(key.ExpiredTime))
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Wipes the license count, client id and every fingerprint field, then records SoftKeyId
        /// in BlockKeyIds. An id that is already listed is not added twice, and a null or empty
        /// list becomes a one-element array.
        /// </summary>
        private void blockKey(UniKey uniKey)
        {
            uniKey.LicenseCount = 0;
            uniKey.MachineName = string.Empty;
            uniKey.CPU = new string[0];
            uniKey.Bios = string.Empty;
            uniKey.Motherdoard = string.Empty;
            uniKey.HDD = new string[0];
            uniKey.ClientId = string.Empty;

            if (uniKey.BlockKeyIds != null && uniKey.BlockKeyIds.Length > 0)
            {
                if (uniKey.BlockKeyIds.Contains(uniKey.SoftKeyId))
                    return;

                var blockedKeys = uniKey.BlockKeyIds.ToList();
                blockedKeys.Add(uniKey.SoftKeyId);
                uniKey.BlockKeyIds = blockedKeys.ToArray();
            }
            else
            {
                uniKey.BlockKeyIds = new string[] { uniKey.SoftKeyId };
            }
        }

        /// <summary>
        /// Scores one point for each of the five fingerprint parts that match. Since result must
        /// exceed 3, at least four of the five must agree, so one part of the hardware may change.
        /// </summary>
        private bool isValidClientData(UniKey key1, UniKey key2)
        {
            int result = 0;

            if (key1.Bios == key2.Bios)
                result++;

            if (isEqualsList(key1.CPU, key2.CPU))
                result++;

            if (isEqualsList(key1.HDD, key2.HDD))
                result++;

            if (key1.MachineName == key2.MachineName)
                result++;
            
            if (key1.Motherdoard == key2.Motherdoard)
                result++;

            return result > 3;
        }

        /// <summary>
        /// Compares only from list1's side. It counts the distinct entries of list1 that are absent
        /// from list2 and allows up to half of list1's length, rounded down. With three CPU
        /// entries, one may be missing. An empty list1 passes against any non-null list2, and a
        /// null on either side fails.
        /// </summary>
        private bool isEqualsList(string[] list1, string[] list2)
        {
            if (list1 != null && list2 != null)
            {
                int minCount = list1.Count() / 2;

                int count = list1.Except(list2).Count();

                return (count <= minCount);
            }

            return false;
        }

        private string getMotherdoardInfo()
        {
            var id = StringProtection.StringDecryptor.DecryptStringUTF8("UqTrYmEPMow1kCBFSNnoDg==");
            var result = getChapperPropertyValues(id, StringProtection.StringDecryptor.DecryptStringUTF8("zEh2bIUBT8z6XsEq"));

            // Only the first value returned is used, and a null or empty result gives an empty
            // string.
            if (result != null && result.Count > 0)
            {
                return result[0];
            }

            return string.Empty;
        }

        private string getMachineNameInfo()
        {
            return Environment.MachineName;
        }

        private List<string> getHDDInfo()
        {
            return getChapperPropertyValues(StringProtection.StringDecryptor.DecryptStringUTF8("U39fuuLtCid4V8ixGoxSCQ=="), StringProtection.StringDecryptor.DecryptStringUTF8("DZAwRT5t1JIeK5A13Q=="));
        }

        private List<string> getCPUInfo()
        {
            return getChapperPropertyValues(StringProtection.StringDecryptor.DecryptStringUTF8("8p+ZruiW2KprAK3Mb/utGg=="), StringProtection.StringDecryptor.DecryptStringUTF8("zEh2bIUBT8z6XsEq"));
        }

        private string getBiosInfo()
        {
            var result = getChapperPropertyValues(StringProtection.StringDecryptor.DecryptStringUTF8("RaQ0zVxyHUtUGUE="), StringProtection.StringDecryptor.DecryptStringUTF8("DZAwRT5t1JIeK5A13Q=="));

            if (result != null && result.Count > 0)
            {
                return result[0];
            }

            return string.Empty;
        }

        /// <summary>
        /// Builds an unactivated SoftKey request: the license number goes into OrderNumber,
        /// SoftKeyId and ClientId are empty, and the count is zero. The current hardware
        /// fingerprint is attached and no blocked ids are listed.
        /// </summary>
        internal UniKey PrepareActivateLicense(string LicenseNumber)
        {
            return new UniKey(string.Empty, 0, LicenseNumber, getMachineNameInfo(), getCPUInfo().ToArray(), getMotherdoardInfo(), getHDDInfo().ToArray(), string.Empty, getBiosInfo(), new string[0]);
        }

        /// <summary>
        /// Packs the contact details with the product id, encrypts them and passes them to
        /// requestTrial. requestTrial receives licenseNumber by reference.
        /// </summary>
        internal eLicenseActivationStatus RequestTrial(string Email, string UserName, string Company, string Phone, ref string licenseNumber)
        {
            UserData usrData = new UserData(Email, UserName, Company, Phone, GlobalConsts.ProductId);
            return requestTrial(crypter.Crypt(usrData), ref licenseNumber);
        }

        /// <summary>
        /// Nothing is written unless the request returns Success. In that case any existing key
        /// file and key info file are deleted before the new ones are written. The new KeyInfo
        /// starts with zero recorded elapsed time and the current time as its write time.
        /// </summary>
        internal eLicenseActivationStatus GetCryptedKeyFromWebSite(UniKey key)
        {
            byte[] key1 = null;
            byte[] key2 = null;

            byte[] user_data = crypter.Crypt(key);

            var lRes = getCryptedKeyFromWebSiteForSoftKey(user_data, ref key1);

            if (lRes == eLicenseActivationStatus.Success)
            {
                if (storage.FileExists(keyFileName))
                {
                    storage.DeleteFile(keyFileName);
                }

                writeFile(key1, keyFileName);
                key2 = crypter.Crypt(new KeyInfo(keyId, 0, DateTime.Now.Ticks ));

                if (storage.FileExists(keyInfoFileName))
                {
                    storage.DeleteFile(keyInfoFileName);
                }

                writeFile(key2, keyInfoFileName);

                ProcessStartInfo psi = new ProcessStartInfo(StringProtection.StringDecryptor.DecryptStringUTF8("rDIHi7la1ohuW3Y3MNTKgw=="));
                psi.Arguments = StringProtection.StringDecryptor.DecryptStringUTF8("R0c=");
                psi.WindowStyle = ProcessWindowStyle.Hidden;

                var p = Process.Start(psi);

                // Gives the started process a head start before the first connection attempt.
                Thread.Sleep(500);

                LicConnector connect = new LicConnector();

                bool connectionIsOk = false;

                // Allows five attempts. A 2-second pause follows each failed attempt, including
                // the last, so a connector that never answers adds about 10.5 seconds including
                // the initial wait. Exceptions from Test count as failures.
                int i = 5;
                while (!connectionIsOk && i > 0)
                {
                    try
                    {
                        connectionIsOk = !string.IsNullOrEmpty(connect.Test());
                    }
                    catch (Exception)
                    { }

                    i--;

                    if (!connectionIsOk)
                    {
                        Thread.Sleep(2000);
                    }
                }

                // Both blobs are handed over only if Test returned a non-empty string.
                if (connectionIsOk)
                {
                    connect.WriteKeyData(key1, key2);
                    connect.Finish();
                }

                // Blocks until the started process exits, whether or not the connection succeeded.
                p.WaitForExit();                
            }

            return lRes;
        }

        internal eSQLDocLicenseInfo LicenseInfo { get => licenseInfo; }
        internal int LicenseCount { get => licenseCount; }
        internal string KeyId { get => keyId; }
    }
}
