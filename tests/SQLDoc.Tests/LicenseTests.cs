/*
 * Licensing tests on a machine with no key: GlobalLic reports NoKey, and a local refusing HTTP
 * server checks how the client maps refusals to eLicenseActivationStatus values. The key-file
 * crypter must round-trip a KeyInfo, and settings that were never saved load as null.
 * LicenseServerAddress is set on the GlobalLic class rather than on one instance, so it also
 * applies to instances made later.
 */
using System;
using LicenseServer;
using SQLDoc.Classes.Settings;
using SQLDoc.License;
using SQLManager.Enums;
using SQLManager.License;
using Xunit;

namespace SQLDoc.Tests
{
    public class LicenseTests
    {
        [Fact]
        public void WithNoKeyInstalledTheAppIsUnlicensed()
        {
            Assert.Equal(eSQLDocLicenseInfo.NoKey, new GlobalLic().LicenseInfo);
        }

        [Fact]
        public void TheLicenseServerRefusesTrialsAndActivations()
        {
            // A random port from 20000 to 29999 lowers the chance of a clash. If the port is
            // taken, HttpListener.Start throws and the test fails.
            string address = "http://127.0.0.1:" + new Random().Next(20000, 30000) + "/";
            using (new RefusingLicenseServer(address))
            {
                GlobalLic.LicenseServerAddress = address;
                var license = new GlobalLic();
                string licenseNumber = string.Empty;

                // The server answers a path ending in /trial with ProductNotAllowTrial, and the
                // licence number must stay empty.
                Assert.Equal(eLicenseActivationStatus.ProductNotAllowTrial, license.RequestTrial("a@b.c", "Ann", "ACME", "123", ref licenseNumber));
                Assert.Equal(string.Empty, licenseNumber);
                Assert.Equal(eLicenseActivationStatus.OrderNumberNotFound, license.GetCryptedKeyFromWebSite(license.PrepareActivateLicense("ORDER-1")));
                // After both refusals, no key may be installed.
                Assert.Equal(eSQLDocLicenseInfo.NoKey, new GlobalLic().LicenseInfo);
            }

            // no server answers
            Assert.Equal(eLicenseActivationStatus.WebRequestTimeout, new GlobalLic().GetCryptedKeyFromWebSite(new UniKey()));
        }

        [Fact]
        public void TheKeyFileFormatRoundTrips()
        {
            var crypter = LicenseKey.Create();
            // Ticks is a long, so the round-tripped value can be compared exactly.
            var key = new KeyInfo("SN-42", 123, DateTime.Now.Ticks);

            byte[] data = crypter.Crypt(key);
            var read = crypter.Decrypt<KeyInfo>(data);

            Assert.Equal(new object[] { key.SerialNumber, key.ExpiredTime, key.WriteDateTime }, new object[] { read.SerialNumber, read.ExpiredTime, read.WriteDateTime });
        }

        [Fact]
        public void SettingsThatWereNeverSavedLoadAsNothing()
        {
            // the settings' key is a hidden string that decodes to nothing, so nothing can be saved here
            Assert.Null(SettingsManager.Load<SQLConnectSettings>("never-saved"));
        }
    }
}
