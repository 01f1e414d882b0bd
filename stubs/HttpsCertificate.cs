// Part of the device stand-ins that serve HTTPS (compiled into HpDevice and ObrefenSmartAuthDevice): makes the
// self-signed certificate of a port where Mono's HttpListener looks for it (~/.config/.mono/httplistener/
// <port>.cer and .pvk) with makecert, unless one is there, as scripts/make-certificate does. Mono's HTTPS server
// fails every TLS handshake with a key one of whose private numbers (P, Q, DP, DQ, InverseQ, D) begins with a
// zero byte (about one makecert key in a hundred), so such a key is made anew; the PVK file of a 1024-bit key
// keeps these numbers little-endian, their first bytes at the offsets below.
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;

namespace StandIns
{
    public static class HttpsCertificate
    {
        private static readonly int[] FirstBytes = { 235, 299, 363, 427, 491, 619 };

        public static void Make(int port)
        {
            string certs = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), ".config", ".mono", "httplistener");
            string pvk = Path.Combine(certs, port + ".pvk");
            if (File.Exists(Path.Combine(certs, port + ".cer")))
                return;
            Directory.CreateDirectory(certs);
            do
            {
                File.Delete(pvk);
                Process.Start(new ProcessStartInfo("makecert", "-r -n CN=127.0.0.1 -sv " + port + ".pvk " + port + ".cer")
                    { WorkingDirectory = certs, UseShellExecute = false, RedirectStandardOutput = true }).WaitForExit();
            }
            while (FirstBytes.Any(at => File.ReadAllBytes(pvk)[at] == 0));
        }
    }
}
