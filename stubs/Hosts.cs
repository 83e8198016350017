// Stand-in of the two hosts, which are not rebuilt: the loading program's interface IDrawMethod
// and the CAD host's plug-in API (Mrx.Plugin). It keeps the drawn objects by id in memory.
using System;
using System.Collections.Generic;
using System.Linq;

namespace MainFormWithIterface
{
    public interface IDrawMethod
    {
        (string[], Action<Dictionary<string, string>, Dictionary<string, double>, List<ulong>>) DrawMethod();
    }
}

namespace Mrx.Plugin
{
    public struct Point
    {
        public double X, Y, Z;
        public Point(double x, double y, double z) { X = x; Y = y; Z = z; }
    }

    public class CadObject
    {
        public Point[] Points;
        public Dictionary<string, string> XData = new Dictionary<string, string>();
        public byte[] Color;
    }

    public static class CCreateObject
    {
        public static readonly Dictionary<ulong, CadObject> Objects = new Dictionary<ulong, CadObject>();
        static ulong lastId;

        static unsafe T[] Read<T>(ref T first, int count) where T : unmanaged
        {
            fixed (T* p = &first)
            {
                var items = new T[count];
                for (int i = 0; i < count; i++) items[i] = p[i];
                return items;
            }
        }

        static ulong Add(Point[] points)
        {
            Objects[++lastId] = new CadObject { Points = points };
            return lastId;
        }

        public static ulong CreatePline(ref Point first, int count, bool closed) => Add(Read(ref first, count));

        public static ulong LoftSolid(ref ulong first, int count) =>
            Add(Read(ref first, count).SelectMany(id => Objects[id].Points).ToArray());

        public static void ObjectDelete(ulong id) => Objects.Remove(id);

        public static void ObjectTransform_Z(ulong id, double angle)
        {
            double cos = Math.Cos(angle), sin = Math.Sin(angle);
            Objects[id].Points = Objects[id].Points
                .Select(p => new Point(p.X * cos - p.Y * sin, p.X * sin + p.Y * cos, p.Z)).ToArray();
        }

        public static void ObjectMove(ulong id, Point from, Point to) =>
            Objects[id].Points = Objects[id].Points
                .Select(p => new Point(p.X + to.X - from.X, p.Y + to.Y - from.Y, p.Z + to.Z - from.Z)).ToArray();
    }

    public static class Tools
    {
        public static void AddXData(ulong id, string key, string value) => CCreateObject.Objects[id].XData[key] = value;

        public static void SetObjectColor(ulong id, byte r, byte g, byte b) => CCreateObject.Objects[id].Color = new[] { r, g, b };
    }
}
