// Stand-in for the vendor's licence web service, which cannot be had: it answers every trial
// request and every activation with a refusal, in the form the app reads (a status name on the
// first line). Start it with: mono LicenseServer.exe [http://127.0.0.1:8765/]
using System;
using System.Net;
using System.Text;
using System.Threading;

namespace LicenseServer
{
    public class RefusingLicenseServer : IDisposable
    {
        public const string DefaultPrefix = "http://127.0.0.1:8765/";
        public const string TrialRefusal = "ProductNotAllowTrial";
        public const string ActivationRefusal = "OrderNumberNotFound";

        private readonly HttpListener listener = new HttpListener();
        private readonly Thread thread;

        public RefusingLicenseServer(string prefix)
        {
            listener.Prefixes.Add(prefix);
            listener.Start();
            thread = new Thread(serve) { IsBackground = true };
            thread.Start();
        }

        private void serve()
        {
            while (listener.IsListening)
            {
                HttpListenerContext context;
                try
                {
                    context = listener.GetContext();
                }
                catch (HttpListenerException)
                {
                    return;
                }
                catch (ObjectDisposedException)
                {
                    return;
                }
                string answer = context.Request.Url.AbsolutePath.TrimEnd('/').EndsWith("/trial") ? TrialRefusal : ActivationRefusal;
                byte[] body = Encoding.UTF8.GetBytes(answer);
                context.Response.ContentType = "text/plain";
                context.Response.OutputStream.Write(body, 0, body.Length);
                context.Response.Close();
            }
        }

        public void Dispose()
        {
            listener.Close();
        }

        private static void Main(string[] args)
        {
            string prefix = args.Length > 0 ? args[0] : DefaultPrefix;
            using (new RefusingLicenseServer(prefix))
            {
                Console.WriteLine("Refusing every licence request on " + prefix + " until stopped.");
                Thread.Sleep(Timeout.Infinite);
            }
        }
    }
}
