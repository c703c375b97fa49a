using System.Xml.Serialization;
using VelriLix.Serialization.Convertor;
using Xunit;

namespace Tests
{
    public class SerializationTests
    {
        public class Sample
        {
            public string Name { get; set; }
            public int Count { get; set; }
            public int? Limit { get; set; }
            public Part Part { get; set; }
        }

        [XmlInclude(typeof(Derived))]
        public class Part { }
        public class Derived : Part { public string Extra { get; set; } }

        [Theory]
        [InlineData(true)]
        [InlineData(false)]
        public void TranslateRoundTrip(bool strip)
        {
            // StripXmlNameSpaces is a static setting shared with every other test. The finally
            // block puts the earlier value back, so the theory's two cases leave nothing behind.
            bool before = Settings.StripXmlNameSpaces;
            try
            {
                Settings.StripXmlNameSpaces = strip;
                string xml = Translate.ToXml(new Sample { Name = "job", Count = 3, Part = new Derived { Extra = "x" } });
                // Only the root start tag is checked. With stripping off it carries the xmlns:xsi
                // declaration; with stripping on it must not.
                Assert.Equal(!strip, xml.Substring(0, xml.IndexOf('>')).Contains("xmlns:xsi"));
                Sample back = Translate.FromXml<Sample>(xml);
                Assert.Equal("job", back.Name);
                Assert.Equal(3, back.Count);
                // Limit was never set, so the round trip must leave the nullable empty rather than
                // write 0.
                Assert.Null(back.Limit);
                // The XmlInclude on Part lets the value come back as Derived rather than as the
                // base type.
                Assert.Equal("x", Assert.IsType<Derived>(back.Part).Extra);
            }
            finally { Settings.StripXmlNameSpaces = before; }
        }
    }
}
