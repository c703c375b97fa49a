using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using LorriTo.Process.Tasks;
using LorriTo.Process.Tasks.Pdf;
using LorriTo.Process.Tasks.Pdf.Concrete;
using Org.BouncyCastle.Bcpg;
using Org.BouncyCastle.Bcpg.OpenPgp;
using Org.BouncyCastle.Crypto;
using Org.BouncyCastle.Crypto.Generators;
using Org.BouncyCastle.Security;
using PrisaTor.IPC.Tasks;
using Xunit;

namespace Tests.Tasks
{
    [Collection("DocuWare store")]
    public class FtpExportTests
    {
        /// <summary>Writes a new OpenPGP public key ring to path.</summary>
        internal static void PublicKey(string path)
        {
            var rsa = new RsaKeyPairGenerator();
            rsa.Init(new KeyGenerationParameters(new SecureRandom(), 1024));
            var pair = new PgpKeyPair(PublicKeyAlgorithmTag.RsaGeneral, rsa.GenerateKeyPair(), DateTime.UtcNow);
            var ring = new PgpKeyRingGenerator(PgpSignature.PositiveCertification, pair, "test", SymmetricKeyAlgorithmTag.Aes256, "pw".ToCharArray(), true, null, null, new SecureRandom());
            File.WriteAllBytes(path, ring.GeneratePublicKeyRing().GetEncoded());
        }

        [Theory]
        [InlineData(FileTransferMode.FTP)]
        [InlineData(FileTransferMode.SFTP)]
        public void UploadsEncryptedDocumentsAndIndexFiles(FileTransferMode mode)
        {
            using (var store = new DocuWareStore())
            using (var server = mode == FileTransferMode.SFTP ? TransferServer.Sftp() : TransferServer.Ftp())
            {
                // Document 1 has two pages, document 2 has one, and document 3 has none but a text
                // attachment, exported as .txt.
                store.Add(1, 2, ("DOCNO", "A-1"));
                store.Add(2, 1, ("DOCNO", "A-2"));
                store.Add(3, 0, ("DOCNO", "A-3"));
                store.AddText(3, "note");
                var source = store.Connection();
                // The upload server is a second connection in the run's list, and the target
                // refers to it by ServerConnectionId.
                var ftp = new Connectivity
                {
                    AuthenticationMode = "FTP", FTPMode = mode, UserName = TransferServer.User, Password = TransferServer.Password,
                    Uri = (mode == FileTransferMode.SFTP ? "sftp://127.0.0.1:" : "ftp://127.0.0.1:") + server.Port,
                    DirectoryPath = mode == FileTransferMode.SFTP ? server.Root + "/out" : "/out"
                };
                string key = Path.Combine(store.Folder, "public.asc");
                PublicKey(key);
                var target = new FtpTarget
                {
                    ServerConnectionId = ftp.ConnectionId, EncryptWithPGP = true, PublicKeyPath = key, SplitPDFToPages = true,
                    OutPutIndexFile = new CsvOutSource { Enabled = true, FileExtension = "csv", OutPutFields = new List<OrderedCabinetField> { new OrderedCabinetField { DbName = "DOCNO" } } }
                };
                target.Query.FileCabinet = "cab";
                target.Query.SearchDialog = "search";
                var config = new PdfTaskConfiguration { Name = "Ftp export", ConnectionId = source.ConnectionId, Target = target };

                TaskCompletionEventArgs done = null;
                Func<string[]> run = () =>
                {
                    using (var task = new PdfTask(config))
                        task.ExecuteTask(e => done = e, new List<Connectivity> { source, ftp });
                    Assert.True(done.CompletionStatus == TaskCompletionStatus.Successful, done.Error?.ToString());
                    return Directory.GetFiles(Path.Combine(server.Root, "out")).Select(Path.GetFileName).OrderBy(f => f).ToArray();
                };

                var files = run();
                // Names are the padded id, the uniqueness suffix, a page suffix only for split
                // PDFs, then the extension and .pgp.
                Assert.Equal(new[] { "00000001-[1]_pg1.csv.pgp", "00000001-[1]_pg1.pdf.pgp", "00000001-[1]_pg2.csv.pgp", "00000001-[1]_pg2.pdf.pgp",
                    "00000002-[1]_pg1.csv.pgp", "00000002-[1]_pg1.pdf.pgp", "00000003-[1].csv.pgp", "00000003-[1].txt.pgp" }, files);
                // OpenPGP packets start with the tag bit set.
                Assert.True((File.ReadAllBytes(Path.Combine(server.Root, "out", files[1]))[0] & 0x80) != 0);
                // A second run keeps the text document that is not split under its own name.
                Assert.Equal(new[] { "00000003-[1].csv.pgp", "00000003-[1].txt.pgp", "00000003-[2].csv.pgp", "00000003-[2].txt.pgp" },
                    run().Where(f => f.StartsWith("00000003")).ToArray());
                // A target without file-name settings exports under the plain document id.
                target.FileName = null;
                // Contains, because files from earlier runs remain in the folder.
                Assert.Contains("00000003.txt.pgp", run());
            }
        }
    }
}
