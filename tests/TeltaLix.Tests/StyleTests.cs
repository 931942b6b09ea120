using System.Text.RegularExpressions;
using System.Xml.Linq;
using Xunit;

namespace TeltaLix.Tests;

/// <summary>
/// The wiring between the controls' code and their XAML: default styles, template parts,
/// storyboards, colour keys and the properties that XAML names.
/// </summary>
public class StyleTests
{
    private static readonly XNamespace X = "http://schemas.microsoft.com/winfx/2006/xaml";
    private static readonly XNamespace Wpf = "http://schemas.microsoft.com/winfx/2006/xaml/presentation";

    /// <summary>Each class declared under src/, by name, with the file that declares it.</summary>
    private static readonly Dictionary<string, string> Classes = Directory
        .EnumerateFiles(Source.Root, "*.cs", SearchOption.AllDirectories)
        .Select(File.ReadAllText)
        .SelectMany(text => Regex.Matches(text, @"^\s*(?:(?:public|internal|private|protected|sealed|abstract|static) )*class (\w+)", RegexOptions.Multiline)
            .Select(match => (Name: match.Groups[1].Value, Text: text)))
        .GroupBy(item => item.Name).ToDictionary(group => group.Key, group => group.First().Text);

    /// <summary>The class and its base classes that are declared under src/.</summary>
    private static IEnumerable<string> Lineage(string name)
    {
        for (var current = name; current != null && Classes.TryGetValue(current, out var text);)
        {
            yield return current;
            current = Regex.Match(text, $@"\bclass {current}(?:<\w+>)?\s*:\s*(?:[\w.]+\.)?(\w+)").Groups[1].Value;
        }
    }

    private static string TypeName(string markup) => Regex.Match(markup ?? "", @"\{x:Type \w+:(\w+)\}").Groups[1].Value;

    [Fact]
    public void EveryStyledControlHasATemplateThatNamesItsParts()
    {
        var generic = Source.Xml("Themes/Generic.xaml");
        var styles = generic.Root.Elements(Wpf + "Style").ToList();
        var styled = Classes.Where(entry => Regex.IsMatch(entry.Value, $@"DefaultStyleKeyProperty\.OverrideMetadata\(typeof\({entry.Key}\)"))
            .Select(entry => entry.Key).ToList();

        Assert.Equal(22, styled.Count);
        foreach (var name in styled)
        {
            var style = styles.SingleOrDefault(s => s.Attribute(X + "Key") == null && TypeName((string)s.Attribute("TargetType")) == name);
            Assert.True(style != null, $"no default style for {name}");

            // A style based on another keyed style takes that style's template.
            var basedOn = Regex.Match((string)style.Attribute("BasedOn") ?? "", @"\{StaticResource (\w+)\}").Groups[1].Value;
            var templateStyle = basedOn == "" ? style : styles.Single(s => (string)s.Attribute(X + "Key") == basedOn);
            var template = templateStyle.Elements(Wpf + "Setter").SingleOrDefault(s => (string)s.Attribute("Property") == "Template")
                ?.Descendants(Wpf + "ControlTemplate").First();
            Assert.True(template != null || style.Attribute("BasedOn") != null, $"no template for {name}");

            var parts = Lineage(name).SelectMany(type => Regex.Matches(Classes[type],
                    @"(?:GetTemplateChild|Template\.FindName)\(""(\w+)""|TemplatePart\(Name = ""(\w+)""")
                .Select(match => match.Groups[1].Value + match.Groups[2].Value));
            // A name inside a nested template belongs to that template, where GetTemplateChild can't see it.
            var names = template?.Descendants()
                .Where(element => !element.Ancestors().TakeWhile(a => a != template).Any(a => a.Name.LocalName.EndsWith("Template")))
                .Select(element => (string)element.Attribute(X + "Name")).ToList() ?? [];
            foreach (var part in parts)
                Assert.True(names.Contains(part), $"{name}'s template has no {part}");
        }
    }

    /// <summary>
    /// AnimatableContentControl's constructor throws for a missing key, and ScaleDuration can't
    /// scale an Automatic duration. A child that holds its end value leaves a reversed part
    /// invisible.
    /// </summary>
    [Fact]
    public void EveryStoryboardKeyIsAStoryboardWithTimedChildrenThatStop()
    {
        var keys = Regex.Matches(Source.Text("Controls/AnimatableContentControl.cs"), @"""(\w+Storyboard)""")
            .Select(match => match.Groups[1].Value).Distinct().ToList();
        var storyboards = Source.Xml("Themes/Storyboards.xaml").Root.Elements()
            .ToDictionary(element => (string)element.Attribute(X + "Key"));

        Assert.Equal(6, keys.Count);
        foreach (var key in keys)
        {
            Assert.Equal(Wpf + "Storyboard", storyboards[key].Name);
            Assert.NotEmpty(storyboards[key].Elements());
            foreach (var child in storyboards[key].Elements())
            {
                Assert.NotNull(child.Attribute("Duration"));
                Assert.NotNull(child.Attribute("From"));
                Assert.NotNull(child.Attribute("To"));
                Assert.Equal("Stop", (string)child.Attribute("FillBehavior"));
            }
        }
    }

