// Stand-in for the DocuWare .NET client and server: the server's work over a local folder store.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Text.RegularExpressions;
using System.Threading;
using System.Threading.Tasks;
using System.Xml.Linq;
using DocuWare.Services.Http;
using DocuWare.Services.Http.Client;

namespace DocuWare.Platform.ServerClient
{
    /// <summary>
    /// One signed-on user's view of a server folder: %DOCUWARE_STORE%/&lt;host of the service URI&gt;/ holds
    /// organization.xml (users, cabinets, fields, dialogs) and &lt;cabinet id&gt;/&lt;document id&gt;/index.xml
    /// (index values, sections, lock) with the section files beside it.
    /// </summary>
    internal class Store
    {
        internal const string RootVariable = "DOCUWARE_STORE";
        static readonly object Sync = new object();
        static readonly CultureInfo Inv = CultureInfo.InvariantCulture;
        readonly string root, user;

        Store(string root, string user) { this.root = root; this.user = user; }

        XElement Org => XElement.Load(Path.Combine(root, "organization.xml"));

        static HttpClientRequestException Refuse(HttpStatusCode status, string message) => new HttpClientRequestException(status, message);

        /// <summary>Checks the user and password; a wrong one is refused with 401.</summary>
        internal static Store LogOn(Uri uri, string user, string password, string organization)
        {
            var folder = Environment.GetEnvironmentVariable(RootVariable);
            var root = Path.Combine(folder ?? "", uri.Host);
            if (string.IsNullOrEmpty(folder) || !File.Exists(Path.Combine(root, "organization.xml")))
                throw Refuse(HttpStatusCode.NotFound, $"No server at {uri}");
            var org = new Store(root, user).Org;
            if (organization != null && organization != (string)org.Attribute("Name") && organization != (string)org.Attribute("Id"))
                throw Refuse(HttpStatusCode.NotFound, $"No organization {organization}");
            if (!org.Elements("User").Any(u => (string)u.Attribute("Name") == user && (string)u.Attribute("Password") == password))
                throw Refuse(HttpStatusCode.Unauthorized, "Invalid user name or password");
            return new Store(root, user);
        }

        /// <summary>Runs one request; a refusal becomes a failed response.</summary>
        internal Task<DeserializedHttpResponse<T>> Run<T>(Func<T> work) => Task.Run(() =>
        {
            try { lock (Sync) return DeserializedHttpResponse<T>.Ok(work()); }
            catch (HttpClientRequestException e) { return DeserializedHttpResponse<T>.Fail(e.StatusCode, e.Error.Message); }
        });

        /// <summary>Runs a download; a refusal is thrown.</summary>
        internal Task<DeserializedHttpResponse<Stream>> RunDownload(Func<HttpContent> work) => Task.Run(async () =>
        {
            HttpContent content;
            lock (Sync) content = work();
            return DeserializedHttpResponse<Stream>.Ok(await content.ReadAsStreamAsync(), content.Headers);
        });

        internal static Task<DeserializedHttpResponse<Stream>> NotRendered() =>
            Task.FromResult(DeserializedHttpResponse<Stream>.Fail(HttpStatusCode.NotImplemented, "The stand-in renders no images"));

        internal Organization Organization()
        {
            var x = Org;
            return new Organization { Store = this, Id = (string)x.Attribute("Id"), Name = (string)x.Attribute("Name"),
                SelfRelationLink = $"Organizations/{(string)x.Attribute("Id")}", FilecabinetsRelationLink = "FileCabinets" };
        }

        internal UserInfo UserInfo()
        {
            var u = Org.Elements("User").First(e => (string)e.Attribute("Name") == user);
            return new UserInfo { User = new User { Store = this, Name = user, DBName = user, EMail = (string)u.Attribute("EMail") }, LoginInfo = new LoginInfo() };
        }

