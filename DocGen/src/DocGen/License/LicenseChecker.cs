/*
 * Settles a license state once, at construction. It reads two files from the machine-wide isolated
 * store and decrypts one into a UniKey and the other into a KeyInfo. It then matches the key's
 * hardware fingerprint against this machine and maps the key's LicenseCount to an
 * eSQLDocLicenseInfo value. The trial branch also checks the fourteen-day window and a clock moved
 * backwards. On success it re-encrypts KeyInfo with the new elapsed time and overwrites the sign
 * file. Callers read the outcome through LicenseInfo.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Management;
using System.IO.IsolatedStorage;
using LanverixBaseLib;
using SQLManager.License;
using System.Diagnostics;

namespace DocGen.License
{
  internal partial class LicenseChecker
  {
    /// <summary>
    /// Stays 0 unless the trial branch succeeds, so every other state is logged with 0 days.
    /// </summary>
    private int trialDaysLeft;
    private eSQLDocLicenseInfo licenseInfo;
    private LicenseCrypter cryptor;
    private string keyFileName;
    private string signFileName;
    private IsolatedStorageFile storage;
    internal eSQLDocLicenseInfo LicenseInfo { get { return licenseInfo; } }
    /// <summary>
    /// Filled from the decrypted KeyInfo whenever both files have content, whatever state follows.
    /// </summary>
    private string serialNumber = string.Empty;
    public LicenseChecker()
    {
      cryptor = LicenseCrypter.Create();
      keyFileName = StringProtection.StringDecryptor.DecryptStringUTF8("qQ3Y+MIYXGaHr3EEQEL3E2Fwi1HvXrRmJptj");
      signFileName = StringProtection.StringDecryptor.DecryptStringUTF8(@"OOsBvBPNoY51Dt8p/yjin1iKcH6d5zSJA6oy");
      storage = IsolatedStorageFile.GetMachineStoreForAssembly();
      // Must run last, because it needs the crypter, both file names and the store assigned above.
      loadLicenseInfo();
    }
    private void loadLicenseInfo()
    {
      Trace.WriteLine(StringProtection.StringDecryptor.DecryptStringUTF8("TjulkxYX2tTf9aEx5k0lbzxr0VGyE133YS9sBby61tbHH9x5l1E="));
      if (storage.FileExists(keyFileName))
      {
        if (storage.FileExists(signFileName))
        {
          Trace.WriteLine(string.Format(StringProtection.StringDecryptor.DecryptStringUTF8(@"4lgWnybqtpN0nrqaKtNQTa6m0+il4HJTfQwkTyyk"), keyFileName, signFileName));
          byte[] keyData = readFile(keyFileName);
          byte[] signData = readFile(signFileName);
          // The nested loops run their body at most once, because it returns on the first pair. An
          // empty key or sign file skips the body and ends at the InValid fallback.
          foreach (byte b1 in keyData)
          {
            foreach (byte b2 in signData)
            {
              Trace.WriteLine(string.Format(StringProtection.StringDecryptor.DecryptStringUTF8(@"t+QoTT255wA2ErKyB08Hmz13YGLx0BTgFnQoFK0pHCwXlFSwhlUVBa1X14WJljzE"), keyData.Length, signData.Length));

              UniKey installKey = cryptor.Decrypt<UniKey>(keyData);
              KeyInfo keyInfo = cryptor.Decrypt<KeyInfo>(signData);
              serialNumber = keyInfo.SerialNumber;

              if (isValidClientData(installKey.Bios, installKey.CPU, installKey.HDD, installKey.MachineName, installKey.Motherdoard))
              {
                Trace.WriteLine(string.Format(StringProtection.StringDecryptor.DecryptStringUTF8(@"KGCMkURUeK2OZICoDJVB0Un9AF2KNMvckDpT13uVWOCpLHFeUy54KbGuNCCb"), installKey.LicenseCount));

                // A count of 10 takes the trial path, 11 maps to DeveloperVersion and any other
                // count to InValid.
                if (installKey.LicenseCount == 10)
                {
                  if (isValidTrialPeriod(keyInfo))
                  {
                    Trace.WriteLine(StringProtection.StringDecryptor.DecryptStringUTF8(@"3VRufpRa+38yMe/fAp6huAx1KqJNqvQOHeNfwThO17vGWu1m4wDs"));
                    licenseInfo = eSQLDocLicenseInfo.Version;

                    // Runs before trialDaysLeft is computed, so the subtraction uses the freshly
                    // stored elapsed time. For example, a key written 3.5 days ago stores 3.5 days
                    // of ticks, and 14 − 3.5 = 10.5 truncates to 10.
                    updateExpiredTime(keyInfo);

                    trialDaysLeft = (int)(new TimeSpan(14, 0, 0, 0) - new TimeSpan(keyInfo.ExpiredTime)).TotalDays;
                  }
                  else
                  {
                    Trace.WriteLine(StringProtection.StringDecryptor.DecryptStringUTF8(@"1tixfzgUdL73sseQKXUoQa52ssCrb+IXvFfOzEtP+0a9iHLhLvNSoJnF27fPm8Gbqo/3aJakiVaCtSi0QUCRjEg63pSoUSzDrcAMTFnslWFconhUJq4N"));
                    // Strips the hardware binding from the decrypted key object and adds its
                    // SoftKeyId to BlockKeyIds.
                    blockKey(installKey);
                    licenseInfo = eSQLDocLicenseInfo.Expired;
                  }
                }
                else if (installKey.LicenseCount == 11)
                {
                  licenseInfo = eSQLDocLicenseInfo.DeveloperVersion;
                }
                else
                {
                  licenseInfo = eSQLDocLicenseInfo.InValid;
                }
              }
              else
              {
                Trace.WriteLine(StringProtection.StringDecryptor.DecryptStringUTF8("UpgGz3ZaxkMkztdRAf/PBKROBgopAFGJFtEJ74A="));
                licenseInfo = eSQLDocLicenseInfo.InValid;
              }
              Trace.WriteLine(string.Format(StringProtection.StringDecryptor.DecryptStringUTF8("7M+FEjGDAloDBnVcO9FQqDnXs2UHi7/YjbaCLoFXErNaGWR7khWAvfUOyJpJkXp8r2eSIDJ625NmCoTTsBkBka3MPbgsnor6TuRBHajHQf58qL0N5mnz"), licenseInfo, trialDaysLeft));
              return;
            }
          }
        }
      }
      // Reached when either file is missing or either file is empty.
      licenseInfo = eSQLDocLicenseInfo.InValid;
      Trace.WriteLine(string.Format(StringProtection.StringDecryptor.DecryptStringUTF8("7M+FEjGDAloDBnVcO9FQqDnXs2UHi7/YjbaCLoFXErNaGWR7khWAvfUOyJpJkXp8r2eSIDJ625NmCoTTsBkBka3MPbgsnor6TuRBHajHQf58qL0N5mnz"), licenseInfo, trialDaysLeft));
    }
    private void updateExpiredTime(KeyInfo key)
    {
      // Records ticks elapsed since the key was written. The next isValidTrialPeriod call uses
      // this as the lower bound for elapsed time.
      key.ExpiredTime = (DateTime.Now - new DateTime(key.WriteDateTime)).Ticks;

      Serializator.Serialize(key);
      // Overwrites the sign file with the re-encrypted KeyInfo, so the new baseline survives
      // restarts.
      writeFile(cryptor.Crypt(key), signFileName);
    }
    /// <summary>
    /// Rejects the key in three cases: a clock set before the write date, more than fourteen days
    /// elapsed, or less time elapsed than the last recorded check. For example, if the last check
    /// recorded 5 days and the clock now gives 4 days, 4 &lt; 5 returns false.
    /// </summary>
    private bool isValidTrialPeriod(KeyInfo key)
    {
      //Если дата в системе откачена назад раньше даты записи ключа
      if (DateTime.Now < new DateTime(key.WriteDateTime))
        return false;

      DateTime now = DateTime.Now;

      DateTime writeDateTime = new DateTime(key.WriteDateTime);

      TimeSpan diffrenceTime = now - writeDateTime;

      //Пробный период истёк
      if (diffrenceTime > new TimeSpan(14, 0, 0, 0, 0))
      {
        return false;
      }

      //Если дата в системе откачена назад относительно последней проверки
      if (diffrenceTime < new TimeSpan(key.ExpiredTime))
        return false;

      return true;
    }
    private void blockKey(UniKey uniKey)
    {
      uniKey.LicenseCount = 0;
      uniKey.MachineName = string.Empty;
      uniKey.HDD = new string[0];
      uniKey.CPU = new string[0];
      uniKey.Bios = string.Empty;
      uniKey.ClientId = string.Empty;
      uniKey.Motherdoard = string.Empty;
      // Adding the id only when it is absent keeps BlockKeyIds free of duplicates.
      if (uniKey.BlockKeyIds == null)
      {
        uniKey.BlockKeyIds = new string[] { uniKey.SoftKeyId };
      }
      else
      {
        if (uniKey.BlockKeyIds.Contains(uniKey.SoftKeyId))
          return;

        List<string> list = uniKey.BlockKeyIds.ToList<string>();
        list.Add(uniKey.SoftKeyId);
        uniKey.BlockKeyIds = list.ToArray();
      }
    }
    /// <summary>
    /// Counts matches among five fingerprint parts, and at least four must match. A renamed machine
    /// with everything else unchanged scores 4 and passes, while two mismatches score 3 and fail.
    /// </summary>
    private bool isValidClientData(string bios, string[] cpu, string[] hdd, string machineName, string motherdoard)
    {
      int validParamCount = 0;

      if (bios == getBiosInfo())
        validParamCount++;

      if (isEqualsList(cpu, getCPUInfo().ToArray()))
        validParamCount++;

      if (isEqualsList(hdd, getHDDInfo().ToArray()))
        validParamCount++;

      if (machineName == getMachineNameInfo())
        validParamCount++;

      if (motherdoard == getMotherdoardInfo())
        validParamCount++;

      return validParamCount > 3;
    }
    /// <summary>
    /// A null on either side fails. Otherwise up to half of list1, rounded down, may be absent from
    /// list2. Except works as a set, so duplicates in list1 count once, and extra entries in list2
    /// never count. A three-item list1 tolerates one missing entry, and an empty list1 always
    /// passes.
    /// </summary>
    private bool isEqualsList(string[] list1, string[] list2)
    {
      if (list1 == null)
        return false;
      if (list2 == null)
        return false;

      int acceptedUnequalelementsCount = list1.Count() / 2;

      IEnumerable<string> exceptedList = list1.Except(list2);

      return exceptedList.Count() <= acceptedUnequalelementsCount;
    }

    /// <summary>
    /// Returns the first value found, or an empty string when the query gives null or no values.
    /// </summary>
    private string getMotherdoardInfo()
    {
      List<string> infoList = getChapperPropertyValues(StringProtection.StringDecryptor.DecryptStringUTF8(@"BqTvXg2jRgDh5MQ5PM00ug=="),
                                                 StringProtection.StringDecryptor.DecryptStringUTF8(@"v5jqu+y/0kD09cr//w=="));
      if (infoList != null)
      {
        for (int i = 0; i < infoList.Count; i++)
        {
          string info = infoList[i];
          return info;
        }
      }
      return string.Empty; ;
    }

    private string getMachineNameInfo()
    {
      return Environment.MachineName;
    }

    private List<string> getHDDInfo()
    {
      return getChapperPropertyValues(StringProtection.StringDecryptor.DecryptStringUTF8(@"57xQ75ZjdO8k5LxMft13Bg=="),
                                      StringProtection.StringDecryptor.DecryptStringUTF8(@"FKFI7TB0GNNO1hwV"));
    }
    private List<string> getCPUInfo()
    {
      return getChapperPropertyValues(StringProtection.StringDecryptor.DecryptStringUTF8(@"bcIoofsiJ10JDUX03ALIvQ=="),
                                      StringProtection.StringDecryptor.DecryptStringUTF8(@"WeY4N+KphEkJxIKd"));
    }
    /// <summary>
    /// Like getMotherdoardInfo, this returns only the first value or an empty string.
    /// </summary>
    private string getBiosInfo()
    {
      string bios = "dWQkfYzCjfskyfE=";

      List<string> infoList = getChapperPropertyValues(StringProtection.StringDecryptor.DecryptStringUTF8(bios), 
                                                       StringProtection.StringDecryptor.DecryptStringUTF8(@"i5CeV5ALfjTwKV5Tcw=="));
      if (infoList != null)
      {
        for (int i = 0; i < infoList.Count; i++)
        {
          string info = infoList[i];
          return info;
        }
      }
      return string.Empty;
    }
  }
}
