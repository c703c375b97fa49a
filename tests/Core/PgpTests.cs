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
        [Theory]
        [InlineData(false, false)]
        [InlineData(true, true)]
        public void EncryptedFileDecryptsWithThePrivateKey(bool armor, bool integrity)
        {
            string folder = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            try
            {
                var generator = new RsaKeyPairGenerator();
                generator.Init(new RsaKeyGenerationParameters(BigInteger.ValueOf(0x10001), new SecureRandom(), 2048, 12));
                var secret = new PgpSecretKey(PgpSignature.DefaultCertification, new PgpKeyPair(PublicKeyAlgorithmTag.RsaGeneral, generator.GenerateKeyPair(), DateTime.UtcNow),
                    "test", SymmetricKeyAlgorithmTag.Aes256, "pass".ToCharArray(), true, null, null, new SecureRandom());
                string keyFile = Path.Combine(folder, "public.asc");
                using (Stream file = File.Create(keyFile))
                using (var keyOut = new ArmoredOutputStream(file))
                    secret.PublicKey.Encode(keyOut);

                byte[] content = Enumerable.Range(0, 5000).Select(i => (byte)i).ToArray();
                string input = Path.Combine(folder, "doc.pdf");
                File.WriteAllBytes(input, content);
                OpenPgp.EncryptFile(input, input + ".pgp", keyFile, armor, integrity);

                using (Stream file = File.OpenRead(input + ".pgp"))
                using (Stream encrypted = PgpUtilities.GetDecoderStream(file))
                {
                    var list = (PgpEncryptedDataList)new PgpObjectFactory(encrypted).NextPgpObject();
                    var data = (PgpPublicKeyEncryptedData)list[0];
                    var compressed = (PgpCompressedData)new PgpObjectFactory(data.GetDataStream(secret.ExtractPrivateKey("pass".ToCharArray()))).NextPgpObject();
                    var literal = (PgpLiteralData)new PgpObjectFactory(compressed.GetDataStream()).NextPgpObject();
                    var output = new MemoryStream();
                    literal.GetInputStream().CopyTo(output);
                    Assert.Equal(content, output.ToArray());
                    Assert.Equal(integrity, data.IsIntegrityProtected());
                }
            }
            finally { Directory.Delete(folder, true); }
        }
    }
}
