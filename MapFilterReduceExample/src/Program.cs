/*
 * Runs the parser on a series of sample values and prints each resulting tree under a heading,
 * showing how primitives, lists, nested objects, dictionaries, arrays and structs are rendered.
 */
using System;
using System.Collections.Generic;

namespace MapFilterReduceExample
{
    class Program
    {
        static void Main(string[] args)
        {
            Console.WriteLine("Basic property:");
            // A lone int yields a single node, "Int32 : 5".
            var propertyNode = Parser.CreateInstanceTree(5);
            Console.WriteLine(propertyNode.Node.TreeToString());
            Console.WriteLine();

            var intList = new List<int> { 1, 2, 3 };
            Console.WriteLine("List<int>:");
            // Prints "List<Int32>" with the children "Int32 : 1", "Int32 : 2" and "Int32 : 3".
            propertyNode = Parser.CreateInstanceTree(intList);
            Console.WriteLine(propertyNode.Node.TreeToString());
            Console.WriteLine();

            Console.WriteLine("AnObject:");
            var anObject = new AnObject();
            propertyNode = Parser.CreateInstanceTree(anObject);
            Console.WriteLine(propertyNode.Node.TreeToString());
            Console.WriteLine();

            Console.WriteLine("AnObjectWithAnObject:");
            propertyNode = Parser.CreateInstanceTree(new AnObjectWithAnObject());
            Console.WriteLine(propertyNode.Node.TreeToString());
            Console.WriteLine();

            var dict = new Dictionary<string, string>
            {
                {"one", "un" },
                {"two", "deux" },
                {"three", "trois" },
                {"four", null }
            };
            // Each entry becomes a KeyValue child with Key and Value nodes; the null value of
            // "four" prints as "Value : [null]".
            Console.WriteLine("Dictionary:");
            propertyNode = Parser.CreateInstanceTree(dict);
            Console.WriteLine(propertyNode.Node.TreeToString());
            Console.WriteLine();

            Console.WriteLine("ObjectWithDictionary:");
            propertyNode = Parser.CreateInstanceTree(new ObjectWithDictionary());
            Console.WriteLine(propertyNode.Node.TreeToString());
            Console.WriteLine();

            var intArray = new[] { 4, 5, 6 };
            Console.WriteLine("Array:");
            // An array is not generic, so its root is named "Int32[]", and its items are walked
            // through IList just like a list's.
            propertyNode = Parser.CreateInstanceTree(intArray);
            Console.WriteLine(propertyNode.Node.TreeToString());
            Console.WriteLine();

            Console.WriteLine("Struct:");
            // The struct is boxed into object and, matching no case, is walked property by
            // property into "A : 1" and "B : 2".
            propertyNode = Parser.CreateInstanceTree(new AStruct { A=1, B=2});
            Console.WriteLine(propertyNode.Node.TreeToString());
            Console.WriteLine();
        }
    }
}
