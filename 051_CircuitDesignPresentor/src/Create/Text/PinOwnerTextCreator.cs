/*
 * Builds undoable action lists that create, rename or reposition the attribute labels of an owner
 * connection, placing each label beside the owner's boundary rectangle. CreateActions creates a
 * label through Create and AddCreateAction, or hands a label already recorded for the key to
 * ChangeActions. UpdateRepositionActions lays a copy of the existing label out again. Each public
 * entry first calls Initialize, which resets the shared _actions list and Text. PositionControl
 * gives each attribute key its own slot, so labels of one owner stack side by side.
 */
using System.Collections.Generic;

using Lemonade.Mathmatics;
using ZenbeNex;
using ZenbeNex.Util;
using ZenbeNex.Kernel;
using ZenbeNex.Command;
using ZenbeNex.View;
using ZenbeNex.Controller;

using GuiLabs.Undo;

using CircuitDesignPackage.Setting;
using CircuitDesignPackage.Connectivity;
using CircuitDesignPackage.Document;
using CircuitDesignPackage.Manager;
using CircuitDesignPresentor.Action;
using CircuitDesignPresentor.Helper;

namespace CircuitDesignPresentor.Create.Text
{
    /// <summary>
    /// 文本作成クラスです
    /// </summary>
    public class PinOwnerTextCreator : TextCreator
    {
        /// <summary>
        /// オーナ接続
        /// </summary>
        private SchmConn _ownerSchm = null;

        /// <summary>
        /// オーナ領域
        /// </summary>
        private IRectangle2D _boundary;

        /// <summary>
        /// 表示方向
        /// </summary>
        private Direction _dir;

        /// <summary>
        /// コンストラクタです
        /// </summary>
        public PinOwnerTextCreator(ICircuitDesign design, SchmConn updateOwnerschm, IRectangle2D ownerBoundary, Direction ownerDirect) : base(design)
        {
            // PositionControl uses the boundary and direction. The short constructor passes null
            // and Direction.None, so its labels are left where they are.
            _ownerSchm = updateOwnerschm;
            _boundary = ownerBoundary;
            _dir = ownerDirect;
        }

        /// <summary>
        /// コンストラクタです
        /// </summary>
        public PinOwnerTextCreator(ICircuitDesign design) : this(design, null, null, Direction.None)
        {
        }

        /// <summary>
        /// 文字アクションを作ります
        /// </summary>
        public List<AbstractAction> CreateActions(string name, string attrKey = "Name",
                                                  FontInfo fi = null)
        {
            Initialize();

            // An empty key cannot be looked up in FollowTexts, so the empty list is returned.
            if(string.IsNullOrEmpty(attrKey))
                return _actions;

            IFigure followTextFigure = this.GetFollowTextFigures(_ownerSchm, attrKey);

            if (followTextFigure == null) //新規作成
            {
                // An empty name makes NewTextFigure return null, and AddCreateAction then adds
                // nothing.
                IFigure newText = this.Create(name, attrKey, fi);
                this.AddCreateAction(_ownerSchm, newText, attrKey);
            }
            else //更新
            {
                // ChangeActions calls Initialize again, which does no harm because the list is
                // still empty. It renames the label and, when fi is given, restyles it. It does
                // not move the label.
                ChangeActions(followTextFigure, name, fi);
            }

            return _actions;
        }

        /// <summary>
        /// 文字を作成します
        /// </summary>
        public IFigure Create(string name, string attrKey = "Name", FontInfo fi = null)
        {
            //文字設定
            fi = this.GetFontStyle(_ownerSchm, fi);

            //文字の生成
            IFigure newText = this.NewTextFigure(_vh, name, attrKey, fi);

            //位置制御
            this.Text = PositionControl(newText, _boundary, _dir, this.AttributesIntervalValue(attrKey));

            return this.Text;
        }
        /// <summary>
        /// 文字アクションを作ります
        /// </summary>
        public List<AbstractAction> UpdateRepositionActions(string attrKey = "Name")
        {
            Initialize();

            IFigure followTextFigure = this.GetFollowTextFigures(_ownerSchm, attrKey);
            // Update copies the label with its rotation reset to zero, and PositionControl then
            // rotates it as the direction needs. If there is no label, newText is null and nothing
            // is recorded.
            IFigure newText = this.Update(followTextFigure, attrKey);
            this.AddUpdateAction(followTextFigure, newText);

            return _actions;
        }
        /// <summary>
        /// 文字を作成します
        /// </summary>
        public IFigure Update(IFigure orgText, string attrKey = "Name")
        {
            //位置制御
            IFigure copyText = this.CopyTextFigure(_vh, orgText);
            // The key's slot is passed on, so a repositioned SerialNo or PartNo label keeps its
            // offset from the Name label.
            this.Text = PositionControl(copyText, _boundary, _dir, this.AttributesIntervalValue(attrKey));
            return this.Text;
        }

