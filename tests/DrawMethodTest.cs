/*
 * Runs the plug-in's drawing delegate once with a full set of string and numeric parameters, then
 * inspects the stub host's shared static object store. Single() needs exactly one object to be
 * left there, so any intermediate objects the drawing makes must already be deleted, and no other
 * drawing may have run in the same process beforehand.
 */
using System.Collections.Generic;
using System.Linq;
using Mrx.Plugin;
using Xunit;

public class DrawMethodTest
{
    [Fact]
    public void DrawsLoftedSolidWithXDataAndColour()
    {
        var (names, draw) = new DrawMethod_LBT_Z_GL_0.DrawMethod_LBT_Z_GL_0().DrawMethod();
        Assert.Equal(new[] { "LBT_Z_GL_0" }, names);

        draw(new Dictionary<string, string> { ["color"] = "#0A1420", ["name"] = "slab" },
            new Dictionary<string, double>
            {
                ["GLH"] = 0.5, ["GLW1"] = 1, ["GLW2"] = 2, ["GLL1"] = 10, ["GLL2"] = 4, ["P"] = 10, ["W"] = 0.5,
                ["a"] = 60, ["x"] = 100, ["y"] = 200, ["z"] = 5, ["北偏角"] = 0.5
            },
            new List<ulong>());

        // Worked out by hand from the formulas: profile at y = GLL2 - GLL1, then at y = GLL2, each
        // GLW2 / sin 60° wide along x (the slanted width),
        // rotated by 0.5 + 60° - 90° about Z and moved to (100, 200, 5).
        double[,] expected =
        {
            { 92.9321, 194.1652, 4.4910 }, { 92.9321, 194.1652, 3.9833 },
            { 95.2409, 194.1107, 4.3905 }, { 95.2409, 194.1107, 4.8982 },
            { 98.9400, 204.0261, 4.4910 }, { 98.9400, 204.0261, 3.9833 },
            { 101.2488, 203.9716, 4.3905 }, { 101.2488, 203.9716, 4.8982 },
        };
        var solid = CCreateObject.Objects.Values.Single();
        // Eight points means two four-corner profiles, one at each end of the loft.
        Assert.Equal(8, solid.Points.Length);
        for (int i = 0; i < 8; i++)
        {
            // The third argument is a tolerance, so each coordinate may differ from the
            // hand-worked value by up to 0.001.
            Assert.Equal(expected[i, 0], solid.Points[i].X, 1e-3);
            Assert.Equal(expected[i, 1], solid.Points[i].Y, 1e-3);
            Assert.Equal(expected[i, 2], solid.Points[i].Z, 1e-3);
        }
        // 14 is the 12 numeric inputs plus the 2 string inputs.
        Assert.Equal(14, solid.XData.Count);
        Assert.Equal("slab", solid.XData["name"]);
        // The double 10 is expected back as the text "10", with no decimals.
        Assert.Equal("10", solid.XData["GLL1"]);
        // "#0A1420" read as hex pairs gives 0x0A = 10, 0x14 = 20 and 0x20 = 32.
        Assert.Equal(new byte[] { 10, 20, 32 }, solid.Color);
    }
}