    /// <summary>
    /// ThemeColors loads Themes/{mode}.xaml for each ColorMode, and the styles look their colours up
    /// there.
    /// </summary>
    [Fact]
    public void EveryColourKeyIsInEveryColourMode()
    {
        var used = Regex.Matches(Source.Text("Themes/Generic.xaml"), @"\{DynamicResource (\w+)\}")
            .Select(match => match.Groups[1].Value).Distinct().OrderBy(key => key).ToList();
        var modes = Regex.Match(Source.Text("Extensions/ThemeColors.cs"), @"enum ColorMode\s*\{([^}]*)\}").Groups[1].Value
            .Split(',', StringSplitOptions.TrimEntries);

        Assert.Contains("Light", modes);
        foreach (var mode in modes)
        {
            var defined = Source.Xml($"Themes/{mode}.xaml").Root.Elements().Select(e => (string)e.Attribute(X + "Key")).ToList();

            Assert.Equal(used, defined.OrderBy(key => key));
        }
    }

    /// <summary>
    /// WPF finds a property that XAML names through DependencyProperty.FromName(name, type), which
    /// walks only that type and its base classes: a property registered on another owner can't be
    /// bound by name.
    /// </summary>
    [Fact]
    public void EveryPropertyThatTheStylesNameIsRegisteredOnItsType()
    {
        var generic = Source.Xml("Themes/Generic.xaml");
        var named = new List<(string Type, string Property)>();

        foreach (Match match in Regex.Matches(generic.ToString(), @"\(\w+:(\w+)\.(\w+)\)|Property=""\w+:(\w+)\.(\w+)"""))
            named.Add((match.Groups[1].Value + match.Groups[3].Value, match.Groups[2].Value + match.Groups[4].Value));
        foreach (var template in generic.Descendants(Wpf + "ControlTemplate"))
        {
            var type = TypeName((string)template.Attribute("TargetType"));
            foreach (Match match in Regex.Matches(template.ToString(), @"\{TemplateBinding (\w+)"))
                if (Lineage(type).Any(t => Classes[t].Contains($" {match.Groups[1].Value}Property")))
                    named.Add((type, match.Groups[1].Value));
        }

        Assert.Contains(("StatusIcon", "ImageSource"), named);
        Assert.Contains(("Guidance", "IsGuidanceEnabled"), named);
        foreach (var (type, property) in named)
        {
            var declaring = Lineage(type).First(t => Classes[t].Contains($" {property}Property"));
            var owner = Regex.Match(Classes[declaring],
                $@"{property}Property(?:Key)?\s*=\s*DependencyProperty\.Register\w*\([^;]*?typeof\([\w?]+\),\s*typeof\((\w+)\)").Groups[1].Value;

            Assert.True(Lineage(type).Contains(owner), $"{type}.{property} is registered on {owner}");
        }
    }

    /// <summary>
    /// A plain binding reads the DataContext, which a control hands on to its content, so a
    /// template names the source of its control's own properties: in the binding, or as the
    /// templated parent in the DataContext of a template element.
    /// </summary>
    [Fact]
    public void EveryTemplateNamesTheSourceOfItsControlsOwnProperties()
    {
        var bindings = new List<(string Type, string Property, bool Sourced)>();

        foreach (var template in Source.Xml("Themes/Generic.xaml").Descendants(Wpf + "ControlTemplate"))
        {
            var type = TypeName((string)template.Attribute("TargetType"));
            foreach (var attribute in template.Descendants().Attributes())
            {
                var match = Regex.Match(attribute.Value, @"^\{Binding (\w+)([^}]*)");
                if (match.Success && Lineage(type).Any(t => Regex.IsMatch(Classes[t], $@"public [\w.<>\[\]]+ {match.Groups[1].Value}\b")))
                    bindings.Add((type, match.Groups[1].Value, Regex.IsMatch(match.Groups[2].Value, "Source|ElementName")
                        || attribute.Parent.AncestorsAndSelf().Any(e => ((string)e.Attribute("DataContext"))?.Contains("RelativeSource TemplatedParent") == true)));
            }
        }

        Assert.Contains(bindings, binding => binding.Type == "BubbleControl" && binding.Property == "BubbleGeometry");
        foreach (var (type, property, sourced) in bindings)
            Assert.True(sourced, $"{type}'s template binds {property} through the DataContext");
    }
}
