/*
 * Reads the installed licence and talks to the licence web service. LoadLicenseInfo decrypts the
 * key and key-info files from storage and checks the key against this machine's client data. It
 * then classifies the licence by its licence count and rewrites the key file when a trial has run
 * out. readFile and writeFile do all key file access through KeyFiles. askLicenseServer posts raw
 * bytes to the service and parses its line-based answer. requestTrial and
 * getCryptedKeyFromWebSiteForSoftKey each wrap it and take their result from the answer's first
 * data line.
 */
using SQLManager.Enums;
using SQLManager.License;
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Linq;
using System.Net;

namespace SQLDoc.License
{
    partial class GlobalLic
    {
        private static string licenseServerAddress;

        /// <summary>
        /// The vendor's licence web service: the LicenseServer setting of the app's configuration
        /// </summary>
        internal static string LicenseServerAddress
        {
            // Read lazily once; a missing setting stays null and is read again on the next access,
            // and the setter overrides the configuration.
            get { return licenseServerAddress ?? (licenseServerAddress = ConfigurationManager.AppSettings["LicenseServer"]); }
            set { licenseServerAddress = value; }
        }

        /// <summary>
        /// Reads the installed key: none, a running or expired trial (licence count 10), or a full licence (11)
        /// </summary>
        private void LoadLicenseInfo()
        {
            // NoKey is set first, so each early return and the catch leave it in place.
            licenseInfo = eSQLDocLicenseInfo.NoKey;
            try
            {
                // Both files are needed; either one alone counts as no key.
                if (!storage.FileExists(keyFileName) || !storage.FileExists(keyInfoFileName))
                    return;
                UniKey key = crypter.Decrypt<UniKey>(readFile(keyFileName));
                KeyInfo info = crypter.Decrypt<KeyInfo>(readFile(keyInfoFileName));
                // keyId and licenseCount take the file values before validation, so they are set
                // even when the check below fails.
                keyId = info.SerialNumber;
                licenseCount = key.LicenseCount;
                // A key that fails the client data check leaves NoKey.
                if (!isValidClientData(key, PrepareActivateLicense(key.OrderNumber)))
                    return;
                // Any licence count other than 10 or 11 also leaves NoKey.
                if (key.LicenseCount == 11)
                    licenseInfo = eSQLDocLicenseInfo.Basic;
                else if (key.LicenseCount == 10 && isValidTrialPeriod(info))
                {
                    licenseInfo = eSQLDocLicenseInfo.TrialKey;
                    updateExpiredTime(info);
                }
                else if (key.LicenseCount == 10)
                {
                    // The blocked key is encrypted and written back over the key file before the
                    // state becomes TrialKeyExpired.
                    blockKey(key);
                    writeFile(crypter.Crypt(key), keyFileName);
                    licenseInfo = eSQLDocLicenseInfo.TrialKeyExpired;
                }
            }
            catch (Exception)
            {
                // a key that cannot be read is no key
                licenseInfo = eSQLDocLicenseInfo.NoKey;
            }
        }

        private byte[] readFile(string fileName)
        {
            return KeyFiles.Read(storage, fileName);
        }

        private void writeFile(byte[] data, string fileName)
        {
            KeyFiles.Write(storage, data, fileName);
        }

        private List<string> getChapperPropertyValues(string className, string propertyName)
        {
            return HardwareInfo.GetValues(className, propertyName);
        }

        /// <summary>
        /// Posts data to the licence service's method; the answer's first line is an
        /// eLicenseActivationStatus, the lines after it its data
        /// </summary>
        private static eLicenseActivationStatus askLicenseServer(string method, byte[] data, out string[] answer)
        {
            // The answer stays empty on every failure path.
            answer = new string[0];
            string response;
            try
            {
                using (var client = new WebClient())
                    response = client.Encoding.GetString(client.UploadData(LicenseServerAddress.TrimEnd('/') + "/" + method, data));
            }
            catch (WebException)
            {
                // Every WebException maps to WebRequestTimeout, not only timeouts.
                return eLicenseActivationStatus.WebRequestTimeout;
            }
            string[] lines = response.Split(new[] { "\r\n", "\n" }, StringSplitOptions.None);
            eLicenseActivationStatus status;
            // TryParse also accepts numbers, so IsDefined is needed to reject a number with no
            // matching member; a name must match exactly, since the parse is case-sensitive.
            if (!Enum.TryParse(lines[0].Trim(), out status) || !Enum.IsDefined(typeof(eLicenseActivationStatus), status))
                return eLicenseActivationStatus.WebResponseWrong;
            // The data lines can include an empty last line when the response ends with a line
            // break.
            answer = lines.Skip(1).ToArray();
            return status;
        }

        private eLicenseActivationStatus requestTrial(byte[] userData, ref string licenseNumber)
        {
            string[] answer;
            var status = askLicenseServer("trial", userData, out answer);
            // licenseNumber keeps its incoming value unless the status is Success and at least one
            // data line came back.
            if (status == eLicenseActivationStatus.Success && answer.Length > 0)
                licenseNumber = answer[0];
            return status;
        }

        private eLicenseActivationStatus getCryptedKeyFromWebSiteForSoftKey(byte[] userData, ref byte[] key)
        {
            string[] answer;
            var status = askLicenseServer("activate", userData, out answer);
            if (status == eLicenseActivationStatus.Success && answer.Length > 0)
                key = Convert.FromBase64String(answer[0]);
            return status;
        }
    }
}
