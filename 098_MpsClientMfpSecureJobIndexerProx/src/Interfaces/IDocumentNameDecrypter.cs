/*
 * Declares decrypting a document name, with a job id as extra input.
 */
using System;

namespace Mps.Client.Mfp.SecureJobIndexerProxy.Interfaces
{
    public interface IDocumentNameDecrypter
    {
        string Decrypt(string documentName, Guid jobId);
    }
}
