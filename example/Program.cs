// The start: does the loading program's part, then prints what the stand-in CAD host holds.
using System;
using System.Collections.Generic;
using System.Globalization;
using Mrx.Plugin;

class Program
{
    static void Main(string[] args)
    {
        // Deconstructs the tuple declared by IDrawMethod into the offered names and the drawing
        // delegate.
        var (names, draw) = new DrawMethod_LBT_Z_GL_0.DrawMethod_LBT_Z_GL_0().DrawMethod();
        Console.WriteLine("Names: " + string.Join(", ", names));

        var s = new Dictionary<string, string>();
        var d = new Dictionary<string, double>();
        foreach (var arg in args)
        {
            // Splits at the first '=' only, so "name=a=b" gives key "name" and value "a=b"; every
            // argument must contain '=', or pair[1] throws.
            var pair = arg.Split(new[] { '=' }, 2);
            // Invariant-culture numbers such as W=0.5 or P=1e1 go to the number map, and anything
            // else, like color=#0A1420, stays a string; a repeated key keeps its last value.
            if (double.TryParse(pair[1], NumberStyles.Float, CultureInfo.InvariantCulture, out double number)) d[pair[0]] = number;
            else s[pair[0]] = pair[1];
        }
        // The third argument is an empty id list.
        draw(s, d, new List<ulong>());

        foreach (var item in CCreateObject.Objects)
        {
            Console.WriteLine($"Object {item.Key}");
            foreach (var p in item.Value.Points) Console.WriteLine($"  point {p.X:0.###}, {p.Y:0.###}, {p.Z:0.###}");
            foreach (var x in item.Value.XData) Console.WriteLine($"  XData {x.Key} = {x.Value}");
            Console.WriteLine("  colour " + string.Join(", ", item.Value.Color));
        }
    }
}
