using System;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using LorriTo.Process.Tasks.Pdf;
using PdfSharp.Pdf;

namespace Tests.Tasks
{
    /// <summary>
    /// A folder store for the DocuWare stand-in (DOCUWARE_STORE) with one organization, user and
    /// cabinet "cab" (DOCNO text, AMOUNT numeric, STATUS text) holding documents added by Add, and
    /// an empty cabinet "dest" (DOCNUM text) with store dialog "store".
    /// </summary>
    public sealed class DocuWareStore : IDisposable
    {
        /// <summary>
        /// The host part names the store subfolder that holds the cabinets and organization.xml.
        /// </summary>
        public const string Uri = "http://127.0.0.1/DocuWare/Platform";
        public string Folder { get; }
        public string Cabinet => Path.Combine(Folder, "127.0.0.1", "cab");
        /// <summary>
        /// The earlier value is captured at construction so Dispose can put it back for the next
        /// store.
        /// </summary>
        readonly string previous = Environment.GetEnvironmentVariable("DOCUWARE_STORE");

        public DocuWareStore()
        {
            // GetRandomFileName gives each instance its own folder name without creating anything.
            Folder = Path.Combine(Path.GetTempPath(), "dwstore-" + Path.GetRandomFileName());
            // The host folder and cabinet folder are created in one call.
            Directory.CreateDirectory(Cabinet);
            // The tests expect these fields: DOCNO, AMOUNT and STATUS in "cab", and DOCNUM in
            // "dest". The search dialog exposes DOCNO and STATUS only.
            new XElement("Organization", new XAttribute("Id", "1"), new XAttribute("Name", "Org"),
                new XElement("User", new XAttribute("Name", "admin"), new XAttribute("Password", "pw")),
                new XElement("FileCabinet", new XAttribute("Id", "cab"), new XAttribute("Name", "Archive"),
                    new XElement("Field", new XAttribute("DBName", "DOCNO"), new XAttribute("Type", "Text"), new XAttribute("Length", 20)),
                    new XElement("Field", new XAttribute("DBName", "AMOUNT"), new XAttribute("Type", "Numeric")),
                    new XElement("Field", new XAttribute("DBName", "STATUS"), new XAttribute("Type", "Text"), new XAttribute("Length", 20)),
                    new XElement("Dialog", new XAttribute("Id", "search"), new XAttribute("DisplayName", "Search"), new XAttribute("Type", "Search"),
                        new XElement("Field", new XAttribute("DBName", "DOCNO")), new XElement("Field", new XAttribute("DBName", "STATUS")))),
                new XElement("FileCabinet", new XAttribute("Id", "dest"), new XAttribute("Name", "Copies"),
                    new XElement("Field", new XAttribute("DBName", "DOCNUM"), new XAttribute("Type", "Text"), new XAttribute("Length", 20)),
                    new XElement("Dialog", new XAttribute("Id", "store"), new XAttribute("DisplayName", "Store"), new XAttribute("Type", "Store"),
                        new XElement("Field", new XAttribute("DBName", "DOCNUM")))))
                .Save(Path.Combine(Folder, "127.0.0.1", "organization.xml"));
            // The variable is set only after the store has been written.
            Environment.SetEnvironmentVariable("DOCUWARE_STORE", Folder);
        }

        /// <summary>A document with the given fields and one PDF section of the given pages (none: a database record).</summary>
        public void Add(int id, int pages, params (string Name, string Value)[] fields)
        {
            // Ids name the folders, so adding the same id twice overwrites index.xml and scan.pdf.
            string dir = Path.Combine(Cabinet, id.ToString());
            Directory.CreateDirectory(dir);
            var index = new XElement("Document", fields.Select(f => new XElement("Field", new XAttribute("Name", f.Name), f.Value)));
            // With pages at 0 no PDF is written and the document has no section.
            if (pages > 0)
            {
                using (var doc = new PdfDocument())
                {
                    for (int i = 0; i < pages; i++)
                        doc.AddPage();
                    doc.Save(Path.Combine(dir, "scan.pdf"));
                }
                index.Add(new XElement("Section", new XAttribute("File", "scan.pdf"), new XAttribute("ContentType", "application/pdf")));
            }
            index.Save(Path.Combine(dir, "index.xml"));
        }

        /// <summary>Adds a text/plain section to document id.</summary>
        public void AddText(int id, string text)
        {
            string dir = Path.Combine(Cabinet, id.ToString());
            File.WriteAllText(Path.Combine(dir, "note.txt"), text);
            // Add must already have run for this id, because index.xml is loaded from its folder.
            // A second call overwrites note.txt and lists it twice.
            var index = XElement.Load(Path.Combine(dir, "index.xml"));
            index.Add(new XElement("Section", new XAttribute("File", "note.txt"), new XAttribute("ContentType", "text/plain")));
            index.Save(Path.Combine(dir, "index.xml"));
        }

        /// <summary>
        /// This returns the first matching field's text, or null when the document lacks that
        /// field.
        /// </summary>
        public string Field(int id, string name, string cabinet = "cab") =>
            (string)XElement.Load(Path.Combine(Folder, "127.0.0.1", cabinet, id.ToString(), "index.xml")).Elements("Field").FirstOrDefault(e => (string)e.Attribute("Name") == name);

        /// <summary>
        /// The credentials match the user written into organization.xml.
        /// </summary>
        public Connectivity Connection() =>
            new Connectivity { Name = "Archive", Uri = Uri, UserName = "admin", Password = "pw", Organization = "Org", AuthenticationMode = "DocuWare", PauseApiIterateRows = 0 };

        public void Dispose()
        {
            // The earlier value is restored first. If there was none, setting null removes the
            // variable.
            Environment.SetEnvironmentVariable("DOCUWARE_STORE", previous);
            Directory.Delete(Folder, true);
        }
    }
}
