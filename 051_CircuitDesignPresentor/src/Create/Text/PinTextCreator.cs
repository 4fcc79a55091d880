/*
 * Builds undoable action lists that create, rename or reposition a pin's label. The label is
 * placed just outside the pin's boundary, on the side given by the wire direction. CreateActions
 * either creates a label through Create and AddCreateAction, or renames the label already recorded
 * for the attribute key through ChangeActions. UpdateRepositionActions lays the existing label out
 * again from a copy. Each public entry starts with Initialize, which clears the shared _actions
 * list and Text, so the same list instance is returned every time.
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
using CircuitDesignPackage.Data;
using CircuitDesignPackage.Document;
using CircuitDesignPackage.Manager;
using CircuitDesignPresentor.Action;
using CircuitDesignPresentor.Helper;

namespace CircuitDesignPresentor.Create.Text
{
    /// <summary>
    /// 文本作成クラスです
    /// </summary>
    public class PinTextCreator : TextCreator
    {
        /// <summary>
        /// ピン接続
        /// </summary>
        private SchmConn _schm = null;

        /// <summary>
        /// ピンを含んでいる領域
        /// </summary>
        private IRectangle2D _boundary;

        /// <summary>
        /// ピンの電線の方向
        /// </summary>
        private Direction _dir;

        /// <summary>
        /// コンストラクタです
        /// </summary>
        public PinTextCreator(ICircuitDesign design, SchmConn updatePinSchm, IRectangle2D pinBoundary, Direction edgeDirect) : base(design)
        {
            // A null boundary or Direction.None, as the short constructor passes, makes
            // PositionControl leave labels where they are.
            _schm = updatePinSchm;
            _boundary = pinBoundary;
            _dir = edgeDirect;
        }

        /// <summary>
        /// コンストラクタです
        /// </summary>
        public PinTextCreator(ICircuitDesign design) : this(design, null, null, Direction.None)
        {
        }

        /// <summary>
        /// 文字アクションを作ります
        /// </summary>
        public List<AbstractAction> CreateActions(string name, string attrKey="Name",
                                                  FontInfo fi = null)
        {
            Initialize();
            // An empty key returns the empty list without any lookup.
            if (string.IsNullOrEmpty(attrKey))
                return _actions;

            IFigure followTextFigure = this.GetFollowTextFigures(_schm, attrKey);

            if (followTextFigure == null) //新規作成
            {
                IFigure newText = this.Create(name, attrKey, fi);
                // AddCreateAction records the label under the key in the pin's FollowTexts, then
                // adds entity and figure creation actions.
                this.AddCreateAction(_schm, newText,attrKey);
            }
            else //更新
            {
                // Here only the text changes, plus the style when fi is given. Position and
                // rotation stay as they were.
                ChangeActions(followTextFigure, name, fi);
            }

            return _actions;
        }
        /// <summary>
        /// 文字を作成します
        /// </summary>
        public IFigure Create(string name, string attrKey = "Name",
                              FontInfo fi = null)
        {
            //文字設定
            fi = this.GetFontStyle(_schm, fi);

            //文字の生成
            IFigure newText = this.NewTextFigure(_vh, name, attrKey, fi);

            //位置制御
            this.Text = PositionControl(newText, _boundary, _dir);

            return this.Text;
        }
        /// <summary>
        /// 文字の位置を調整する
        /// </summary>
        public List<AbstractAction> UpdateRepositionActions(string attrKey = "Name")
        {
            Initialize();

            IFigure followTextFigure = this.GetFollowTextFigures(_schm, attrKey);
            // Update resets the copy's rotation to zero, and PositionControl rotates it again for
            // Up and Down. The result therefore follows the current direction.
            this.Update(followTextFigure);
            // Update leaves its result in Text. If no label was found, Text ends up null and no
            // action is added.
            this.AddUpdateAction(followTextFigure, this.Text);

            return _actions;
        }

        /// <summary>
        /// 文字を作成します
        /// </summary>
        public IFigure Update(IFigure orgText)
        {
            //位置制御
            IFigure copyText = this.CopyTextFigure(_vh, orgText);
            // No attribute slot is used, so every key gets the same spot beside the pin.
            this.Text = PositionControl(copyText, _boundary, _dir);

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

            // false keeps the label's current rotation.
            IFigure copyText = this.CopyTextFigure(_vh, orgText, false);

            //文字編集
            if (!this.SetReName(_vh, copyText, reName)) return _actions;

            //設定適用
            this.SetFontStyle(_vh, copyText, fi);

            //アクションの追加
            this.AddUpdateAction(orgText, copyText);

            return _actions;
        }

        /// <summary>
        /// 文字の位置を制御する
        /// </summary>
        private IFigure PositionControl(IFigure text,IRectangle2D boundary,Direction direct)
        {
            // With no boundary or direction, the label is returned as it is.
            if (text == null || boundary == null || direct == Direction.None) return text;

            //回転角度
            double angle = 0.0f;
            if (direct == Direction.Up || direct== Direction.Down)
                angle = 90.0;

            //元件の方向によって、回転（90°）
            if (!GeometryUtil.AreEqual(text.RotationAngle, angle, 0.0001))
            {
                text = text.RotateAt(angle, new PointD(text.FitBox.CenterX, text.FitBox.CenterY));
                // The figure returned by RotateAt is given the label category -1000 again.
                text.Category = -1000;
            }

            //表示の位置を設定する
            NamePositions pos = FindSettings.NamePosition(_setting, _schm);

            //文字の位置を移動（出力方向によって）
            Vector2D vec = new Vector2D(0.0, 0.0);
            // The switch sets only the component across the pin edge, and the next block sets the
            // other one. The vector is a relative shift. For Left, with boundary.Left 100, a text
            // right edge at 30 and margin 2, vec.X = 68, which puts the right edge at 98.
            switch (direct)
            {
                //端子ブロックの左側（edgeDirect.Left）
                case Direction.Left:
                    vec.X = boundary.Left - text.FitBox.Right - _margin;
                    break;
                //端子ブロックの右側（edgeDirect.Right）
                case Direction.Right:
                    vec.X = boundary.Right - text.FitBox.Left + _margin;
                    break;
                //端子ブロックの上（edgeDirect.Up）
                case Direction.Up:
                    // For Up, the label's top goes one margin below the boundary's bottom. For
                    // Down, its bottom goes one margin above the boundary's top.
                    vec.Y = boundary.Bottom - text.FitBox.Top - _margin;
                    break;
                //端子ブロックの下（edgeDirect.Down）
                case Direction.Down:
                    vec.Y = boundary.Top - text.FitBox.Bottom + _margin;
                    break;
            }

            //文字の表示位置を調整する
            if (direct == Direction.Left || direct == Direction.Right)
            {
                // Along the edge, FIRST puts the bottom one margin above the boundary's top and
                // CENTER matches the centres. Any other setting puts the top one margin below the
                // bottom.
                if (pos == NamePositions.FIRST)
                    vec.Y = boundary.Top - text.FitBox.Bottom + _margin;
                else if (pos == NamePositions.CENTER)
                    vec.Y = boundary.CenterY - text.FitBox.CenterY;
                else
                    vec.Y = boundary.Bottom - text.FitBox.Top - _margin;
            }
            if (direct == Direction.Up || direct == Direction.Down)
            {
                // The same three choices on the X axis: one margin left of the boundary, centred
                // on it, or one margin right of it.
                if (pos == NamePositions.FIRST)
                    vec.X = boundary.Left - text.FitBox.Right - _margin;
                else if (pos == NamePositions.CENTER)
                    vec.X = boundary.CenterX - text.FitBox.CenterX;
                else
                    vec.X = boundary.Right - text.FitBox.Left + _margin;
            }

            //ピン名の移動
            text.Move(vec);

            return text;
        }
    }
}