        internal IEnumerable<FileCabinet> Cabinets() => Org.Elements("FileCabinet").Select(c => new FileCabinet
        {
            Store = this, Id = (string)c.Attribute("Id"), Name = (string)c.Attribute("Name"), Color = (string)c.Attribute("Color"),
            IsBasket = (bool?)c.Attribute("IsBasket") ?? false, Default = (bool?)c.Attribute("Default") ?? false,
            Fields = c.Elements("Field").Select(f => new FileCabinetField
            {
                DBFieldName = (string)f.Attribute("DBName"), DisplayName = (string)f.Attribute("DisplayName") ?? (string)f.Attribute("DBName"),
                DWFieldType = (DWFieldType)Enum.Parse(typeof(DWFieldType), (string)f.Attribute("Type") ?? "Text", true),
                Length = (int?)f.Attribute("Length") ?? 0, Precision = (int?)f.Attribute("Precision") ?? 0,
                Scope = (string)f.Attribute("Scope") == "System" ? FileCabinetFieldScope.System : FileCabinetFieldScope.User
            }).ToList()
        });

        internal FileCabinet Cabinet(string id) => Cabinets().FirstOrDefault(c => c.Id == id) ?? throw Refuse(HttpStatusCode.NotFound, $"No file cabinet {id}");

        internal IEnumerable<Dialog> Dialogs(string cabinetId)
        {
            var cab = Cabinet(cabinetId);
            return Org.Elements("FileCabinet").First(c => (string)c.Attribute("Id") == cabinetId).Elements("Dialog").Select(d => new Dialog
            {
                Store = this, FileCabinetId = cabinetId, Id = (string)d.Attribute("Id"), DisplayName = (string)d.Attribute("DisplayName"),
                Type = (DialogTypes)Enum.Parse(typeof(DialogTypes), (string)d.Attribute("Type"), true),
                IsDefault = (bool?)d.Attribute("IsDefault") ?? false, AssignedDialogId = (string)d.Attribute("AssignedDialogId"),
                Fields = d.Elements("Field").Select(f => (x: f, c: cab.Fields.First(c => c.DBFieldName == (string)f.Attribute("DBName")))).Select(p => new DialogField
                {
                    DBFieldName = p.c.DBFieldName, DlgLabel = (string)p.x.Attribute("Label") ?? p.c.DisplayName, DWFieldType = p.c.DWFieldType,
                    Length = p.c.Length, Precision = p.c.Precision, Visible = (bool?)p.x.Attribute("Visible") ?? true,
                    ReadOnly = (bool?)p.x.Attribute("ReadOnly") ?? false, SelectListOnly = (bool?)p.x.Attribute("SelectListOnly") ?? false
                }).ToList()
            });
        }

        string DocDir(string cabinetId, int id) => Path.Combine(root, cabinetId, id.ToString(Inv));

        IEnumerable<int> Ids(string cabinetId)
        {
            var dir = Path.Combine(root, cabinetId);
            if (!Directory.Exists(dir)) return Enumerable.Empty<int>();
            return Directory.GetDirectories(dir).Select(Path.GetFileName).Where(n => n.All(char.IsDigit)).Select(int.Parse).OrderBy(i => i).ToList();
        }

        (XElement x, string file) Index(string cabinetId, int id)
        {
            var file = Path.Combine(DocDir(cabinetId, id), "index.xml");
            if (!File.Exists(file)) throw Refuse(HttpStatusCode.NotFound, $"No document {id} in file cabinet {cabinetId}");
            return (XElement.Load(file), file);
        }

        IEnumerable<(string Id, string File, string Name, string Type)> SectionFiles(string cabinetId, int id, XElement x) =>
            x.Elements("Section").Select((s, n) => ($"{id}-{n}", Path.Combine(DocDir(cabinetId, id), (string)s.Attribute("File")),
                (string)s.Attribute("Name") ?? (string)s.Attribute("File"), (string)s.Attribute("ContentType") ?? "application/octet-stream"));

        static ItemChoiceType ItemType(FileCabinetField f)
        {
            switch (f.DWFieldType)
            {
                case DWFieldType.Numeric: return f.Precision > 0 ? ItemChoiceType.Decimal : ItemChoiceType.Int;
                case DWFieldType.Text: return ItemChoiceType.String;
                default: return (ItemChoiceType)Enum.Parse(typeof(ItemChoiceType), f.DWFieldType.ToString());
            }
        }