        /// <summary>
        /// 文字編集アクションを作ります
        /// </summary>
        public List<AbstractAction> ChangeActions(IFigure orgText, string reName, FontInfo fi = null)
        {
            Initialize();

            if (orgText == null) return _actions;
            if (string.IsNullOrEmpty(reName)) return _actions;

            IFigure copyText = this.CopyTextFigure(_vh, orgText, false);
            // Passing false above keeps the current rotation. If the new name equals the old one,
            // nothing is added, so fi is not applied either.
            if (!this.SetReName(_vh, copyText, reName)) return _actions;

            this.SetFontStyle(_vh, copyText, fi);
            this.AddUpdateAction(orgText, copyText);

            return _actions;
        }

        /// <summary>
        /// 文字の位置を制御する
        /// </summary>
        private IFigure PositionControl(IFigure text, IRectangle2D boundary, Direction direct,int interval=0)
        {
            // Labels with no boundary or direction come back unrotated and unmoved.
            if (text == null || boundary == null || direct == Direction.None) return text;

            //回転角度　0°/90°
            double angle = 0.0f;
            // Up and Down run the label vertically at 90 degrees. Left and Right keep it at 0.
            if (direct == Direction.Up || direct == Direction.Down)
                angle = 90.0f;

            //元件の方向によって、回転
            if (!GeometryUtil.AreEqual(text.RotationAngle, angle, 0.0001))
            {
                text = text.RotateAt(angle, new Lemonade.Mathmatics.PointD(text.FitBox.CenterX, text.FitBox.CenterY));
                // The figure returned by RotateAt is given -1000 again, the category NewTextFigure
                // gives labels.
                text.Category = -1000;
            }

            // Each slot shifts the label by one text size plus one margin. For a text 4 high,
            // margin 1 and PartNo (slot 2): h = 4*2 + 1*2 = 10.
            double w = text.FitBox.Width * interval + _margin*interval;
            double h = text.FitBox.Height * interval + _margin* interval;

            //表示の位置を設定する
            NamePositions pos = FindSettings.NamePosition(_setting, _ownerSchm);

            if (direct == Direction.Up || direct == Direction.Down)
            {
                double x = 0.0f;
                // Vertical labels are centred vertically on the boundary. The name position
                // setting chooses x: left of the boundary, centred on it, or right of it. Then w
                // pushes later slots further right.
                double y = boundary.Y + boundary.HalfHeight - text.FitBox.HalfHeight;

                if (pos == NamePositions.FIRST) x = boundary.X - text.FitBox.Width - _margin;
                if (pos == NamePositions.CENTER) x = boundary.X + boundary.HalfWidth - text.FitBox.HalfWidth;
                if (pos == NamePositions.END) x = boundary.X + boundary.Width + _margin;
                x += w;

                //文字の移動
                Vector2D v = new Vector2D(x - text.FitBox.X, y - text.FitBox.Y);
                // The vector moves the text box's X/Y corner onto (x, y).
                text.Move(v);
            }
            else
            {
                // Horizontal labels are centred horizontally. FIRST puts the box one margin above
                // the boundary's top, CENTER on its middle, and END one margin below its Y edge.
                double x = boundary.X + boundary.HalfWidth - text.FitBox.HalfWidth;
                double y = 0.0F;

                if (pos == NamePositions.FIRST) y = boundary.Top + _margin;
                if (pos == NamePositions.CENTER) y = boundary.Y + boundary.HalfHeight - text.FitBox.HalfHeight;
                if (pos == NamePositions.END) y = boundary.Y - text.FitBox.Height - _margin;

                // Later slots step down. With the numbers above, PartNo sits 10 units below the
                // Name spot.
                y -= h;

                //文字の移動
                Vector2D v = new Vector2D(x - text.FitBox.X, y - text.FitBox.Y);
                text.Move(v);
            }

            return text;
        }

        /// <summary>
        /// 各属性の表示順を決める値を取得
        /// </summary>
        private int AttributesIntervalValue(string attrKey)
        {
            // Each known key gets a fixed slot. Unknown keys share slot 0 with Name and so get the
            // same spot.
            if (string.IsNullOrEmpty(attrKey))
                return 0;
            else if (attrKey == "Name")
                return 0;
            else if (attrKey == "SerialNo")
                return 1;
            else if (attrKey == "PartNo")
                return 2;
            else if (attrKey == "CustomerNo")
                return 3;
            else if (attrKey == "HarnessCode")
                return 4;
            else if (attrKey == "Option")
                return 5;
            else
                return 0;
        }

    }
}
