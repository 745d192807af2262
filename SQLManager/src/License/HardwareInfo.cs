using System;
using System.Collections.Generic;
using System.Management;

namespace SQLManager.License {
    /// <summary>
    /// The machine's hardware as WMI tells it, which licence keys are bound to
    /// </summary>
    public static class HardwareInfo {
        /// <summary>
        /// The values of a property of every instance of a WMI class; none where WMI cannot answer
        /// </summary>
        public static List<string> GetValues(string className, string propertyName) {
            var values = new List<string>();
            try {
                using (var wmiClass = new ManagementClass(className))
                    foreach (ManagementBaseObject instance in wmiClass.GetInstances()) {
                        object value = instance[propertyName];
                        if (value != null)
                            values.Add(value.ToString().Trim());
                    }
            }
            catch (Exception) {
                // no WMI here: the hardware data stays empty and matches no key
            }
            return values;
        }
    }
}
