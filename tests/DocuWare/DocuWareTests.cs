using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using PrisaTor.DocuWare.Api;
using PrisaTor.DocuWare.Api.Organizations;
using PrisaTor.DocuWare.Api.Organizations.FileCabinets;
using PrisaTor.DocuWare.Api.Organizations.FileCabinets.Dialogs;
using PrisaTor.DocuWare.Api.Organizations.FileCabinets.Documents;
using PrisaTor.DocuWare.Api.Organizations.FileCabinets.Metadata;
using PrisaTor.DocuWare.Api.Organizations.FileCabinets.Query;
using PrisaTor.DocuWare.Api.Security;
using Xunit;

namespace Tests
{
    /// <summary>
    /// The DocuWare jobs through the REST agent, as the PDF tasks call it, on the stand-in server's
    /// folder store (one fresh store per test).
    /// </summary>
    [Collection("DocuWare store")]
    public class DocuWareTests : IDisposable
    {
        /// <summary>
        /// Each test instance gets its own store folder, so one test never sees another's documents
        /// or edits.
        /// </summary>
        private readonly string store = Path.Combine(Path.GetTempPath(), "dwstore-" + Guid.NewGuid().ToString("N"));
        private readonly IAgent agent = new PrisaTor.DocuWare.Api.REST.Agent();

        public DocuWareTests()
        {
            // The store location is passed in through a process-wide environment variable. The
            // shared collection keeps classes that set it from running in parallel.
            Environment.SetEnvironmentVariable("DOCUWARE_STORE", store);
            // The host folder "localhost" matches the host of the URI used in Connect.
            Directory.CreateDirectory(Path.Combine(store, "localhost"));
            // The field order here is the order checked in ListsCabinetsFieldsAndDialogs: TEXT,
            // DECIMAL, DATE, TEXT. fc1 has only a search dialog and fc2 only a store dialog.
            new XElement("Organization", new XAttribute("Id", "org1"), new XAttribute("Name", "Acme Org"),
                new XElement("User", new XAttribute("Name", "alice"), new XAttribute("Password", "secret")),
                new XElement("FileCabinet", new XAttribute("Id", "fc1"), new XAttribute("Name", "Invoices"),
                    Field("COMPANY", "Text"), Field("AMOUNT", "Decimal"), Field("INVDATE", "Date"), Field("STATUS", "Text"),
                    new XElement("Dialog", new XAttribute("Id", "s1"), new XAttribute("Type", "Search"), new XAttribute("DisplayName", "Find"),
                        new XElement("Field", new XAttribute("DBName", "COMPANY")), new XElement("Field", new XAttribute("DBName", "INVDATE")))),
                new XElement("FileCabinet", new XAttribute("Id", "fc2"), new XAttribute("Name", "Archive"),
                    Field("ARCHCOMPANY", "Text"), Field("ARCHDATE", "Date"),
                    new XElement("Dialog", new XAttribute("Id", "st2"), new XAttribute("Type", "Store"), new XAttribute("DisplayName", "Store"),
                        new XElement("Field", new XAttribute("DBName", "ARCHCOMPANY")))))
                .Save(Path.Combine(store, "localhost", "organization.xml"));
            // The five documents are chosen so the queries split them. Document 3 has two
            // sections, document 4 has none, and document 4's company only shares a prefix with
            // documents 1 and 3.
            Doc(1, "Acme", "10.50", "2024-01-15", "open", ("a.pdf", "application/pdf", "%PDF-1 first"));
            Doc(2, "Beta", "99", "2024-02-01", "open", ("b.txt", "text/plain", "beta"));
            Doc(3, "Acme", "5", "2024-03-20", "paid", ("c1.txt", "text/plain", "part one"), ("c2.txt", "text/plain", "part two"));
            // The 2023-12-31 date keeps document 4 out of the 2024 range in the And query.
            Doc(4, "Acme Ltd", "42", "2023-12-31", "paid");
            Doc(5, "Gamma", "7", "2024-01-20", "paid");
        }

