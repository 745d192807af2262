/*
 * LicenseChecker helpers: file reads and writes pass the shared storage field to KeyFiles, and
 * class/property value lookups go straight to HardwareInfo.GetValues.
 */
using System.Collections.Generic;
using SQLManager.License;

namespace DocGen.License
{
  internal partial class LicenseChecker
  {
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
  }
}