        /// <summary>A value as the field's type: DateTime, int/decimal or string (invariant text first, then the current culture).</summary>
        static object Typed(string s, FileCabinetField f)
        {
            if (string.IsNullOrWhiteSpace(s)) return null;
            switch (f.DWFieldType)
            {
                case DWFieldType.Date:
                case DWFieldType.DateTime:
                    var d = DateTime.TryParse(s, Inv, DateTimeStyles.None, out var x) ? x : DateTime.Parse(s, CultureInfo.CurrentCulture);
                    return f.DWFieldType == DWFieldType.Date ? d.Date : d;
                case DWFieldType.Numeric:
                case DWFieldType.Decimal:
                    var n = decimal.TryParse(s, NumberStyles.Number, Inv, out var m) ? m : decimal.Parse(s, CultureInfo.CurrentCulture);
                    return ItemType(f) == ItemChoiceType.Int ? (object)(int)n : n;
                default:
                    return s;
            }
        }

        static string Format(object v) =>
            v is DateTime d ? d.ToString(d.TimeOfDay == TimeSpan.Zero ? "yyyy-MM-dd" : "s", Inv) : v is IFormattable f ? f.ToString(null, Inv) : v?.ToString();

        static int Compare(object a, object b)
        {
            if (a == null || b == null) return a == null ? (b == null ? 0 : -1) : 1;
            if (a is DateTime x && b is DateTime y) return x.CompareTo(y);
            if (a is string || b is string) return string.Compare(Format(a), Format(b), StringComparison.CurrentCultureIgnoreCase);
            return Convert.ToDecimal(a, Inv).CompareTo(Convert.ToDecimal(b, Inv));
        }

        static bool Like(string s, string pattern) =>
            Regex.IsMatch(s, "^" + Regex.Escape(pattern).Replace("\\*", ".*").Replace("\\?", ".") + "$", RegexOptions.IgnoreCase);

        internal Document Load(string cabinetId, int id)
        {
            var (x, file) = Index(cabinetId, id);
            var cab = Cabinet(cabinetId);
            var link = $"FileCabinets/{cabinetId}/Documents/{id}";
            var doc = new Document
            {
                Store = this, CabinetId = cabinetId, Id = id, SelfRelationLink = link, SectionsRelationLink = link + "/Sections",
                FileDownloadRelationLink = link + "/FileDownload", CreatedAt = Directory.GetCreationTime(DocDir(cabinetId, id)),
                CreatedAtSpecified = true, LastModified = File.GetLastWriteTime(file), LastModifiedSpecified = true,
                Fields = cab.Fields.Select(f =>
                {
                    var all = x.Elements("Field").Where(e => (string)e.Attribute("Name") == f.DBFieldName).Select(e => (string)e).ToList();
                    var v = f.DWFieldType != DWFieldType.Keywords ? Typed(all.FirstOrDefault(), f) : all.Count == 0 ? null : new DocumentIndexFieldKeywords { Keyword = all };
                    return new DocumentIndexField { FieldName = f.DBFieldName, FieldLabel = f.DisplayName, Item = v, IsNull = v == null, ItemElementName = ItemType(f) };
                }).ToList(),
                Sections = SectionFiles(cabinetId, id, x).Select(s => new Section
                {
                    Store = this, CabinetId = cabinetId, DocumentId = id, Id = s.Id, ContentType = s.Type, OriginalFileName = s.Name,
                    FileSize = new FileInfo(s.File).Length, ContentModified = File.GetLastWriteTime(s.File), FileDownloadRelationLink = $"{link}/Sections/{s.Id}/FileDownload"
                }).ToList()
            };
            doc.Flags.IsDBRecord = doc.Sections.Count == 0;
            doc.ContentType = doc.Sections.FirstOrDefault()?.ContentType ?? "application/octet-stream";
            doc.FileSize = doc.Sections.Sum(s => s.FileSize);
            return doc;
        }

