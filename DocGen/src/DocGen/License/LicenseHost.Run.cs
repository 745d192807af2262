/*
 * Opens the license host, polls LicenseService.NeedWork every 200 ms until it turns false, then
 * closes the host and returns Success.
 */
namespace DocGen.License
{
    using System.Threading;
    using DocGen.Enums;

    internal partial class LicenseHost
    {
        /// <summary>
        /// Hosts LicenseService until its Finish is called
        /// </summary>
        internal static ExitCodes Run()
        {
            // On failure Error is returned at once and closeHost is not called.
            if (!openHost())
                return ExitCodes.Error;
            while (LicenseService.NeedWork)
                Thread.Sleep(200);
            closeHost();
            return ExitCodes.Success;
        }
    }
}
