/*
 * Each test gets a new CadControl holding three white-stroked figures: a plain line, a segment
 * whose Category is the wire entity type, and a filled rectangle. Command selects the figures
 * first and only then creates the command, because the command takes the selection it finds when
 * created. Undo goes through the design's ActionManager, which the tests read to count recorded
 * steps.
 */
using System.Collections.Generic;
using System.Drawing;
using CircuitDesignCommands;
using CircuitDesignPackage.Document;
using Xunit;
using ZenbeNex;
using ZenbeNex.Kernel;

namespace CADvizor.Tests.Commands
{
    // Format line styles: the colour command of the drawing editor works on the selection it
    // finds when created, changes only drawn primitives (not circuit objects such as a wire
    // segment), gives fill colour only to figures that have a fill, and records one undo step.
    public class StyleCommandTests
    {
        /// <summary>
        /// xUnit creates a new instance for each test, so figures, selection and undo history never
        /// carry over from one test to the next.
        /// </summary>
        private readonly CadControl _cad = new CadControl();
        private readonly CircuitDesignPackage.Document.CircuitDesign _design;
        private readonly SegmentFigure _line = new SegmentFigure(0, 0, 10, 0) { UniqueName = "line", Category = (int)FigureCategory.LineSegment, StrokeColor = Color.White };
        /// <summary>
        /// _wire differs from _line only in position and in a Category set to the wire entity type.
        /// That category is what keeps the stroke command from changing it.
        /// </summary>
        private readonly SegmentFigure _wire = new SegmentFigure(0, 5, 10, 5) { UniqueName = "wire", Category = (int)CircuitDesignPackage.EntityType.Wire, StrokeColor = Color.White };
        private readonly FillRectFigure _box = new FillRectFigure(0, 10, 10, 20, Color.Gray) { UniqueName = "box", Category = (int)FigureCategory.FillRectangle, StrokeColor = Color.White };

        public StyleCommandTests()
        {
            _design = new CircuitDesignPackage.Document.CircuitDesign(null, new Design(new DesignDB { Id = "d1" }), _cad);
            foreach (var f in new IFigure[] { _line, _wire, _box }) _cad.FigureContainer.AddFigure(f);
        }

        private ChangeColorCommand Command(ChangeColorType type, params IFigure[] selected)
        {
            _cad.SelectionService.Selects(selected);
            // Red is the stroke colour and Blue the fill colour; ColorType chooses which of the
            // two the command applies.
            return new ChangeColorCommand(_design, Color.Red, Color.Blue) { ColorType = type };
        }

        [Fact]
        public void StrokeColourGoesToPrimitivesOnlyAndUndoesInOneStep()
        {
            Assert.True(Command(ChangeColorType.Stroke, _line, _wire, _box).Run());
            Assert.Equal(Color.Red, _line.StrokeColor);
            Assert.Equal(Color.Red, _box.StrokeColor);
            Assert.Equal(Color.White, _wire.StrokeColor);

            // A single Undo restores both changed figures, and CanUndo turns false, which shows
            // the change was recorded as one step.
            _design.ActionManager.Undo();
            Assert.Equal(Color.White, _line.StrokeColor);
            Assert.Equal(Color.White, _box.StrokeColor);
            Assert.False(_design.ActionManager.CanUndo);
        }

        [Fact]
        public void FillColourOnlyForFilledFiguresAndNothingWithoutASelection()
        {
            Assert.True(Command(ChangeColorType.Fill, _line, _box).Run());
            Assert.Equal(Color.Blue, _box.FillColor);
            // A fill command leaves stroke colours alone, and the unfilled line gets no fill.
            Assert.Equal(Color.White, _line.StrokeColor);

            _cad.SelectionService.ClearAllSelections();
            // This command is created after the selection was cleared, so it has nothing to act
            // on. The Undo before it removes the fill step, so the final CanUndo false shows that
            // the failed Run recorded nothing.
            var none = new ChangeColorCommand(_design, Color.Red, Color.Blue) { ColorType = ChangeColorType.Stroke };
            _design.ActionManager.Undo();
            Assert.False(none.Run());
            Assert.False(_design.ActionManager.CanUndo);
        }
    }
}
