using System;
using System.IO;
using System.Linq;
using Org.BouncyCastle.Bcpg;
using Org.BouncyCastle.Bcpg.OpenPgp;
using Org.BouncyCastle.Crypto.Generators;
using Org.BouncyCastle.Crypto.Parameters;
using Org.BouncyCastle.Math;
using Org.BouncyCastle.Security;
using PrisaTor.Security.Pgp;
using Xunit;

namespace Tests
{
    public class PgpTests
    {
        [Fact]
        public void EncryptsToTheEncryptionSubkeyAndDecryptsWithIt()
        {
            string folder = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            try
            {
                // A key ring as gpg makes it: a primary key for certifying and signing, a subkey for encryption.
                var generator = new RsaKeyPairGenerator();
                // Public exponent 65537 with 1024-bit keys and certainty 12; the small size only
                // keeps key generation short in the test.
                generator.Init(new RsaKeyGenerationParameters(BigInteger.ValueOf(0x10001), new SecureRandom(), 1024, 12));
                var primaryFlags = new PgpSignatureSubpacketGenerator();
                primaryFlags.SetKeyFlags(false, PgpKeyFlags.CanCertify | PgpKeyFlags.CanSign);
                var subkeyFlags = new PgpSignatureSubpacketGenerator();
                subkeyFlags.SetKeyFlags(false, PgpKeyFlags.CanEncryptCommunications | PgpKeyFlags.CanEncryptStorage);
                var ring = new PgpKeyRingGenerator(PgpSignature.PositiveCertification, new PgpKeyPair(PublicKeyAlgorithmTag.RsaGeneral, generator.GenerateKeyPair(), DateTime.UtcNow),
                    "test", SymmetricKeyAlgorithmTag.Aes256, "pass".ToCharArray(), true, primaryFlags.Generate(), null, new SecureRandom());
                // A second key pair from the same generator, so its KeyId differs from the
                // primary's and the check below can tell which key was used.
                var subkey = new PgpKeyPair(PublicKeyAlgorithmTag.RsaGeneral, generator.GenerateKeyPair(), DateTime.UtcNow);
                ring.AddSubKey(subkey, subkeyFlags.Generate(), null);
                string keyFile = Path.Combine(folder, "public.asc");
                // The armored stream must be closed before EncryptFile reads the file, or the
                // armor trailer is not yet written.
                using (Stream file = File.Create(keyFile))
                using (var keyOut = new ArmoredOutputStream(file))
                    ring.GeneratePublicKeyRing().Encode(keyOut);

                // 5000 bytes counting 0..255 and wrapping, since the cast keeps only the low byte.
                byte[] content = Enumerable.Range(0, 5000).Select(i => (byte)i).ToArray();
                string input = Path.Combine(folder, "doc.pdf");
                File.WriteAllBytes(input, content);
                OpenPgp.EncryptFile(input, input + ".pgp", keyFile, false, false);

                using (Stream file = File.OpenRead(input + ".pgp"))
                using (Stream encrypted = PgpUtilities.GetDecoderStream(file))
                {
                    var list = (PgpEncryptedDataList)new PgpObjectFactory(encrypted).NextPgpObject();
                    // Only one recipient is expected, so the first entry is the one to check.
                    var data = (PgpPublicKeyEncryptedData)list[0];
                    Assert.Equal(subkey.KeyId, data.KeyId);
                    var secret = ring.GenerateSecretKeyRing().GetSecretKey(data.KeyId);
                    // The casts fix the expected packet order: encrypted data holding compressed
                    // data holding literal data; any other layout throws here.
                    var compressed = (PgpCompressedData)new PgpObjectFactory(data.GetDataStream(secret.ExtractPrivateKey("pass".ToCharArray()))).NextPgpObject();
                    var literal = (PgpLiteralData)new PgpObjectFactory(compressed.GetDataStream()).NextPgpObject();
                    var output = new MemoryStream();
                    literal.GetInputStream().CopyTo(output);
                    Assert.Equal(content, output.ToArray());
                }
            }
            finally { Directory.Delete(folder, true); }
        }
    }
}
