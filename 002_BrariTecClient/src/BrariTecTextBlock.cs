using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Xml.Linq;

namespace BrariTec.Client
{
    /// <summary>
    /// Work item for the depth-first walk: the node to visit and the formatters inherited from its
    /// enclosing elements.
    /// </summary>
    public class StyleStackNode
    {
        public XNode Node;
        public List<System.Action<Run>> Formatters = new List<System.Action<Run>>();

        /// <summary>
        /// Formatters are copied into a new list, so adding a formatter for a child does not change
        /// its parent or siblings.
        /// </summary>
        public StyleStackNode(XNode node, IEnumerable<System.Action<Run>> copyFormats = null)
        {
            Node = node;
            if (copyFormats != null) Formatters.AddRange(copyFormats);
        }
    }

    public class BrariTecTextBlock : TextBlock
    {
        public static readonly DependencyProperty FormattedTextProperty =
        DependencyProperty.Register("FormattedText", typeof(string), typeof(BrariTecTextBlock));

        public string FormattedText
        {
            get => (string)GetValue(FormattedTextProperty);
            set => SetValue(FormattedTextProperty, value);
        }

        static BrariTecTextBlock()
        {
            FormattedTextProperty.OverrideMetadata(typeof(BrariTecTextBlock),
              new FrameworkPropertyMetadata(null, CoerceFormattedTextProperty));
        }

        /// <summary>
        /// The coerce callback parses the value and rebuilds Inlines as a side effect, returning
        /// the value unchanged.
        /// </summary>
        private static object CoerceFormattedTextProperty(DependencyObject d, object baseValue)
        {
            var formattedText = baseValue as string;
            var textBlock = d as BrariTecTextBlock;

            // if we get a null textblock or empty string, then do the just-in-case
            // thing of calling tb.Text = null.
            if (string.IsNullOrWhiteSpace(formattedText) || textBlock == null)
            {
                // When d is not a BrariTecTextBlock this throws; the text is only cleared for
                // empty or whitespace input.
                textBlock.Text = null;
                return baseValue;
            }

            textBlock.Inlines.Clear();
            try
            {
                // we're doing a depth-first search through the xml tree
                Stack<StyleStackNode> workStack = new Stack<StyleStackNode>();
                // Wrapping in a root element lets plain text and several sibling tags parse as one
                // document; malformed markup throws and falls back to raw text.
                var node = XElement.Parse($"<root>{formattedText}</root>");

                // note this ignores root element, we assume it's just a formatting block
                workStack.Push(new StyleStackNode(node.FirstNode));

                while (workStack.Count > 0)
                {
                    var styleNode = workStack.Pop();

                    // Siblings keep the parent's formatters, not the current element's, so a style
                    // ends at its closing tag.
                    if (styleNode.Node.NextNode != null)
                    {
                        // push next node first so we do it last
                        workStack.Push(new StyleStackNode(styleNode.Node.NextNode, styleNode.Formatters));
                    }
                    // Empty elements such as <bold/> add no runs. Unknown tag names are passed
                    // through without a style, so their text shows plain.
                    if (styleNode.Node is XElement element && element.FirstNode != null)
                    {
                        var childStyleNode = new StyleStackNode(element.FirstNode, styleNode.Formatters);
                        // update formatters for children
                        if (string.Compare(element.Name.LocalName, "bold", true) == 0)
                        {
                            childStyleNode.Formatters.Add(run => run.FontWeight = FontWeights.Bold);
                        }
                        else if (string.Compare(element.Name.LocalName, "italic", true) == 0)
                        {
                            childStyleNode.Formatters.Add(run => run.FontStyle = FontStyles.Italic);
                        }
                        workStack.Push(childStyleNode);
                    }
                    else if (styleNode.Node is XText text)
                    {
                        Run run = new Run();
                        foreach (var formatter in styleNode.Formatters)
                        {
                            formatter(run);
                        }
                        // Because of the stack order, runs are added in document order.
                        run.Text = text.Value;
                        textBlock.Inlines.Add(run);
                    }
                }
            }
            catch
            {
                // debug in verbose if you need to see why
                textBlock.Text = formattedText;
            }

            return baseValue;
        }

    }
}
