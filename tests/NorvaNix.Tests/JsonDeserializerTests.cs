using System;
using System.IO;
using System.Linq;
using NorvaNix.CommonControls.HelperClasses;
using Xunit;

namespace NorvaNix.Tests
{
    public class JsonDeserializerTests
    {
        public class Rule
        {
            public string Name { get; set; }
            public int Value { get; set; }
        }

        [Fact]
        public void ReadsFromPathListAndFileUrlAndGivesDefaultForMalformedText()
        {
            var folder = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            Directory.CreateDirectory(folder);
            try
            {
                var one = Path.Combine(folder, "rule.json");
                var list = Path.Combine(folder, "rules.json");
                var malformed = Path.Combine(folder, "malformed.json");
                File.WriteAllText(one, "{\"Name\":\"Width\",\"Value\":3}");
                File.WriteAllText(list, "[{\"Name\":\"A\",\"Value\":1},{\"Name\":\"B\",\"Value\":2}]");
                File.WriteAllText(malformed, "{\"Name\":");

                Assert.Equal(3, JsonDeserializer<Rule>.DeserializeJsonFromPath(one).Value);
                Assert.Equal(new[] { "A", "B" }, JsonDeserializer<Rule>.DeserializeJsonFromPathList(list).Select(r => r.Name));
                Assert.Equal("Width", JsonDeserializer<Rule>.DeserializeJsonFromUrl(new Uri(one).AbsoluteUri).Name);
                Assert.Null(JsonDeserializer<Rule>.DeserializeJsonFromUrl(new Uri(malformed).AbsoluteUri));
                Assert.Null(JsonDeserializer<Rule>.DeserializeJson(File.ReadAllText(malformed)));
            }
            finally
            {
                Directory.Delete(folder, true);
            }
        }
    }
}
