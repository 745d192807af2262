/*
 * Holds a serial number and two tick counts as a serializable class. The parameterless constructor
 * gives an empty serial and zero for both counts. LicenseChecker decrypts this class from the sign
 * file and writes it back.
 */
using System;
using System.Management;

using System.ServiceModel;
namespace DocGen.License
{
  [Serializable]
  public class KeyInfo
  {
    private string serialNumber;
    /// <summary>
    /// In LicenseChecker this holds an elapsed span in ticks, measured from WriteDateTime, while
    /// WriteDateTime holds DateTime ticks.
    /// </summary>
    private long expiredTime;
    private long writeDateTime;
    public KeyInfo()
      : this(string.Empty, 0, 0)
    { }
    public KeyInfo(string SerialNumber, long ExpiredTime, long WriteDateTime)
    {
      this.SerialNumber = SerialNumber;
      this.ExpiredTime = ExpiredTime;
      this.WriteDateTime = WriteDateTime;
    }
    public string SerialNumber { get { return serialNumber; } set { serialNumber = value; } }
    public long ExpiredTime { get { return expiredTime; } set { expiredTime = value; } }
    public long WriteDateTime { get { return writeDateTime; } set { writeDateTime = value; } }
  }
}
