/*
 * Declares a WCF service contract with three operations: a test call, a write of license and key
 * bytes that returns a success flag, and a finish call.
 */
using System.ServiceModel;

namespace SQLManager.Interfaces {
    [ServiceContract]
    public interface ILicense {
        [OperationContract]
        string Test();

        [OperationContract]
        bool WriteKeyData(byte[] licenseInfo, byte[] keyInfo);

        [OperationContract]
        void Finish();
    }
}
