using System.Text.RegularExpressions;
using Xunit;

namespace TeltaLix.Tests;

public class ResourceTests
{
    /// <summary>
    /// StatusIcon builds a pack URI for each bitmap, and a bitmap that is missing or not built as
    /// Resource makes new BitmapImage throw when Status changes.
    /// </summary>
    [Fact]
    public void EveryStatusBitmapIsAPngBuiltAsResource()
    {
        var names = Regex.Matches(Source.Text("Controls/StatusIcon.cs"), @"GetImageSource\(""([^""]+)""\)")
            .Select(match => match.Groups[1].Value).ToList();
        var resources = Source.Xml("TeltaLix.csproj").Descendants("Resource")
            .Select(item => item.Attribute("Include").Value).ToList();

        Assert.Equal(7, names.Count);
        foreach (var name in names)
        {
            var bytes = File.ReadAllBytes(Path.Combine(Source.Root, "Resources", name));

            Assert.Equal(new byte[] { 0x89, (byte)'P', (byte)'N', (byte)'G' }, bytes.Take(4));
            Assert.Contains(resources, include => Regex.IsMatch(@"Resources\" + name,
                "^" + Regex.Escape(include).Replace(@"\*", "[^\\\\]*") + "$"));
        }
    }
}
