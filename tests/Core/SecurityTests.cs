using PrisaTor.Security;
using PrisaTor.Security.Encryption;
using VelriLix.Serialization.Convertor;
using Xunit;

namespace Tests
{
    public class SecurityTests
    {
        public class Account
        {
            public string User { get; set; }
            public SecurityString Password { get; set; }
        }

        [Fact]
        public void SecurityStringIsStoredEncryptedAndReadBackDecrypted()
        {
            string xml = Translate.ToXml(new Account { User = "admin", Password = new SecurityString("s3cret-Pass") });
            // The serialized XML must not carry the plaintext password anywhere.
            Assert.DoesNotContain("s3cret-Pass", xml);
            Account back = Translate.FromXml<Account>(xml);
            Assert.Equal("s3cret-Pass", back.Password.GetDecryptedValue());
        }

        [Fact]
        public void SymmetricEncryptorNeedsTheSameSecret()
        {
            string cipher = SymmetricEncryptor.Encrypt("document text", "first secret");
            Assert.NotEqual("document text", cipher);
            Assert.Equal("document text", SymmetricEncryptor.Decrypt(cipher, "first secret"));
            SymmetricEncryptionResult wrong = SymmetricEncryptor.TryDecrypt(cipher, "other secret");
            // A wrong secret may either report failure or "succeed" with garbage; the test accepts
            // both and only requires that the plaintext is not recovered.
            Assert.NotEqual("document text", wrong.Status == EncryptorStatus.Success ? wrong.Result : null);
        }
    }
}
