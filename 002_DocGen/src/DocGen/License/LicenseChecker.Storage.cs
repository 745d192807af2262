using System;
using System.Collections.Generic;
using System.IO;
using System.Management;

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

    /// <summary>
    /// The values of a property of every instance of a WMI class (the machine's hardware); none where WMI cannot answer
    /// </summary>
    private List<string> getChapperPropertyValues(string className, string propertyName)
    {
      var values = new List<string>();
      try
      {
        using (var searcher = new ManagementClass(className))
          foreach (ManagementBaseObject instance in searcher.GetInstances())
          {
            object value = instance[propertyName];
            if (value != null)
              values.Add(value.ToString().Trim());
          }
      }
      catch (Exception)
      {
        // no WMI here: the hardware data stays empty and matches no key
      }
      return values;
    }
  }
}
