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
        }

        [Theory]
        [InlineData(true)]
        [InlineData(false)]
        public void TranslateRoundTrip(bool strip)
        {
            bool before = Settings.StripXmlNameSpaces;
            try
            {
                Settings.StripXmlNameSpaces = strip;
                string xml = Translate.ToXml(new Sample { Name = "job", Count = 3 });
                Assert.Equal(!strip, xml.Contains("xmlns:xsi"));
                Sample back = Translate.FromXml<Sample>(xml);
                Assert.Equal("job", back.Name);
                Assert.Equal(3, back.Count);
            }
            finally { Settings.StripXmlNameSpaces = before; }
        }
    }
}
