/*
 * Holds one tree node: a key, a value, its parent and its children.
 */
using System.Collections.Generic;

namespace InstanceTreeMapper
{
    // Tree
    public class InstanceNode
    {
        public string Key { get; set; }
        public object Value { get; set; }
        public InstanceNode Parent { get; set; }

        public List<InstanceNode> Children { get; protected set; }

        public InstanceNode()
        {
            // Starts empty, so callers can add children at once.
            Children = new List<InstanceNode>();
        }
    }
}
