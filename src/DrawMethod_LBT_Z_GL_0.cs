/*
 * Builds one sloped, skewed slab solid from named numeric parameters and registers it as a drawing
 * method under a single key. The returned action turns lengths and angles into two four-corner
 * cross sections, lofts them into a solid and then deletes the sections. It then turns the solid
 * about Z, moves it to the insertion point and attaches every input value as XData. Finally it
 * colours the solid.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using MainFormWithIterface;
using Mrx.Plugin;
using Point = Mrx.Plugin.Point;



namespace DrawMethod_LBT_Z_GL_0
{
    public class DrawMethod_LBT_Z_GL_0 : IDrawMethod
    {


        public (string[], Action<Dictionary<string, string>, Dictionary<string, double>, List<ulong>>) DrawMethod()
        {
            return (new[] { "LBT_Z_GL_0" }, (s, d, tempIds) =>
            {
                // Every key read from d and s must be present, or the indexer throws
                // KeyNotFoundException before anything is drawn.
                double 层高 = d["GLH"];
                double GLW1 = d["GLW1"];
                double GLW2 = d["GLW2"];
                double GLL1 = d["GLL1"];
                double GLL2 = d["GLL2"];
                // Pitch and edge angle arrive in degrees and are converted to radians here.
                double 底板俯仰角 = d["P"] * Math.PI / 180;
                double W = d["W"];
                double 地头边线角 = d["a"] * Math.PI / 180;

                // Widths are stretched by 1/sin(a) to lie along the oblique edge: GLW1=3 at a=30°
                // gives X1=6, and a=0 makes this infinite.
                double X1 = GLW1 / Math.Sin(地头边线角);
                double X2 = GLW2 / Math.Sin(地头边线角);

                double X = W / Math.Sin(地头边线角);

                // tan(π/2−a) is cot(a), the sideways shift per unit of length, so at a=90° it is
                // zero and A1=A2=X1+X2.
                double A1 = X1 + X2 - GLL2 * Math.Tan(Math.PI / 2 - 地头边线角);
                double A2 = X1 + X2 + (GLL1 - GLL2) * Math.Tan(Math.PI / 2 - 地头边线角);

                double B1 = X - GLL2 * Math.Tan(Math.PI / 2 - 地头边线角);
                double B2 = X + (GLL1 - GLL2) * Math.Tan(Math.PI / 2 - 地头边线角);

                //插入坐标
                double X0 = d["x"];
                double Y0 = d["y"];
                double Z0 = d["z"];
                //相对道路方向旋转一定角度
                double X角度 = d["北偏角"] + 地头边线角 - Math.PI / 2;

                //创建底剖面
                Point[] g1arr = {new Point (-A2, GLL2 - GLL1, -(A2 - B2) * Math.Tan(底板俯仰角)),
                     new Point (-A2, GLL2 - GLL1, -(A2 - B2) * Math.Tan(底板俯仰角) - 层高 / Math.Cos(底板俯仰角)),
                     new Point (-A2+X2, GLL2 - GLL1, -(A2 - B2 - X2) * Math.Tan(底板俯仰角) - 层高 / Math.Cos(底板俯仰角)),
                     new Point (-A2+X2, GLL2 - GLL1, -(A2 - B2 - X2) * Math.Tan(底板俯仰角))
                };

                // Each section is a quad of width X2 whose top follows the pitch and whose bottom
                // drops by GLH/cos(P). The two sections sit at y=GLL2−GLL1 and y=GLL2, so the loft
                // spans GLL1.
                Point[] g2arr = {new Point (-A1, GLL2, -(A1 - B1) * Math.Tan(底板俯仰角)),
                     new Point (-A1, GLL2, -(A1 - B1) * Math.Tan(底板俯仰角) - 层高 / Math.Cos(底板俯仰角)),
                     new Point (-A1+X2, GLL2, -(A1 - B1 - X2) * Math.Tan(底板俯仰角) - 层高 / Math.Cos(底板俯仰角)),
                     new Point (-A1+X2, GLL2, -(A1 - B1 - X2) * Math.Tan(底板俯仰角))
                };

                // Closed polylines are passed as a reference to the first point plus a count.
                ulong g1Id = CCreateObject.CreatePline(ref g1arr[0], g1arr.Length, true);
                ulong g2Id = CCreateObject.CreatePline(ref g2arr[0], g2arr.Length, true);

                //三维实体
                ulong[] plist = new ulong[] { g1Id, g2Id };
                ulong solidID = CCreateObject.LoftSolid(ref plist[0], plist.Length);
                //移除剖面
                CCreateObject.ObjectDelete(g1Id);
                // With the sections gone only the solid remains, and it is turned about the origin
                // before the move so the turn does not shift the insertion point.
                CCreateObject.ObjectDelete(g2Id);
                //实体旋转
                CCreateObject.ObjectTransform_Z(solidID, X角度);
                //移动到合适的位置
                CCreateObject.ObjectMove(solidID, new Point(0, 0, 0), new Point(X0, Y0, Z0));

                //插入x数据
                foreach (var item in s)
                {
                    Tools.AddXData(solidID, item.Key, item.Value);
                }
                //插入x数据
                foreach (var item in d)
                {
                    // Numbers are stored with ToString, so their text follows the current culture.
                    Tools.AddXData(solidID, item.Key, item.Value.ToString());
                }
                //设置颜色
                Color color = (Color)(new System.Web.UI.WebControls.WebColorConverter()).ConvertFromString(s["color"]);
                // The colour string may be a colour name or a hex value such as #FF0000.
                Tools.SetObjectColor(solidID, color.R, color.G, color.B);
            });
        }
    }
}
