/*
 * Maps a sample object into a tree and prints it depth first to the console.
 */
using System;
using InstanceTreeMapper;
using SampleInstance;

namespace Example
{
    class Program
    {
        static void Main(string[] args)
        {
            Print(Mapper.Populate(Sample.Create()), 0);
        }

        // One node a line, "Key : Value", indented by depth.
        static void Print(InstanceNode node, int indent)
        {
            // A null Value prints as nothing after the colon.
            Console.WriteLine(new string(' ', indent) + node.Key + " : " + node.Value);
            node.Children.ForEach(child => Print(child, indent + 2));
        }
    }
}