        /// <summary>Runs a dialog expression and gives the first block of the sorted hits.</summary>
        internal DocumentsQueryResult Query(string cabinetId, DialogExpression expression)
        {
            var cab = Cabinet(cabinetId);
            var docs = Ids(cabinetId).Select(id => Load(cabinetId, id)).Where(d =>
            {
                var matches = expression.Condition.Where(c => c.Value != null && c.Value.Any(v => !string.IsNullOrEmpty(v))).Select(c => Matches(d, cab, c)).ToList();
                return matches.Count == 0 || (expression.Operation == DialogExpressionOperation.Or ? matches.Any(h => h) : matches.All(h => h));
            });
            var comparer = Comparer<object>.Create(Compare);
            foreach (var s in expression.SortOrder ?? new List<SortedField>())
            {
                Func<Document, object> key = d => d[s.Field]?.Item;
                docs = docs is IOrderedEnumerable<Document> o
                    ? (s.Direction == SortDirection.Desc ? o.ThenByDescending(key, comparer) : o.ThenBy(key, comparer))
                    : (s.Direction == SortDirection.Desc ? docs.OrderByDescending(key, comparer) : docs.OrderBy(key, comparer));
            }
            return Block(cabinetId, docs.Select(d => d.Id).ToList(), 0, expression.Count > 0 ? expression.Count : 100, DateTime.Now);
        }

        /// <summary>Values are OR'ed; * and ? are wildcards; two values of a date or number field are a from-to range.</summary>
        static bool Matches(Document d, FileCabinet cab, DialogExpressionCondition c)
        {
            var f = cab.Fields.FirstOrDefault(x => x.DBFieldName == c.DBName) ?? throw Refuse(HttpStatusCode.BadRequest, $"No field {c.DBName}");
            var v = d[c.DBName]?.Item;
            if (v == null) return false;
            if (c.Value.Count == 2 && f.DWFieldType >= DWFieldType.Numeric && f.DWFieldType <= DWFieldType.DateTime)
            {
                var from = Typed(c.Value[0], f); var to = Typed(c.Value[1], f);
                return (from == null || Compare(v, from) >= 0) && (to == null || Compare(v, to) <= 0);
            }
            var values = v is DocumentIndexFieldKeywords k ? k.Keyword.Cast<object>() : new[] { v };
            return values.Any(val => c.Value.Where(s => !string.IsNullOrEmpty(s)).Any(s => s.IndexOfAny(new[] { '*', '?' }) >= 0 ? Like(Format(val), s) : Compare(val, Typed(s, f)) == 0));
        }

        internal DocumentsQueryResult Block(string cabinetId, List<int> hits, int start, int size, DateTime stamp)
        {
            var more = start + size < hits.Count;
            return new DocumentsQueryResult
            {
                Store = this, CabinetId = cabinetId, Hits = hits, Start = start, BlockSize = size, TimeStamp = stamp, Title = Cabinet(cabinetId).Name,
                Items = hits.Skip(start).Take(size).Where(id => Directory.Exists(DocDir(cabinetId, id))).Select(id => Load(cabinetId, id)).ToList(),
                Count = new Count { Value = hits.Count, HasMore = more },
                NextRelationLink = more ? $"FileCabinets/{cabinetId}/Query/Results?start={start + size}&count={size}" : null
            };
        }

        /// <summary>Distinct values of a field over the hits of the expression (all documents without one): prefix, sort, then Start/Limit.</summary>
        internal SelectListResult SelectList(string cabinetId, SelectListExpression expression)
        {
            var f = Cabinet(cabinetId).Fields.FirstOrDefault(x => x.DBFieldName == expression.FieldName) ?? throw Refuse(HttpStatusCode.BadRequest, $"No field {expression.FieldName}");
            var ids = expression.DialogExpression == null ? Ids(cabinetId) : Query(cabinetId, expression.DialogExpression).Hits;
            var values = ids.Select(id => Format(Load(cabinetId, id)[f.DBFieldName].Item)).Where(v => v != null).Distinct(StringComparer.OrdinalIgnoreCase)
                .Where(v => string.IsNullOrEmpty(expression.ValuePrefix) || v.StartsWith(expression.ValuePrefix, StringComparison.OrdinalIgnoreCase));
            var comparer = Comparer<object>.Create(Compare);
            values = expression.SortDirection == SortDirection.Desc ? values.OrderByDescending(v => Typed(v, f), comparer) : values.OrderBy(v => Typed(v, f), comparer);
            var all = values.ToList();
            var block = all.Skip(expression.Start).Take(expression.Limit > 0 ? expression.Limit : int.MaxValue).ToList();
            return new SelectListResult { Store = this, CabinetId = cabinetId, Expression = expression, Value = block,
                NextRelationLink = expression.Start + block.Count < all.Count ? $"FileCabinets/{cabinetId}/SelectLists?start={expression.Start + block.Count}" : null };
        }

