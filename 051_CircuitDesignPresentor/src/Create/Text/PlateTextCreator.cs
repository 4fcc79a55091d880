/*
 * Builds undoable action lists that create, rename or reposition a plate label tied to a pin
 * connection. The label goes just outside the boundary, on the side opposite to where
 * PinTextCreator puts a pin label. Font style and name position come from _systemKey rather than
 * from the connection's type. UpdateRepositionActions first derives that key again from the
 * existing label's text. Each public entry calls Initialize first, which clears the shared
 * _actions list and Text.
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

using CircuitDesignPackage.Document;
using CircuitDesignPackage.Connectivity;
using CircuitDesignPackage.Setting;
using CircuitDesignPackage.Data;
using CircuitDesignPackage.Manager;

using CircuitDesignPresentor.Action;
using CircuitDesignPresentor.Helper;

namespace CircuitDesignPresentor.Create.Text
{
    /// <summary>
    /// 文本作成クラスです
    /// </summary>
    public class PlateTextCreator : TextCreator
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
        /// The settings key for the plate. It is INVALID unless the caller passes one or
        /// SetSystemKey derives it from existing text.
        /// </summary>
        private SystemVariables _systemKey;

        /// <summary>
        /// コンストラクタです
        /// </summary>
        public PlateTextCreator(ICircuitDesign design, SchmConn updatePinSchm, IRectangle2D pinBoundary, Direction edgeDirect, SystemVariables systemKey = SystemVariables.INVALID)
            : base(design)
        {
            // There is no short constructor here. The boundary and direction are always passed in,
            // though they may still be null or None.
            _schm = updatePinSchm;
            _boundary = pinBoundary;
            _dir = edgeDirect;
            _systemKey = systemKey;
        }

        /// <summary>
        /// 文字アクションを作ります
        /// </summary>
        public List<AbstractAction> CreateActions(string name, string attrKey = "Plate", FontInfo fi = null)
        {
            Initialize();
            // An empty key returns the empty list without any lookup.
            if (string.IsNullOrEmpty(attrKey))
                return _actions;

            IFigure followTextFigure = this.GetFollowTextFigures(_schm, attrKey);
            if (followTextFigure == null) //新規作成
            {
                // The default key Plate makes NewTextFigure build a text with no background fill.
                // The style comes from _systemKey, so it does not depend on _schm.
                IFigure newText = this.Create(name, attrKey, fi);
                this.AddCreateAction(_schm, newText, attrKey);
            }
            else //更新
            {
                // An existing plate keeps its place. Only its text changes, plus the style when fi
                // is given.
                ChangeActions(followTextFigure, name, fi);
            }
            return _actions;
        }
        /// <summary>
        /// 文字を作成します
        /// </summary>
        public IFigure Create(string name, string attrKey = "Plate", FontInfo fi = null)
        {
            //文字設定
            fi = this.GetFontStyle(_systemKey, fi);
            //文字の生成
            IFigure newText = this.NewTextFigure(_vh, name, attrKey, fi);
            //位置制御
            this.Text = PositionControl(newText, _boundary, _dir);

            return this.Text;
        }
        /// <summary>
        /// 文字の位置を調整する
        /// </summary>
        public List<AbstractAction> UpdateRepositionActions(string attrKey = "Plate")
        {
            Initialize();
            IFigure followTextFigure = this.GetFollowTextFigures(_schm, attrKey);
            // The key must be set before Update, because PositionControl reads the name position
            // through it.
            this.SetSystemKey(followTextFigure);
            IFigure newText = this.Update(followTextFigure);
            this.AddUpdateAction(followTextFigure, newText);
            return _actions;
        }
        /// <summary>
        /// Sets _systemKey to the plate variable that matches the label's text. A null figure, a
        /// non-text figure or empty text leaves the key unchanged.
        /// </summary>
        public void SetSystemKey(IFigure plateFigure)
        {
            if (plateFigure == null) return;
            IText textFig = plateFigure as IText;
            if (textFig == null) return;
            string textStr = textFig.Text;
            if (string.IsNullOrEmpty(textStr)) return;
            _systemKey = FindSettings.GetPlateSystemVariable(textStr);
        }
        /// <summary>
        /// 文字を作成します
        /// </summary>
        public IFigure Update(IFigure orgText)
        {
            //位置制御
            IFigure copyText = this.CopyTextFigure(_vh, orgText);
            // The copy comes back with rotation zero, and PositionControl rotates it again for Up
            // and Down.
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
        private IFigure PositionControl(IFigure text, IRectangle2D boundary, Direction direct)
        {
            // With no boundary or direction, the label is returned unrotated and unmoved.
            if (text == null || boundary == null || direct == Direction.None) return text;
            //回転角度
            double angle = 0.0f;
            if (direct == Direction.Up || direct == Direction.Down)
                angle = 90.0;

            //元件の方向によって、回転（90°）
            if (!GeometryUtil.AreEqual(text.RotationAngle, angle, 0.0001))
            {
                text = text.RotateAt(angle, new PointD(text.FitBox.CenterX, text.FitBox.CenterY));
                // The figure returned by RotateAt is given the label category -1000 again.
                text.Category = -1000;
            }

            //表示の位置を設定する
            NamePositions pos = FindSettings.NamePosition(_setting, _systemKey);
            //文字の位置を移動（出力方向によって）
            Vector2D vec = new Vector2D(0.0, 0.0);
            // Each case puts the label on the far side of the boundary. For Left, the left edge
            // goes one margin right of the boundary's right edge. With boundary.Right 50, a text
            // left edge at 10 and margin 2, vec.X = 42, which puts the left edge at 52.
            switch (direct)
            {
                //端子ブロックの左側（edgeDirect.Left）
                case Direction.Left:
                    vec.X = boundary.Right - text.FitBox.Left + _margin;
                    break;
                //端子ブロックの右側（edgeDirect.Right）
                case Direction.Right:
                    vec.X = boundary.Left - text.FitBox.Right - _margin;
                    break;
                //端子ブロックの上（edgeDirect.Up）
                case Direction.Up:
                    // For Up, the bottom goes one margin above the boundary's top. For Down, the
                    // top goes one margin below the boundary's bottom.
                    vec.Y = boundary.Top - text.FitBox.Bottom + _margin;
                    break;
                //端子ブロックの下（edgeDirect.Down）
                case Direction.Down:
                    vec.Y = boundary.Bottom - text.FitBox.Top - _margin;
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
                // The same choices on the X axis: one margin left of the boundary, centred on it,
                // or one margin right of it.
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
