using System;
using System.IO;
using System.Linq;
using Org.BouncyCastle.Bcpg;
using Org.BouncyCastle.Bcpg.OpenPgp;
using Org.BouncyCastle.Security;

namespace PrisaTor.Security.Pgp
{
    /// <summary>
    /// OpenPGP encryption of files to a public key, on BouncyCastle.
    /// </summary>
    public static class OpenPgp
    {
        /// <summary>
        /// Encrypts inputFile to outputFile for the key that the public key file marks for encryption
        /// (an encryption subkey before the primary key), else for its first encryption-capable key.
        /// </summary>
        public static void EncryptFile(string inputFile, string outputFile, string publicKeyPath, bool armor, bool withIntegrityCheck)
        {
            PgpPublicKey key;
            using (Stream keyIn = File.OpenRead(publicKeyPath))
            {
                key = new PgpPublicKeyRingBundle(PgpUtilities.GetDecoderStream(keyIn)).GetKeyRings()
                    .SelectMany(ring => ring.GetPublicKeys()).Where(k => k.IsEncryptionKey)
                    .OrderBy(k => !k.GetSignatures().Any(s => ((s.GetHashedSubPackets()?.GetKeyFlags() ?? 0) & (PgpKeyFlags.CanEncryptCommunications | PgpKeyFlags.CanEncryptStorage)) != 0))
                    .ThenBy(k => k.IsMasterKey).FirstOrDefault()
                    ?? throw new ArgumentException("No encryption key found in the public key file.", nameof(publicKeyPath));
            }

            byte[] literal;
            using (MemoryStream buffer = new MemoryStream())
            {
                PgpCompressedDataGenerator compressor = new PgpCompressedDataGenerator(CompressionAlgorithmTag.Zip);
                PgpUtilities.WriteFileToLiteralData(compressor.Open(buffer), PgpLiteralData.Binary, new FileInfo(inputFile));
                compressor.Close();
                literal = buffer.ToArray();
            }

            // The output may replace the input, so the file is read completely before it is written.
            using (Stream file = File.Create(outputFile))
            {
                Stream output = armor ? new ArmoredOutputStream(file) : file;
                PgpEncryptedDataGenerator generator = new PgpEncryptedDataGenerator(SymmetricKeyAlgorithmTag.Aes256, withIntegrityCheck, new SecureRandom());
                generator.AddMethod(key);
                using (Stream encrypted = generator.Open(output, literal.Length))
                    encrypted.Write(literal, 0, literal.Length);
                if (armor)
                    output.Dispose();
            }
        }
    }
}