        internal Document Create(string cabinetId, List<DocumentIndexField> fields)
        {
            Cabinet(cabinetId);
            var id = Ids(cabinetId).DefaultIfEmpty(0).Max() + 1;
            Directory.CreateDirectory(DocDir(cabinetId, id));
            new XElement("Document").Save(Path.Combine(DocDir(cabinetId, id), "index.xml"));
            Update(cabinetId, id, fields);
            return Load(cabinetId, id);
        }

        internal DocumentIndexFields Update(string cabinetId, int id, List<DocumentIndexField> fields)
        {
            var cab = Cabinet(cabinetId);
            var (x, file) = Index(cabinetId, id);
            foreach (var f in fields ?? new List<DocumentIndexField>())
            {
                var cf = cab.Fields.FirstOrDefault(c => c.DBFieldName == f.FieldName) ?? throw Refuse(HttpStatusCode.BadRequest, $"No field {f.FieldName}");
                x.Elements("Field").Where(e => (string)e.Attribute("Name") == f.FieldName).Remove();
                var values = f.IsNull ? new object[0] : f.Item is DocumentIndexFieldKeywords k ? k.Keyword.ToArray() : new[] { Typed(Format(f.Item), cf) };
                foreach (var v in values.Where(v => v != null))
                    x.Add(new XElement("Field", new XAttribute("Name", f.FieldName), Format(v)));
            }
            x.Save(file);
            return new DocumentIndexFields { Field = Load(cabinetId, id).Fields };
        }

        internal BatchUpdateIndexFieldsResult BatchUpdate(string cabinetId, IEnumerable<int> ids, BatchUpdateProcessData data)
        {
            foreach (var id in ids.ToList())
            {
                try { Update(cabinetId, id, data.Field); }
                catch (HttpClientRequestException) when (!data.BreakOnError) { }
            }
            return new BatchUpdateIndexFieldsResult();
        }

        internal string Delete(string cabinetId, int id)
        {
            Index(cabinetId, id);
            Directory.Delete(DocDir(cabinetId, id), true);
            return "";
        }

        /// <summary>Locks for the interval, or releases with a zero one; a lock while another holds is refused with 403.</summary>
        internal string Lock(string cabinetId, int id, TimeSpan interval)
        {
            lock (Sync)
            {
                var (x, file) = Index(cabinetId, id);
                if (interval > TimeSpan.Zero && (DateTime?)x.Attribute("LockedUntil") > DateTime.UtcNow)
                    throw Refuse(HttpStatusCode.Forbidden, $"Document {id} is locked by user: {(string)x.Attribute("LockedBy")}. Retry later.");
                x.SetAttributeValue("LockedBy", interval > TimeSpan.Zero ? user : null);
                x.SetAttributeValue("LockedUntil", interval > TimeSpan.Zero ? (object)DateTime.UtcNow.Add(interval) : null);
                x.Save(file);
                return interval.ToString();
            }
        }

        /// <summary>A section's text: the .txt file of the section file's name beside it (pages split at form feeds), else none.</summary>
        internal DocumentTextshot Textshot(string cabinetId, int id, string sectionId)
        {
            var txt = Path.ChangeExtension(SectionFiles(cabinetId, id, Index(cabinetId, id).x).First(s => s.Id == sectionId).File, ".txt");
            return new DocumentTextshot { Pages = File.Exists(txt) ? File.ReadAllText(txt).Split('\f').ToList() : new List<string>() };
        }

