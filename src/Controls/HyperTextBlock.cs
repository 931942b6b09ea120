/*
 * TextBlock that reads its Text as a small markup and replaces its inlines with the result. The
 * Text is wrapped in a root element and parsed as XML. Text becomes plain runs, b and strong
 * become semibold, i and em become italic, a with href becomes a hyperlink that opens in the
 * shell, and br becomes a line break. Anything else fails the parse, and the inlines are then left
 * as they are.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Navigation;
using System.Xml;
using System.Xml.Linq;

namespace TeltaLix.Controls;

public class HyperTextBlock : TextBlock
{
    static HyperTextBlock()
    {
        // TextBlock offers no overridable Text-changed hook. A property descriptor callback would
        // keep every block alive, so the metadata gets a change callback instead.
        TextBlock.TextProperty.OverrideMetadata(typeof(HyperTextBlock), new FrameworkPropertyMetadata((d, e) => ((HyperTextBlock)d).OnTextChanged()));
    }

    private void OnTextChanged()
    {
        // Any Text change raised while the inlines are being replaced returns here instead of
        // parsing again.
        if(_isInOnTextChanged)
        {
            return;
        }

        try
        {
            _isInOnTextChanged = true;

            // ToList runs the lazy parse to the end before Clear, so markup that fails leaves the
            // current inlines in place. Example: "Press <b>Save</b>" gives a Run "Press " and a
            // semibold Run "Save".
            var inlines = Parse(Text).ToList();

            Inlines.Clear();
            Inlines.AddRange(inlines);
        }
        catch { }
        finally
        {
            _isInOnTextChanged = false;
        }
    }

    private bool _isInOnTextChanged;

    private static IEnumerable<Inline> Parse(string hypertext)
    {
        // Raw text must be valid XML content: a bare < or & fails, while entities such as &amp;
        // are decoded.
        hypertext = $"<hypertext>{hypertext}</hypertext>";

        var element = XElement.Parse(hypertext);

        foreach(var node in element.Nodes())
        {
            if(node.NodeType == XmlNodeType.Text)
            {
                yield return new Run(((XText)node).Value);
            }
            else if(node.NodeType == XmlNodeType.Element)
            {
                var childElement = (XElement)node;

                // Names are compared case-sensitively and without a namespace, so <B> fails. Value
                // flattens the element's text, so markup nested inside it, such as an i inside a
                // b, is lost.
                if(childElement.Name == "b" || childElement.Name == "strong")
                {
                    var run = new Run(childElement.Value);

                    run.FontWeight = FontWeights.SemiBold;

                    yield return run;
                }
                else if(childElement.Name == "i" || childElement.Name == "em")
                {
                    var run = new Run(childElement.Value);

                    run.FontStyle = FontStyles.Italic;

                    yield return run;
                }
                else if(childElement.Name == "a")
                {
                    var run = new Run(childElement.Value);

                    var href = childElement.Attribute("href")?.Value;

                    if(href != null)
                    {
                        // The alt attribute becomes the tooltip. A relative or malformed href
                        // leaves NavigateUri unset.
                        var hyperlink = new Hyperlink(run);

                        hyperlink.ToolTip = childElement.Attribute("alt")?.Value;

                        try { hyperlink.NavigateUri = new Uri(href); } catch { } //Don't fail when Uri is malformed (for example a bare UUID)

                        hyperlink.RequestNavigate += Hyperlink_RequestNavigate;

                        yield return hyperlink;
                    }
                    else
                    {
                        yield return run;
                    }
                }
                else if(childElement.Name == "br")
                {
                    yield return new LineBreak();
                }
                else
                {
                    throw new ArgumentException();
                }
            }
            else
            {
                // Comments, CDATA and other node types also fail the parse.
                throw new ArgumentException();
            }
        }
    }

    private static void Hyperlink_RequestNavigate(object sender, RequestNavigateEventArgs e)
    {
        var hyperlink = (Hyperlink)sender;

        try
        {
            // The shell opens the URL, which .NET Core and later do only when asked. Launch
            // failures, including a missing NavigateUri, are ignored.
            Process.Start(new ProcessStartInfo(hyperlink.NavigateUri.AbsoluteUri) { UseShellExecute = true });
        }
        catch { }
    }
}
