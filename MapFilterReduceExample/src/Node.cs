/*
 * Tree of labelled nodes that prints itself depth-first, one line per node, with each level
 * indented two spaces more than its parent.
 */
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace MapFilterReduceExample
{
    // Tree
    public class Node
    {
        public string Name { get; set; }
        public string Value { get; set; }
        public string PropertyName { get; set; }
        public Node Parent { get; set; }

        public List<Node> ChildNodes { get; protected set; }

        public string DisplayText
        {
            // With a null Value the null-conditional skips Prepend and only Name shows, e.g.
            // "AnObject"; otherwise the text looks like "A : 5".
            get { return Name + Value?.Prepend(" : "); }
        }

        public Node()
        {
            ChildNodes = new List<Node>();
        }

        public string TreeToString(StringBuilder sb = null, int indent = 0)
        {
            sb = sb ?? new StringBuilder();
            sb.Append(new string(' ', indent));
            sb.AppendLine(DisplayText);
            // Every level appends to the one shared builder, so the strings returned by the child
            // calls are not needed and only the top call's result is used.
            ChildNodes.ForEach(n => n.TreeToString(sb, indent + 2));
            return sb.ToString();
        }
    }
}
