using System.Xml.Linq;

namespace TeltaLix.Tests;

/// <summary>
/// Reads the library's files under src/, found from the test's output folder upwards.
/// </summary>
internal static class Source
{
    public static readonly string Root = FindRoot();

    private static string FindRoot()
    {
        var directory = new DirectoryInfo(AppContext.BaseDirectory);

        while (!File.Exists(Path.Combine(directory.FullName, "src", "TeltaLix.csproj")))
            directory = directory.Parent ?? throw new DirectoryNotFoundException("src/TeltaLix.csproj");

        return Path.Combine(directory.FullName, "src");
    }

    public static string Text(string path) => File.ReadAllText(Path.Combine(Root, path));

    public static XDocument Xml(string path) => XDocument.Load(Path.Combine(Root, path));
}