        public void Dispose()
        {
            agent.Disconnect();
            Directory.Delete(store, true);
        }

        /// <summary>
        /// Precision is 2 only for Decimal fields and 0 for every other type.
        /// </summary>
        private static XElement Field(string name, string type) =>
            new XElement("Field", new XAttribute("DBName", name), new XAttribute("Type", type), new XAttribute("Precision", type == "Decimal" ? 2 : 0));

        /// <summary>
        /// Each document is a folder named by its id, holding index.xml and one file per section.
        /// Sections keep the order of the files argument, so the second tuple is section index 1.
        /// </summary>
        private void Doc(int id, string company, string amount, string date, string status, params (string name, string type, string text)[] files)
        {
            string dir = Path.Combine(store, "localhost", "fc1", id.ToString());
            Directory.CreateDirectory(dir);
            XElement x = new XElement("Document",
                new XElement("Field", new XAttribute("Name", "COMPANY"), company), new XElement("Field", new XAttribute("Name", "AMOUNT"), amount),
                new XElement("Field", new XAttribute("Name", "INVDATE"), date), new XElement("Field", new XAttribute("Name", "STATUS"), status));
            foreach (var f in files)
            {
                File.WriteAllText(Path.Combine(dir, f.name), f.text);
                x.Add(new XElement("Section", new XAttribute("File", f.name), new XAttribute("ContentType", f.type)));
            }
            x.Save(Path.Combine(dir, "index.xml"));
        }

        /// <summary>
        /// The default is the password stored for the user in organization.xml. Any other value is
        /// refused with a 401.
        /// </summary>
        private AuthenticatedEventArgs Connect(string password = "secret")
        {
            ServiceHost host = new ServiceHost(new Uri("http://localhost/DocuWare/Platform"), "Connection");
            return agent.Connect(host, new Credential("alice", password, AuthenticationType.DocuWare));
        }

        /// <summary>
        /// This logs on again on every call. Tests that need two cabinets reuse the same agent.
        /// </summary>
        private ICabinet Cabinet(string id)
        {
            Connect();
            IOrganization org = agent.GetOrganization(agent.CurrentUser.Organization);
            org.LoadSelf();
            ICabinet cab = org.GetFileCabinet(id);
            cab.LoadSelf();
            return cab;
        }

        /// <summary>
        /// Count caps the items in one result block. With no conditions the query matches every
        /// document.
        /// </summary>
        private static QueryExpression Query(QueryExpressionOperation operation, int count, params QueryCondition[] conditions)
        {
            QueryExpression q = new QueryExpression { QueryOperation = operation, Count = count };
            q.Conditions.AddRange(conditions);
            return q;
        }

        /// <summary>
        /// The document is found through an unfiltered result of up to 100 items, so all five ids
        /// are reachable. LoadSelf then fills in its fields and sections.
        /// </summary>
        private IDocument Document(ICabinet cab, int id)
        {
            IDocument doc = cab.GetSearchDialog("s1").GetQueryResults(Query(QueryExpressionOperation.And, 100)).FindDocumentById(id);
            doc.LoadSelf();
            return doc;
        }

        /// <summary>
        /// Result order is kept, so comparing the list also checks sorting and paging.
        /// </summary>
        private static List<int> Ids(IQueryResult result) => result.Items.Select(m => m.Id).ToList();

        [Fact]
        public void LogOnChecksThePassword()
        {
            AuthenticatedEventArgs result = Connect();
            Assert.True(result.IsAuthenticated);
            Assert.True(agent.IsConnected);
            Assert.Equal("org1", agent.CurrentUser.Organization);
            // A refused log-on throws and leaves the agent disconnected, even after an earlier
            // success.
            ApiException refused = Assert.Throws<ApiException>(() => Connect("wrong"));
            Assert.Contains("401", refused.Message);
            Assert.False(agent.IsConnected);
        }