        /// <summary>The stored bytes of one section, or of the only section, or a zip of all sections.</summary>
        internal HttpContent Download(string cabinetId, int id, string sectionId)
        {
            var secs = SectionFiles(cabinetId, id, Index(cabinetId, id).x).Where(s => sectionId == null || s.Id == sectionId).ToList();
            if (secs.Count == 0) throw Refuse(HttpStatusCode.NotFound, $"No content for document {id}");
            byte[] bytes; string type = secs[0].Type, name = secs[0].Name;
            if (secs.Count == 1) bytes = File.ReadAllBytes(secs[0].File);
            else
            {
                using (var ms = new MemoryStream())
                {
                    using (var zip = new ZipArchive(ms, ZipArchiveMode.Create, true))
                        foreach (var s in secs)
                            using (var e = zip.CreateEntry(Path.GetFileName(s.File)).Open()) { var b = File.ReadAllBytes(s.File); e.Write(b, 0, b.Length); }
                    bytes = ms.ToArray();
                }
                type = "application/zip"; name = $"{id}.zip";
            }
            var content = new ByteArrayContent(bytes);
            content.Headers.ContentType = new MediaTypeHeaderValue(type);
            content.Headers.ContentDisposition = new ContentDispositionHeaderValue("attachment") { FileName = name };
            return content;
        }

        internal static byte[] Read(IFileUploadInfo file)
        {
            try
            {
                using (var ms = new MemoryStream()) { file.CreateStream().CopyTo(ms); return ms.ToArray(); }
            }
            finally { file.DisposeStream(); }
        }

        /// <summary>Adds a section (mode null), or appends to (Append) or replaces (Create) the given section's bytes.</summary>
        internal Section AddSection(string cabinetId, int id, byte[] bytes, string name, string contentType, FileMode? mode, string sectionId = null)
        {
            var (x, file) = Index(cabinetId, id);
            if (mode == null)
            {
                name = name ?? "section";
                var n = x.Elements("Section").Count();
                var stored = $"{n}_{string.Concat(Path.GetFileName(name).Split(Path.GetInvalidFileNameChars()))}";
                File.WriteAllBytes(Path.Combine(DocDir(cabinetId, id), stored), bytes);
                x.Add(new XElement("Section", new XAttribute("File", stored), new XAttribute("Name", name),
                    new XAttribute("ContentType", contentType ?? "application/octet-stream")));
                x.Save(file);
                sectionId = $"{id}-{n}";
            }
            else
            {
                var s = SectionFiles(cabinetId, id, x).FirstOrDefault(f => f.Id == sectionId);
                if (s.File == null) throw Refuse(HttpStatusCode.NotFound, $"No section {sectionId}");
                using (var fs = new FileStream(s.File, mode.Value)) fs.Write(bytes, 0, bytes.Length);
            }
            return Load(cabinetId, id).Sections.First(s => s.Id == sectionId);
        }
    }

    /// <summary>Serves section content links on the connection's HttpClient: GET reads, POST replaces.</summary>
    internal class StoreHandler : HttpMessageHandler
    {
        readonly Store store;
        internal StoreHandler(Store store) { this.store = store; }

        protected override async Task<HttpResponseMessage> SendAsync(HttpRequestMessage request, CancellationToken cancellationToken)
        {
            var m = Regex.Match(request.RequestUri.AbsolutePath, @"FileCabinets/([^/]+)/Sections/((\d+)-\d+)/Content$");
            // Only section content links are served; every other path gives 404, unlike a DocuWare
            // server.
            if (!m.Success) return new HttpResponseMessage(HttpStatusCode.NotFound);
            var (cab, doc, sec) = (m.Groups[1].Value, int.Parse(m.Groups[3].Value), m.Groups[2].Value);
            if (request.Method == HttpMethod.Post)
                return new HttpResponseMessage((await store.Run(() => store.AddSection(cab, doc, request.Content.ReadAsByteArrayAsync().Result, null, null, FileMode.Create, sec))).StatusCode);
            var download = await store.Run(() => store.Download(cab, doc, sec));
            return new HttpResponseMessage(download.StatusCode) { Content = download.Content };
        }
    }
}
