/*
 * Loads X509 certificates from two sources: the local machine's personal certificate store, looked
 * up by thumbprint, and a Certificates folder on disk whose path comes from AppDataLocator. The
 * store lookup fails hard, logging and throwing when nothing matches. The disk scan is lenient: it
 * creates the folder if missing, reads and imports each file on its own, and logs and skips any
 * file that fails. ReadFile supplies the raw bytes that ReadCertificateFromDisk imports into a
 * certificate object.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Security.Cryptography.X509Certificates;
using Mps.Client.Mfp.Service.Commons.Utilities.Exceptions;
using Mps.Client.Mfp.Service.Commons.Utilities.Interface;
using ElteLix.Mps.Client.Mfp.Common.Implementation;
using ElteLix.Mps.Client.Mfp.Constants;
using ElteLix.Mps.Client.Mfp.Interfaces;

namespace Mps.Client.Mfp.Service.Commons.Utilities.Implementation
{
    public class CertificateProvider : ICertificateProvider
    {
        private readonly ILogProvider _logger;
        /// <summary>
        /// One handle to LocalMachine\My is kept for the life of the provider;
        /// GetCertificateByThumbprint opens it read-only and closes it again on each call.
        /// </summary>
        private readonly X509Store _certStore;

        public CertificateProvider(ILogProvider logger)
        {
            this._logger = logger;
            _certStore = new X509Store(StoreName.My, StoreLocation.LocalMachine);
        }

        /// <summary>
        /// Get certificate from the certificate store
        /// </summary>
        /// <param name="certThumbPrint"></param>
        /// <returns></returns>
        public X509Certificate2 GetCertificateByThumbprint(string certThumbPrint)
        {
            try
            {
                // Strips left-to-right (U+200E) and right-to-left (U+200F) marks and all spaces,
                // so "AB CD 12" with a leading U+200E is matched as "ABCD12"; a null thumbprint
                // throws here and is logged and rethrown by the handler below.
                certThumbPrint = certThumbPrint.Replace("\u200E", string.Empty).Replace("\u200F", string.Empty).Replace(" ", string.Empty);
                _certStore.Open(OpenFlags.ReadOnly);
                // validOnly is false, so expired or untrusted certificates still match; the store
                // is closed right after the search, before the result is examined.
                X509Certificate2Collection certCollection = _certStore.Certificates.Find(
                    X509FindType.FindByThumbprint,
                    certThumbPrint, false);
                _certStore.Close();
                // Check to see if our certificate was added to the collection. If no, throw an exception.
                if (certCollection.Count == 0)
                {
                    _logger.Deployment.LogError(Vendor.PELRITRO, $"[CertificateProvider.GetCertificateByThumbprint] Did not find certificate with thumbprint: {certThumbPrint} in {_certStore.Name} {_certStore.Location}");
                    // The general handler below also catches this not-found exception, so the case
                    // is logged twice before it reaches the caller.
                    throw new CertificateNotFoundException(
                        $"Did not find certificate with thumbprint: {certThumbPrint} in {_certStore.Name} {_certStore.Location}");
                }
                // Return the first certificate in the collection
                return certCollection[0];
            }
            catch (Exception ex)
            {
                _logger.Deployment.LogError(Vendor.PELRITRO, ex, "Exception caught in [CertificateProvider.GetCertificateByThumbprint]");
                throw;
            }
        }

        public List<X509Certificate2> GetCertificatesFromDisk()
        {
            var certificateFolder = GetCertificateFolder();
            _logger.Deployment.Log(Vendor.PELRITRO, $"[CertificateProvider.GetCertificatesFromDisk] certificates folder: {certificateFolder}.");
            // When the folder is missing it is created; CreateCertificateFolder only logs a
            // failure to do so, and the listing below then runs against the same path.
            if (!Directory.Exists(certificateFolder))
            {
                _logger.Deployment.Log(Vendor.PELRITRO, $"[CertificateProvider.GetCertificatesFromDisk] Creating default certificate directory.");
                CreateCertificateFolder();
            }
            // Lists every file directly inside the folder, whatever its extension; subfolders are
            // not searched, and an empty folder yields an empty list.
            var certificateFiles = Directory.GetFiles(GetCertificateFolder());
            _logger.Deployment.Log(Vendor.PELRITRO, $"[CertificateProvider.GetCertificatesFromDisk] certificates folder has {certificateFiles.Length} files.");
            List<X509Certificate2> returnList = new List<X509Certificate2>();
            foreach (var fileName in certificateFiles)
            {
                try
                {
                    // ReadCertificateFromDisk throws when a file cannot be read or parsed, so the
                    // file is logged below and skipped.
                    var cert = ReadCertificateFromDisk(fileName);
                    returnList.Add(cert);

                }
                catch (Exception ex)
                {
                    // A bad file costs only its own entry; the rest of the folder is still
                    // processed.
                    _logger.Deployment.LogError(Vendor.PELRITRO, ex,
                        $"Exception caught in [CertificateProvider.GetCertificatesFromDisk] Could not load file {fileName} into an X509Certificate2 object.");
                }

            }
            return returnList;
        }

        /// <summary>
        /// Logs and rethrows when a file is unreadable or not a valid certificate.
        /// </summary>
        private X509Certificate2 ReadCertificateFromDisk(string path)
        {
            X509Certificate2 cert = new X509Certificate2();
            try
            {
                byte[] certData = ReadFile(path);
                cert.Import(certData);
            }
            catch (DirectoryNotFoundException ex)
            {
                // DirectoryNotFoundException derives from IOException, so this clause must come
                // before the IOException one for its own message to be logged.
                _logger.Deployment.LogError(Vendor.DEPLOYMENT, ex,
                    "Exception caught in [CertificateProvider.ReadCertificateFromDisk] The directory specified could not be found.");
            }
            catch (IOException ex)
            {
                _logger.Deployment.LogError(Vendor.DEPLOYMENT, ex,
                    "Exception caught in [CertificateProvider.ReadCertificateFromDisk] A file in the directory could not be accessed.");
            }
            catch (NullReferenceException ex)
            {
                _logger.Deployment.LogError(Vendor.DEPLOYMENT, ex,
                    "Exception caught in [CertificateProvider.ReadCertificateFromDisk] Installer does not have access to that type of file.");
                // Rethrown so that GetCertificatesFromDisk logs the file name and skips the file.
                throw;
            }
            catch (Exception ex)
            {
                _logger.Deployment.LogError(Vendor.DEPLOYMENT, ex,
                    "Exception caught in [CertificateProvider.ReadCertificateFromDisk] Installer does not have access to that type of file.");
                throw;
            }
            return cert;
        }

        private string GetCertificateFolder()
        {
            // The path is resolved by AppDataLocator under the fixed name Certificates; each call
            // logs the folder it resolved.
            var certificateFolder = AppDataLocator.GetFile(Vendor.DEPLOYMENT, "Certificates");
            _logger.Deployment.Log(Vendor.DEPLOYMENT, $"[CertificateProvider.GetCertificateFolder]: Folder = {certificateFolder}");
            return certificateFolder;
        }

        private void CreateCertificateFolder()
        {
            var folder = GetCertificateFolder();
            try
            {
                // CreateDirectory also creates any missing parent folders and does nothing if the
                // folder already exists.
                Directory.CreateDirectory(folder);
            }
            catch (Exception ex)
            {
                _logger.Deployment.LogError(Vendor.DEPLOYMENT, ex,
                    $"Exception caught in [CertificateProvider.CreateCertificateFolder] Could not create default Certificates folder at {folder}.");
            }
        }

        /// <summary>
        /// Reads the specified file and returns its contents
        /// </summary>
        /// <param name="fileName">fully qualified path</param>
        /// <returns></returns>
        private byte[] ReadFile(string fileName)
        {
            FileStream f = null;
            byte[] data = null;

            try
            {
                // Opened read-only; the finally block disposes the stream whether or not reading
                // succeeds.
                f = new FileStream(fileName, FileMode.Open, FileAccess.Read);
                // The buffer is sized to the whole file, so a 1,234-byte certificate file gives a
                // 1,234-byte array that a single Read call fills.
                int size = (int)f.Length;
                data = new byte[size];
                size = f.Read(data, 0, size);
                f.Close();
            }
            catch (Exception ex)
            {
                // Errors are logged here and not rethrown, so the caller receives null instead of
                // the file's contents.
                _logger.Deployment.LogError(Vendor.DEPLOYMENT, ex,
                    "Exception caught in [CertificateProvider.ReadFile] Installer does not have access to that type of file.");
            }
            finally
            {
                if (f != null)
                {
                    f.Dispose();
                }
            }
            return data;
        }
    }
}
