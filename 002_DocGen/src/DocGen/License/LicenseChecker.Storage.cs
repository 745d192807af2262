using System.Collections.Generic;
using System.IO;
using SQLManager.License;

namespace DocGen.License
{
  internal partial class LicenseChecker
  {
    private byte[] readFile(string fileName)
    {
      using (var stream = storage.OpenFile(fileName, FileMode.Open, FileAccess.Read))
      {
        var data = new byte[stream.Length];
        stream.Read(data, 0, data.Length);
        return data;
      }
    }

    private void writeFile(byte[] data, string fileName)
    {
      using (var stream = storage.OpenFile(fileName, FileMode.Create, FileAccess.Write))
        stream.Write(data, 0, data.Length);
    }

    private List<string> getChapperPropertyValues(string className, string propertyName)
    {
      return HardwareInfo.GetValues(className, propertyName);
    }
  }
}
