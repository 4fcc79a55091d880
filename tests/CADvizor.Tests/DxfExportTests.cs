using System;
using System.IO;
using System.Linq;
using CircuitDesignPresentor.Sub;
using Lemonade.Mathmatics;
using WW.Cad.IO;
using WW.Cad.Model;
using WW.Cad.Model.Entities;
using Xunit;
using ZenbeNex;
using Color = System.Drawing.Color;

namespace CADvizor.Tests
{
    // The DXF export of a drawing (Work module, "save sub drawing as DXF"): the figures of a
    // drawing's figure container go through the project's own ExportToCadFile_Sub into a .dxf
    // file, and the file is read back with the DXF reader the import (ZenbeNex DxfFileInterface)
    // uses. (A CadControl cannot be made here: its cursors come from resources not in the tree.)
    public class DxfExportTests
    {
        [Fact]
        public void ExportedDrawingReadsBackWithTheSameEntities()
        {
            var dir = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            var config = Path.Combine(dir, "config");
            Directory.CreateDirectory(Path.Combine(config, "CADVizor"));
            // The export asks AccessConfiguration for the active module, which reads access.ini
            // from the user's settings folder: give it one pointing at this machine.
            File.WriteAllText(Path.Combine(config, "CADVizor", "access.ini"),
                "[AServer]\nIP=127.0.0.1\nPort=9050\n[MServer]\nIP=127.0.0.1\nPort=9050\n[License]\nIP=127.0.0.1\nPort=9051\n");
            var oldConfig = Environment.GetEnvironmentVariable("XDG_CONFIG_HOME");
            Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", config);
            try
            {
                var container = new BasicFigureContainer();
                var line = new SegmentFigure(0, 0, 40, 0);
                var circle = new CircleFigure(20, 20, 5);
                var triangle = new PolylineFigure(new[] { new PointD(50, 0), new PointD(60, 0), new PointD(55, 8) }, true);
                var arc = new ArcFigure(80, 0, 10, 0, 90);
                var text = new TextFigure("PIN 1", "Arial", new PointD(5, 30), 4);
                text.FillColor = Color.Black;
                var part = new CompoundFigure(new IFigure[] { new SegmentFigure(100, 0, 110, 0), new CircleFigure(110, 0, 2) });
                foreach (var f in new IFigure[] { line, circle, triangle, arc, text, part })
                    container.AddFigure(f);

                // As the sub-drawing export does: all figures of the drawing's container, a folder
                // ending in a separator, the file name.
                new ExportToCadFile_Sub().Excute(container.AllFigures.ToList(), dir + Path.DirectorySeparatorChar, "drawing.dxf");

                var file = Path.Combine(dir, "drawing.dxf");
                Assert.True(File.Exists(file), "no DXF written");
                Assert.StartsWith("  0\r\nSECTION", File.ReadAllText(file));
                var model = DxfReader.Read(file);

                Assert.Equal(new[] { typeof(DxfLine), typeof(DxfCircle), typeof(DxfPolyline2D), typeof(DxfArc), typeof(DxfText), typeof(DxfInsert) },
                    model.Entities.Select(e => e.GetType()).ToArray());
                Assert.All(model.Entities, e => Assert.Equal("0", e.Layer.Name));

                var l = (DxfLine)model.Entities[0];
                AssertPoint(0, 0, l.Start);
                AssertPoint(40, 0, l.End);
                // White strokes (the figures' default) are written as colour 7.
                Assert.Equal(7, l.Color.ColorIndex);

                var c = (DxfCircle)model.Entities[1];
                AssertPoint(20, 20, c.Center);
                Assert.Equal(5, c.Radius, 6);

                var p = (DxfPolyline2D)model.Entities[2];
                Assert.True(p.Closed);
                Assert.Equal(new[] { 50.0, 0, 60, 0, 55, 8 }, p.Vertices.SelectMany(v => new[] { v.X, v.Y }).ToArray());

                var a = (DxfArc)model.Entities[3];
                AssertPoint(80, 0, a.Center);
                Assert.Equal(10, a.Radius, 6);
                Assert.Equal(0, a.StartAngle, 6);
                Assert.Equal(Math.PI / 2, a.EndAngle, 6);

                var t = (DxfText)model.Entities[4];
                Assert.Equal("PIN 1", t.Text);
                Assert.Equal("Standard", t.Style.Name);
                Assert.Equal(4 * 0.73, t.Height, 4);
                Assert.Equal(text.FitBox.CenterX, t.AlignmentPoint2.Value.X, 4);

                // A compound becomes a block of its own figures, inserted where it was drawn.
                var insert = (DxfInsert)model.Entities[5];
                Assert.Equal(part.UniqueName, insert.Block.Name);
                Assert.Same(insert.Block, model.Blocks[part.UniqueName]);
                AssertPoint(part.FitBox.CenterX, part.FitBox.CenterY, insert.InsertionPoint);
                AssertPoint(part.FitBox.CenterX, part.FitBox.CenterY, insert.Block.BasePoint);
                var inner = insert.Block.Entities;
                Assert.Equal(2, inner.Count);
                AssertPoint(100, 0, ((DxfLine)inner[0]).Start);
                AssertPoint(110, 0, ((DxfLine)inner[0]).End);
                AssertPoint(110, 0, ((DxfCircle)inner[1]).Center);
                Assert.Equal(2, ((DxfCircle)inner[1]).Radius, 6);
            }
            finally
            {
                Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", oldConfig);
                Directory.Delete(dir, true);
            }
        }

        // A tapping-tape compound whose fill colour has no palette entry keeps that colour as
        // true RGB, not the out-of-range index 999.
        [Fact]
        public void TappingFillWithNoPaletteEntryIsWrittenAsTrueColour()
        {
            var dir = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            var config = Path.Combine(dir, "config");
            Directory.CreateDirectory(Path.Combine(config, "CADVizor"));
            File.WriteAllText(Path.Combine(config, "CADVizor", "access.ini"), "[AServer]\nIP=127.0.0.1\nPort=9050\n");
            var oldConfig = Environment.GetEnvironmentVariable("XDG_CONFIG_HOME");
            Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", config);
            try
            {
                var fill = new FillPolylineFigure(new[] { new PointD(0, 0), new PointD(10, 0), new PointD(5, 8) }, Color.FromArgb(10, 200, 100));
                var tape = new CompoundFigure(new IFigure[] { fill }) { Tag = "TappingMaterial" };
                new ExportToCadFile_Sub().Excute(new System.Collections.Generic.List<IFigure> { tape }, dir + Path.DirectorySeparatorChar, "tape.dxf");

                var hatch = ((DxfInsert)DxfReader.Read(Path.Combine(dir, "tape.dxf")).Entities.Single()).Block.Entities.OfType<DxfHatch>().Single();
                Assert.Equal(ColorType.ByColor, hatch.Color.ColorType);
                Assert.Equal(0x0AC864, hatch.Color.Data);
            }
            finally
            {
                Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", oldConfig);
                Directory.Delete(dir, true);
            }
        }

        private static void AssertPoint(double x, double y, WW.Math.Point3D p)
        {
            Assert.Equal(x, p.X, 4);
            Assert.Equal(y, p.Y, 4);
        }
    }
}
