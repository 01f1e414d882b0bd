/*
 * Reads one secret for the cloud-hosted service from the credstash DynamoDB table. GetSecretAsync
 * fetches the newest item for the name and has KMS decrypt its wrapped data key. It checks the
 * ciphertext's HMAC with the second half of that key, then decrypts with AesCtr using the first
 * half. New DynamoDB and KMS clients are made and disposed on each call.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using System.Threading.Tasks;
using Amazon;
using Amazon.DynamoDBv2;
using Amazon.DynamoDBv2.Model;
using Amazon.KeyManagementService;
using Amazon.KeyManagementService.Model;

namespace Evritro.Mps.Credstash
{
    /// <summary>Secrets of the cloud-hosted service.</summary>
    public interface ICredstash
    {
        Task<string> GetSecretAsync(string name);
    }

    /// <summary>
    /// Reads secrets kept in the credstash format: the newest version of the name in the DynamoDB
    /// table "credential-store", its data key opened by KMS (encryption context: the environment),
    /// the value AES-256-CTR encrypted and HMAC-SHA256 signed.
    /// </summary>
    public class Credstash : ICredstash
    {
        private const string Table = "credential-store";
        private readonly string _environmentName;
        private readonly RegionEndpoint _region;

        public Credstash(string environmentName, string region)
        {
            _environmentName = environmentName;
            _region = RegionEndpoint.GetBySystemName(region);
        }

        public async Task<string> GetSecretAsync(string name)
        {
            using (var dynamo = new AmazonDynamoDBClient(_region))
            using (var kms = new AmazonKeyManagementServiceClient(_region))
            {
                // ScanIndexForward false with Limit 1 returns only the item with the highest sort
                // key for this name, and ConsistentRead makes a version that was just written
                // visible.
                var query = await dynamo.QueryAsync(new QueryRequest
                {
                    TableName = Table,
                    KeyConditionExpression = "#n = :name",
                    ExpressionAttributeNames = new Dictionary<string, string> { { "#n", "name" } },
                    ExpressionAttributeValues = new Dictionary<string, AttributeValue> { { ":name", new AttributeValue(name) } },
                    ScanIndexForward = false,
                    Limit = 1,
                    ConsistentRead = true
                }).ConfigureAwait(false);
                var item = query.Items?.FirstOrDefault() ?? throw new KeyNotFoundException($"No secret '{name}' in {Table}.");

                var keyRequest = new DecryptRequest { CiphertextBlob = new MemoryStream(Convert.FromBase64String(item["key"].S)) };
                // The encryption context has to equal the one the key was stored under, or KMS
                // refuses to decrypt; an empty environment name sends no context.
                if (!string.IsNullOrEmpty(_environmentName))
                    keyRequest.EncryptionContext = new Dictionary<string, string> { { "environment", _environmentName } };
                var dataKey = (await kms.DecryptAsync(keyRequest).ConfigureAwait(false)).Plaintext.ToArray();

                var contents = Convert.FromBase64String(item["contents"].S);
                // The HMAC covers the base64-decoded ciphertext, is written as hex and compared
                // ignoring case, and it is checked before anything is decrypted.
                using (var hmac = new HMACSHA256(dataKey.Skip(32).Take(32).ToArray()))
                {
                    var expected = BitConverter.ToString(hmac.ComputeHash(contents)).Replace("-", "").ToLowerInvariant();
                    if (!string.Equals(expected, item["hmac"].S, StringComparison.OrdinalIgnoreCase))
                        throw new CryptographicException($"The secret '{name}' fails its integrity check.");
                }
                return Encoding.UTF8.GetString(AesCtr(dataKey.Take(32).ToArray(), contents));
            }
        }

        /// <summary>AES in counter mode from a zero counter, as credstash writes.</summary>
        private static byte[] AesCtr(byte[] key, byte[] data)
        {
            // ECB with no padding on a single 16-byte block is the bare AES block function.
            // Encrypting successive counter blocks gives the keystream, which is XORed with the
            // data, so the output is as long as the input and the same call would also encrypt.
            using (var aes = Aes.Create())
            {
                aes.Mode = CipherMode.ECB;
                aes.Padding = PaddingMode.None;
                aes.Key = key;
                using (var encryptor = aes.CreateEncryptor())
                {
                    var counter = new byte[16];
                    var block = new byte[16];
                    var output = new byte[data.Length];
                    for (var offset = 0; offset < data.Length; offset += 16)
                    {
                        encryptor.TransformBlock(counter, 0, 16, block, 0);
                        // A last partial block uses only the keystream bytes it needs: 20 bytes of
                        // data use one full block, then 4 bytes of the second.
                        for (var i = 0; i < 16 && offset + i < data.Length; i++)
                            output[offset + i] = (byte)(data[offset + i] ^ block[i]);
                        // Big-endian increment of the 16-byte counter. Byte 15 goes up by one, and
                        // the carry moves left only while a byte wraps to zero, so ...00 FF
                        // becomes ...01 00.
                        for (var i = 15; i >= 0 && ++counter[i] == 0; i--)
                        {
                        }
                    }
                    return output;
                }
            }
        }
    }
}