        [Fact]
        public void ListsCabinetsFieldsAndDialogs()
        {
            ICabinet cab = Cabinet("fc1");
            Assert.Equal(new[] { "Invoices", "Archive" }, agent.GetOrganizations().Single().GetFileCabinets().Select(m => m.Name));
            // SequenceEqual is used because the types must come back in declared order.
            Assert.True(new[] { FieldType.TEXT, FieldType.DECIMAL, FieldType.DATE, FieldType.TEXT }.SequenceEqual(cab.Fields.Select(m => m.FieldType)));
            Assert.Equal(FieldScope.Cabinet, cab.Fields[0].Scope);
            IDialog search = cab.GetSearchDialogs().Single();
            search.LoadSelf();
            Assert.Equal(new[] { "COMPANY", "INVDATE" }, search.Fields.Select(m => m.DbName));
            Assert.Equal(DialogTypes.Search, search.Type);
            Assert.Empty(cab.GetStoreDialogs());
            Assert.Equal("st2", Cabinet("fc2").GetStoreDialogs().Single().Id);
        }

        [Fact]
        public void SearchJoinsConditionsSortsAndPages()
        {
            IDialog dialog = Cabinet("fc1").GetSearchDialog("s1");
            // The prefix condition matches documents 1, 3 and 4 regardless of case. The 2024 date
            // range then drops document 4.
            QueryExpression and = Query(QueryExpressionOperation.And, 100, QueryCondition.Create("COMPANY", "acme*"), QueryCondition.Create("INVDATE", "2024-01-01", "2024-12-31"));
            Assert.Equal(new[] { 1, 3 }, Ids(dialog.GetQueryResults(and)));
            QueryExpression or = Query(QueryExpressionOperation.Or, 100, QueryCondition.Create("COMPANY", "Beta"), QueryCondition.Create("STATUS", "paid"));
            // A second value on one condition widens it: COMPANY matches either listed name.
            or.Conditions[0].Value.Add("Gamma");
            or.Sorting.Add(new SortCondition("AMOUNT", SortDirection.Descending));
            // The Or matches 2 and 5 by company plus 3, 4 and 5 as paid. Sorted by AMOUNT
            // descending this gives 99, 42, 7, 5.
            Assert.Equal(new[] { 2, 4, 5, 3 }, Ids(dialog.GetQueryResults(or)));

            // A block size of 2 over five matches gives blocks of 2, 2 and 1. Count.Count stays at
            // the total, 5, in every block.
            QueryExpression all = Query(QueryExpressionOperation.And, 2);
            all.Sorting.Add(new SortCondition("INVDATE", SortDirection.Ascending));
            IQueryResult block = dialog.GetQueryResults(all);
            List<int> paged = new List<int>();
            List<bool> more = new List<bool>();
            while (block != null)
            {
                paged.AddRange(Ids(block));
                more.Add(block.Count.HasMore);
                Assert.Equal(5, block.Count.Count);
                block = block.HasMore ? block.GetNext() : null;
            }
            // INVDATE ascending: 2023-12-31, 2024-01-15, 2024-01-20, 2024-02-01, 2024-03-20.
            Assert.Equal(new[] { 4, 1, 5, 2, 3 }, paged);
            // HasMore is false only on the last block.
            Assert.Equal(new[] { true, true, false }, more);
        }

        [Fact]
        public void DownloadsTheStoredBytes()
        {
            ICabinet cab = Cabinet("fc1");
            FileDownload request = new FileDownload { TargetFileType = FileDownLoadType.Default };
            FileDownloadResult whole = Document(cab, 1).GetFileDownload(request).GetAwaiter().GetResult();
            Assert.Equal("%PDF-1 first", System.Text.Encoding.UTF8.GetString(whole.Contents));
            Assert.Equal("application/pdf", whole.ContentType);
            // The name is the document id padded to eight digits, not the stored file name.
            Assert.Equal("00000001.pdf", whole.FileName);
            IDocument two = Document(cab, 3);
            Assert.Equal(2, two.Sections.Count);
            // Section indexes are zero-based: 1 is the second file, c2.txt.
            FileDownloadResult section = two.GetSectionDownload(request, 1).GetAwaiter().GetResult();
            Assert.Equal("part two", System.Text.Encoding.UTF8.GetString(section.Contents));
        }

