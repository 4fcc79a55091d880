/*
 * Replaces a text figure's string as an undoable step. The constructor first saves the old text,
 * fit box, visible box and hit-test path. SetNewTextBoundaries then puts the new text on the
 * figure to measure it, so the figure already holds the new text once construction ends. Execute
 * and undo assign one of the two ChangeTextInfo records back onto the figure. For
 * AlignBoxTextFigure, a move vector is computed once. Execute moves only the text by that vector,
 * and undo puts back the saved X and Y.
 */
using GuiLabs.Undo;
using ZenbeNex.Kernel;
using ZenbeNex.Util;
using ZenbeNex.View;
using Lemonade.Mathmatics;

namespace ZenbeNex.Command
{
    /// <summary>
    /// 对一个文本图形的内容的修改
    /// </summary>
    public class ChangeTextAction<T> : AbstractAction
        where T : BaseFigure, IText, IHitTestBoundary
    {
        /// <summary>
        /// 变更的文本图形
        /// </summary>
        private readonly T m_txtFigure;

        /// <summary>
        /// 原有的文字图形信息，包括原文字内容、原边界_hitTestPath 等
        /// </summary>
        private readonly ChangeTextInfo m_oldTxtInfo;

        /// <summary>
        /// 新的文字图形信息，包括新的文字内容、新的边界boundbox，以及 _hitTestPath 等
        /// </summary>
        private readonly ChangeTextInfo m_newTxtInfo;

        // 图形（对齐框型）文字的移动距离
        // new - old
        private Vector2D m_mv;

        // 原有的文字图形信息，包括原位置
        private PointD m_oldPnt;

        /// <summary>
        /// 创建文字修改动作的对象
        /// </summary>
        /// <param name="txtFigure">变更的文本图形</param>
        /// <param name="txt">文字图形新的文本</param>
        /// <param name="vh">界面元素显示处理程序</param>
        public ChangeTextAction(T txtFigure, string txt, IViewHandler vh)
        {
            m_txtFigure = txtFigure;

            // 原有的信息，仅仅需要文本内容，即可
            m_oldTxtInfo = new ChangeTextInfo(txtFigure.Text);

            // 新的信息，不仅需要文本内容，还要求出新的boundbox
            m_newTxtInfo = new ChangeTextInfo(txt);

            // Runs first because SetNewTextBoundaries assigns the new text to the figure before
            // measuring, so the old state has to be saved beforehand.
            SetOldTextBoundaries();
            SetNewTextBoundaries(vh, txt);
        }

        protected override void ExecuteCore()
        {
            Execute(m_newTxtInfo, true);
        }

        protected override void UnExecuteCore()
        {
            Execute(m_oldTxtInfo, false);
        }

        /// <summary>
        /// 初始化文字修改动作对象的时候，调用，以获取原文字boundbox，
        /// 这样，在以后的步骤里，就可以基于修改文字两次坐标之差，进一步处理boundbox的值
        /// </summary>
        private void SetOldTextBoundaries()
        {
            if (m_txtFigure.PathPoints != null)
            {
                var pps = m_txtFigure.PathPoints;
                var len = pps.Length;
                var dest = new PointD[len];
                // The path is kept in a separate array, not as the figure's own array instance.
                pps.CopyTo(dest, 0);
                m_oldTxtInfo.HitTestPath = dest;
            }

            // New Rectangle2D objects are stored because Execute later calls Set on the figure's
            // own FitBox and VisibleBox objects; keeping those same objects here would make the
            // old and new records share them.
            m_oldTxtInfo.FitBox = new Rectangle2D(m_txtFigure.FitBox);
            m_oldTxtInfo.VisibleBox = new Rectangle2D(m_txtFigure.VisibleBox);
        }

        /// <summary>
        /// 初始化文字修改动作对象的时候，调用，以获取修改完成后的文字的boundbox，
        /// 这样，在执行的时候，就可以直接赋值即可
        /// </summary>
        /// <param name="vh"></param>
        /// <param name="text"></param>
        private void SetNewTextBoundaries(IViewHandler vh, string text)
        {
            // 改变原op的文字，求出操作后文字的最小外接框及旋转的hitTestPath
            m_txtFigure.Text = text;
            // The box is measured through the view handler while the figure already carries the
            // new text.
            var bound = FigureItemUtil.GetTextBoundBox(m_txtFigure, vh);

            // Only a positive angle builds a rotated path. Zero or a negative angle uses the bound
            // directly and leaves the new HitTestPath null, so Execute keeps whatever PathPoints
            // the figure has.
            if (m_txtFigure.RotationAngle > 0)
            {
                var path = GeometryUtil.GetHitTestBoundary(m_txtFigure.X, m_txtFigure.Y, bound,
                    m_txtFigure.RotationAngle);

                m_newTxtInfo.HitTestPath = path;
                // The fit box is the axis-aligned box around the rotated path, and the visible box
                // starts as a copy of it.
                m_newTxtInfo.FitBox = new Rectangle2D(GeometryUtil.GetFitBoundBox(path));
                m_newTxtInfo.VisibleBox = new Rectangle2D(m_newTxtInfo.FitBox);
            }
            else
            {
                m_newTxtInfo.FitBox = new Rectangle2D(bound);
                m_newTxtInfo.VisibleBox = new Rectangle2D(bound);
            }

            // 对于图形（对齐框型）文字：
            if (m_txtFigure is AlignBoxTextFigure)
            {
                // 求出文字相对框的最近距离，这是什么意思？就是向量差！
                // 为什么需要这么做？是为了实现对齐框的文字，保证文字移动过程中，
                // 相对于对界框（矩形）边界的垂直与水平距离不变
                var a = m_txtFigure as AlignBoxTextFigure;
                var x1 = a.AlignBoxX1;
                var y1 = a.AlignBoxY1;
                var x2 = a.AlignBoxX2;
                var y2 = a.AlignBoxY2;
                var angle = a.RotationAngle;
                var ac = a.AlignCategory;

                // Computed once from the align box corners, the angle and the alignment category.
                // Every redo reuses this same vector.
                m_mv = FigureItemUtil.GetAlignBoxTextMoveVector(a, vh, x1, y1, x2, y2, angle, ac);
                // Read before any move is applied, so undo can set X and Y straight back to this
                // point.
                m_oldPnt = new PointD(m_txtFigure.X, m_txtFigure.Y);
            }
        }

        /// <summary>
        /// 执行，包括：
        /// 一般的文字：改变文字内容，以ordinates[0]为坐标移动hitTestPath 数组里的坐标，改变文字的Point对象的X、Y值
        /// 图形（对齐框型）文字：在上面的基础上，相应的变更ordinates、hitTestPath的坐标，以维持文字移动后的位置
        /// 需求：文字修改后，相对于指定框之间的水平、垂直距离，要保持不变，
        ///       即移动文字后，文字与指定对界框之间的水平、垂直距离不变
        /// </summary>
        /// <param name="txtInfo">对应Undo/Redo操作的文字图形信息</param>
        /// <param name="execute">true 表示执行，false 表示反执行</param>
        private void Execute(ChangeTextInfo txtInfo, bool execute)
        {
            // 设置文字内容，赋值包含最小外接框，再者赋值旋转角度后的hitTestPath
            // 即重置文字内容及最小外接框这三者
            m_txtFigure.Text = txtInfo.Text;
            // The figure keeps its own box objects, which are updated through Set instead of being
            // replaced.
            m_txtFigure.FitBox.Set(txtInfo.FitBox);
            m_txtFigure.VisibleBox.Set(txtInfo.VisibleBox);
            var pps = txtInfo.HitTestPath;
            // A null path, from unrotated new text or from a figure that had no PathPoints, leaves
            // the figure's current PathPoints as they are.
            if (pps != null)
            {
                var dest = new PointD[pps.Length];
                pps.CopyTo(dest, 0);
                m_txtFigure.PathPoints = dest;
            }

            // 图形（对齐框型）文字，
            // 要先执行文本内容的改变，然后才能在改变后的基础上，movebox内外文本
            var txtFig = m_txtFigure as AlignBoxTextFigure;
            if (txtFig != null)
            {
                // Redo moves the text by the stored vector and leaves the align box where it is.
                if (execute)
                {
                    // 移动文字
                    // 不改变对齐框的位置
                    txtFig.MoveSelfOnly(m_mv);
                }
                else
                {
                    // Undo restores the saved point directly instead of moving back by the vector.
                    txtFig.X = m_oldPnt.X;
                    txtFig.Y = m_oldPnt.Y;
                }
            }
        }
    }


    /// <summary>
    /// 对Undo/Redo操作的文字图形修改的文字信息的封装
    /// 有两种情况：
    /// 1. 原对齐框型文本的信息，包括
    ///     原文文字内容m_text，原矩形边界m_bound，原旋转角度m_angle，原旋转坐标序列m_pntsHitTestPath，
    /// 2. 新进一般文本/对齐框文本信息，包括
    ///     新文本m_text，新的矩形边界m_bound，新的坐标序列m_ordinates（初始值与原对齐框文本一致），新的旋转坐标序列m_pntsHitTestPath
    /// </summary>
    public class ChangeTextInfo
    {
        /// <summary>
        /// FitBox, VisibleBox and HitTestPath start null and are filled in by ChangeTextAction
        /// after construction.
        /// </summary>
        public ChangeTextInfo(string txt)
        {
            Text = txt;
        }

        /// <summary>
        /// 文字文本图形的文本
        /// </summary>
        public string Text { get; set; }

        public Rectangle2D FitBox { get; set; }

        public Rectangle2D VisibleBox { get; set; }

        /// <summary>
        /// 文本图形的边界rectangle的旋转坐标集合
        /// </summary>
        public PointD[] HitTestPath { get; set; }
    }
}