        [Fact]
        public void UpdatedIndexFieldIsPersisted()
        {
            IDocument doc = Document(Cabinet("fc1"), 2);
            IIndexField status = doc["STATUS"];
            status.Value = "paid";
            doc.UpdateIndexFields(new List<IIndexField> { status });
            // The value is read through a fresh log-on and lookup, so it comes from the store and
            // not from the edited object.
            Assert.Equal("paid", Document(Cabinet("fc1"), 2)["STATUS"].Value);
        }

        [Fact]
        public void SecondLockFailsUntilReleased()
        {
            IDocument doc = Document(Cabinet("fc1"), 1);
            doc.LockDocument(doc.Create20SecondLock());
            // While the 20-second lock is held, a second lock on the same document throws, even
            // for the same user.
            LockException held = Assert.Throws<LockException>(() => doc.LockDocument(doc.Create20SecondLock()));
            Assert.Equal("Document [1] is locked in DocuWare Web Client by: alice", held.Message);
            doc.LockDocument(doc.CreateLockRelease());
            // After the release a new lock succeeds.
            doc.LockDocument(doc.Create20SecondLock());
        }

        [Fact]
        public void DeletedDocumentIsGone()
        {
            ICabinet cab = Cabinet("fc1");
            Document(cab, 4).DeleteSelfAsync().GetAwaiter().GetResult();
            // Document 4 is gone from an unfiltered search, and the rest keep id order.
            Assert.Equal(new[] { 1, 2, 3, 5 }, Ids(cab.GetSearchDialog("s1").GetQueryResults(Query(QueryExpressionOperation.And, 100))));
        }

        [Fact]
        public void StoresThroughStoreDialogWithFieldMapping()
        {
            ICabinet source = Cabinet("fc1");
            ICabinet target = Cabinet("fc2");
            // Index 0 maps the company field and index 2 the date field into fc2's two fields.
            // AMOUNT and STATUS are not carried over.
            List<FieldExportMap> map = new List<FieldExportMap>
            {
                new FieldExportMap { SourceField = source.Fields[0], DestinationField = target.Fields[0] },
                new FieldExportMap { SourceField = source.Fields[2], DestinationField = target.Fields[1] }
            };
            IStoreDialog dialog = target.GetStoreDialog("st2");
            StoreParameter param = new StoreParameter(Document(source, 3), map, default, null, false, false);
            IDocument stored = dialog.ChunkStoreSectionedDocumentAsync(param).GetAwaiter().GetResult();
            Assert.Equal("Acme", stored["ARCHCOMPANY"].Value);
            // The date stored as text in the source comes back as a DateTime.
            Assert.Equal(new DateTime(2024, 3, 20), stored["ARCHDATE"].Value);
            Assert.Equal(2, stored.Sections.Count);
            FileDownloadResult second = stored.GetSectionDownload(new FileDownload(), 1).GetAwaiter().GetResult();
            Assert.Equal("part two", System.Text.Encoding.UTF8.GetString(second.Contents));
        }

        [Fact]
        public void SelectListGivesDistinctSortedValuesInBlocks()
        {
            ICabinet cab = Cabinet("fc1");
            // With Limit 2, distinct COMPANY values come in blocks of two, and GetNext returns the
            // following block.
            ISelectList list = cab.GetSelectList(new SelectListRequest(cab.Fields[0]) { Limit = 2, SortDirection = SortDirection.Descending });
            Assert.Equal(new[] { "Gamma", "Beta" }, list.Value);
            // The value shared by documents 1 and 3 appears only once.
            Assert.Equal(new[] { "Acme Ltd", "Acme" }, list.GetNext());
            // ValuePrefix matches regardless of case, and without SortDirection the values come
            // back ascending.
            Assert.Equal(new[] { "Acme", "Acme Ltd" }, cab.GetSelectList(new SelectListRequest(cab.Fields[0]) { ValuePrefix = "ac" }).Value);
        }
    }
}
