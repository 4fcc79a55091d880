using System;
using System.Collections.Generic;
using System.Drawing;

using Lemonade.Mathmatics;
using ZenbeNex;
using ZenbeNex.Util;
using ZenbeNex.Kernel;
using ZenbeNex.Command;
using ZenbeNex.View;
using ZenbeNex.Controller;

using GuiLabs.Undo;


using CircuitDesignPackage;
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
    /// 文本作成基底クラスです
    /// </summary>
#if DUPLICATE_COPY // TextCreator builds from 010_CircuitDesignPresentor/src/Create/Text/TextCreator.cs
    public abstract class TextCreator
    {
        /// <summary>
        /// 回線の設計情報
        /// </summary>
        protected ICircuitDesign _design;

        /// <summary>
        /// ビューハンドラーです
        /// </summary>
        protected IViewHandler _vh;

        /// <summary>
        /// 選択管理者です
        /// </summary>
        protected ISelectionService _selSvc;

        /// <summary>
        /// プロジェクト設定
        /// </summary>
        protected ProjectSetting _setting;

        /// <summary>
        /// 注釈文字レイヤ
        /// </summary>
        protected ILayer _annolyr;

        /// <summary>
        /// アクションです
        /// </summary>
        protected List<AbstractAction> _actions = null;

        /// <summary>
        /// 文字高さ
        /// </summary>
        protected double _height;

        /// <summary>
        /// 文字枠線の余白
        /// </summary>
        protected double _margin;

        /// <summary>
        /// 作成した文字
        /// </summary>
        public IFigure Text { get; set; }

        /// <summary>
        /// コンストラクタです
        /// </summary>
        public TextCreator(ICircuitDesign design)
        {
            // With a null design every field stays unset, and any later method call on this
            // instance will fail.
            if (design == null) return; _design = design;
            _vh = _design.Presentor.View.ViewHandler;
            _selSvc = design.Presentor.SelectionService;
            if (design.Project != null) _setting = design.Project.Setting;
            else _setting = new ProjectSetting();
            // The annotation layer depends on the active module, so labels land on the circuit or
            // the manufacturing layer.
            if (AccessConfigService.AccessConfiguration.ActiveModule == CommPackage.Apps.Logic.ToString())
                _annolyr = AppHelper.GetLayer(_design, CircuitLayerCategory.ANNOTATION.ToString());
            else
                _annolyr = AppHelper.GetLayer(_design, MfgLayerCategory.ANNOTATION.ToString());
            _actions = new List<AbstractAction>();

            // Text height and margin scale with the sheet's grid step; for example a grid step of
            // 5 and a scale of 2 give a size of 10.
            _height = GetRealSize(CircuitAppSettings.TextScale);
            _margin = GetRealSize(CircuitAppSettings.TextMargin);
        }

        /// <summary>
        /// 初期化
        /// </summary>
        protected void Initialize()
        {
            // The action list is reused between calls, so callers that keep a result must copy it
            // first.
            _actions.Clear();
            this.Text = null;
        }
        /// <summary>
        /// 新しい文字の生成
        /// </summary>
        protected IFigure NewTextFigure(IViewHandler vh,string name,string attr,FontInfo fi=null)
        {
            // An empty name creates no figure, and callers then pass null on.
            if (string.IsNullOrEmpty(name)) return null;

            Color fillColor = _design.Presentor.View.SurfaceColor;
            
            // Order and Plate text gets no background fill; every other attribute is drawn over
            // the view's surface colour.
            if (attr == "Order" || attr == "Plate")
            {
                this.Text = new TextFigure(name, new PointD(0, 0), _height);
            }
            else
            {
               this.Text = new BackFillTextFigure(name, new PointD(0, 0), _height, fillColor);
                if((fi!=null)&& (attr == "Option"))
                {
                    // This changes the caller's FontInfo object, not a copy.
                    fi.Color = Color.FromArgb(255, 255, 128);
                }
            }

            //文字枠線設定
            this.SetFontStyle(vh, this.Text, fi);

            // The bounding boxes are set after the font, so they measure the styled text.
            Rectangle2D textBbx = FigureItemUtil.GetTextBoundBox(this.Text as IText,vh);
            this.Text.SetBoundBoxes(textBbx);

            //文字設定
            this.Text.Category = -1000;
            return this.Text;
        }
        /// <summary>
        /// 図形を複製します
        /// </summary>
        protected IFigure CopyTextFigure(IViewHandler vh, IFigure orgText, bool angleToZero = true)
        {
            // Text is set only on the non-null path; a null input leaves the previous Text
            // untouched.
            if (orgText == null) return null;

            //文字データのコピー
            //文字の回転を0にする
            bool angIsZero = GeometryUtil.AreEqual(orgText.RotationAngle, 0.0F, 0.0001);
            // A non-short-circuit & is used; both operands are plain bools, so the result is the
            // same as &&.
            if (!angIsZero & angleToZero)
            {
                PointD cp = new PointD(orgText.FitBox.CenterX, orgText.FitBox.CenterY);
                // Rotating by minus the angle around the centre keeps the label where it was while
                // making it upright.
                this.Text = orgText.RotateAt(-orgText.RotationAngle, cp);
                this.Text.RotationAngle = 0.0;//図形データの回転
            }
            else
            {
                this.Text = orgText.Copy();
            }

            //属性値の再設定
            this.Text.UniqueName = orgText.UniqueName;
            this.Text.Category = orgText.Category;
            this.Text.Tag = orgText.Tag;

            return this.Text;
        }
        /// <summary>
        /// 文字の設定
        /// </summary>
        protected bool SetReName(IViewHandler vh, IFigure copyText, string reName,bool updateSameName=false)
        {
            // false means nothing changed, and callers then add no action.
            if (copyText == null || string.IsNullOrEmpty(reName)) return false;

            //文字の中心位置
            IRectangle2D box = copyText.FitBox;
            IText tCopyText = copyText as IText;
            if (tCopyText == null) return false;

            //文字変更なしの場合 false
            //文字変更ありの場合同じでも変更
            if (!updateSameName)
            {
                // An equal name counts as no change unless updateSameName forces the rebuild.
                if (tCopyText.Text.Equals(reName)) return false;
            }

            //文字の変更
            tCopyText.Text = reName;

            //AlignBoxTextFigureの再生成（CAD注意）
            if (copyText is AlignBoxTextFigure)
            {
                // Aligned text rebuilds its own box, so no manual shift is applied to it.
                CircuitFindHelper.UpdateAlignTextFigure(copyText,vh);
            }
            else
            {
                Rectangle2D dBox = FigureItemUtil.GetTextBoundBox(tCopyText, vh);
                copyText.SetBoundBoxes(dBox);
                //文字の中心位置が変わる
                IRectangle2D newBox = copyText.FitBox;

                //文字の中心位置調整
                Vector2D v = new Vector2D();
                // Keeps the lower-left corner fixed, so the text grows from there, unlike
                // SetFontStyle which keeps the centre fixed.
                v.X = box.X - newBox.X;
                v.Y = box.Y - newBox.Y;
                copyText.Move(v);
                copyText.SetBoundBoxes();
            }

            return true;
        }
        /// <summary>
        /// 文字スタイルの設定
        /// </summary>
        protected bool SetFontStyle(IViewHandler vh, IFigure text, FontInfo fi)
        {
            // A null FontInfo means keep the current style.
            if (text == null||fi==null) return false;

            //文字の中心位置
            IRectangle2D box = text.FitBox;

            //設定適用
            IText tText = text as IText;
            // Assumes the figure is an IText; a non-text figure would fail here.
            tText.FillColor = fi.Color;
            tText.SetFont(fi.FontFamily, fi.FontStyle);
            // Without an explicit height the grid-scaled default height is used.
            if (fi.ExistHeight)
                tText.Height = fi.Height;
            else
                tText.Height = _height;

            //枠線の再生成
            Rectangle2D dBox = FigureItemUtil.GetTextBoundBox(tText,vh);
            text.SetBoundBoxes(dBox);

            //文字の中心位置が変わる
            IRectangle2D newBox = text.FitBox;

            //文字の中心位置調整
            Vector2D v = new Vector2D();
            // Moves the restyled text back so its centre matches the centre before the change.
            v.X = box.CenterX - newBox.CenterX;
            v.Y = box.CenterY - newBox.CenterY;
            text.Move(v);
            text.SetBoundBoxes();

            return true;
        }

        /// <summary>
        /// 設定を取得
        /// </summary>
        public FontInfo GetFontStyle(SchmConn schm, FontInfo fi = null)
        {
            // Returns null for a null connection even when fi is given.
            if (schm == null) return null;
            if (fi != null) return fi;

            return GetFontStyle(schm.Type, fi);
        }

        /// <summary>
        /// 設定を取得
        /// </summary>
        public FontInfo GetFontStyle(int type, FontInfo fi = null)
        {
            if (fi != null) return fi;

            SystemVariables systemKey = FindSettings.SystemVariableConvertor(type);
            return GetFontStyle(systemKey, fi);
        }

        /// <summary>
        /// 設定を取得
        /// </summary>
        public FontInfo GetFontStyle(SystemVariables systemKey, FontInfo fi = null)
        {
            if (fi != null) return fi;

            fi = new FontInfo();
            string type = systemKey.ToString();
            // The settings are looked up by the enum's name, so renaming an enum member changes
            // which setting is read.
            TextDecoration td = FindSettings.TextStyle(_setting, type);
            Color color = FindSettings.TextColor(_setting, type);
            double height = FindSettings.TextSize(_design, type);

            fi.FontFamily = td.FontName;
            fi.Color = color;
            fi.Height = height;

            return fi;
        }
        /// <summary>
        /// 追加用アクションを作る
        /// </summary>
        protected void AddCreateAction(SchmConn schm,IFigure newText,string attrKey= "Name")
        {
            // Creating for a key already present replaces the stored label rather than adding a
            // second one.
            if (schm == null || newText == null) return;

            EntityManager mgr = _design.CDocument.SchematicConnMgr;

            //旧文字作成リスト
            if (schm.FollowTexts.ContainsKey(attrKey))
            {
                // If the recorded figure can no longer be found, no action is added.
                string orgTextKey = schm.FollowTexts[attrKey];
                IFigure orgText = CircuitFindHelper.FindFigure(_design, orgTextKey, _annolyr);
                if (orgText == null) 
                    return;
                AddUpdateAction(orgText, newText);
            }
            else
            {
                // The key is written into FollowTexts at once, while the actions are only
                // recorded; undoing them leaves this entry in place.
                schm.FollowTexts.Add(attrKey, newText.UniqueName);

                // The child connection is named after the figure and given type -1000, matching
                // the category of label figures.
                SchmConn c = new SchmConn(newText.UniqueName);
                c.ParentId = schm.Id;
                c.Type = -1000;
                //接続情報アクションを作る
                _actions.Add(new CreateEntityAction(mgr, c));
                //図形ノードアクションを作る
                _actions.Add(new CreateFigureOnLayerAction(newText, _annolyr, _selSvc));          
            }
        }

        /// <summary>
        /// 更新用アクションを作る
        /// </summary>
        protected void AddUpdateAction(IFigure orgText, IFigure chgText)
        {
            // Null on either side, for example when no label exists or a rename was rejected, adds
            // nothing.
            if (orgText == null || chgText == null) return;

            IFigureController ctrl = AppHelper.Controller(_design, orgText.UniqueName);
            IFigureContainer cont = _design.Presentor.FigureContainer;

            ControllerMaintainAction controllerMaintainAction = null;
            // The controller action is attached only when the original figure has a controller.
            if (ctrl != null) controllerMaintainAction = new ControllerMaintainAction(_selSvc, ctrl, orgText, chgText);

            ChangeFigureAction VisualizerMaintainAction = new ChangeFigureAction(orgText, chgText, _annolyr, _selSvc, cont)
            {
                ControllerMaintainAction = controllerMaintainAction
            };
            //ビジュアル処理
            _actions.Add(VisualizerMaintainAction);
        }
        /// <summary>
        /// 元件記号の文字を取得する
        /// </summary>
        public IFigure GetFollowTextFigures(SchmConn schm,string attrKey)
        {
            // Returns null when there is no owner, no key, no recorded label, or the recorded
            // figure is missing from the annotation layer.
            if (schm == null) return null;

            //属性がなしの場合
            if (string.IsNullOrEmpty(attrKey))
                return null;      
            if (!schm.FollowTexts.ContainsKey(attrKey))
                return null;

            string orgKey = schm.FollowTexts[attrKey];
            IFigure orgFigure = CircuitFindHelper.FindFigure(_design, orgKey, _annolyr);

            return orgFigure;
        }
        /// <summary>
        /// 実長を取得します
        /// </summary>
        protected double GetRealSize(double scale)
        {
            // Converts a multiple of the grid into drawing units.
            return _design.Sheet.GridStepX * scale;
        }
    }
#endif

    /// <summary>
    /// 文本更新クラスです
    /// </summary>
    public class TextUpdator:TextCreator
    {
        /// <summary>
        /// 親接続
        /// </summary>
        private SchmConn _parentSchm = null;

        /// <summary>
        /// コンストラクタです
        /// </summary>
        public TextUpdator(ICircuitDesign design, SchmConn parentSchm) : base(design)
        {
            // Only renames existing labels; it never creates them.
            _parentSchm = parentSchm;
        }

        /// <summary>
        /// 文字編集アクションを作ります
        /// </summary>
        public List<AbstractAction> ChangeActions(string reName, string attrKey = "Name")
        {
            Initialize();

            if (_parentSchm == null) return _actions;
            if (string.IsNullOrEmpty(reName)) return _actions;

            IFigure figure = GetFollowTextFigures(_parentSchm, attrKey);
            // A missing label makes copyText null, SetReName fail, and the returned list empty.
            IFigure copyText = this.CopyTextFigure(_vh, figure, false);

            //文字編集
            if (!SetReName(_vh, copyText, reName)) return _actions;

            AddUpdateAction(figure, copyText);

            return _actions;
        }
        /// <summary>
        /// コネクタ端子台の名前の変更
        /// </summary>
        public IFigure ChangeName(IViewHandler vh, IFigure orgTextF, string reName, bool updateSameName = false)
        {
            // Returns null when there is no figure or the name is unchanged, unless updateSameName
            // is set.
            if (orgTextF == null) return null;

            IFigure copyText = this.CopyTextFigure(vh, orgTextF, false);

            //文字編集
            if (!this.SetReName(vh, copyText, reName, updateSameName)) return null;

            return copyText;
        }
        public IFigure ChangeFigure(IViewHandler vh, IFigure orgTextF, TextProperties tp)
        {
            if (orgTextF == null || tp == null) return null;

            // The rename is forced so the box is rebuilt even when only the style changes.
            IFigure copyText = ChangeName(vh, orgTextF, tp.Content, true);
            if (copyText == null) return null;

            copyText.Tag = tp.Tag;
            IText itext = copyText as IText;
            if (itext == null) return null;

            itext.SetFont(tp.FontFamily, tp.Style);
            itext.Height = tp.Height;
            itext.FillColor = tp.Color;

            //需要更新对齐文本的Box
            AlignBoxTextFigure tfig = copyText as AlignBoxTextFigure;
            // The align category is set before the rebuild so the new box uses it.
            if (tfig != null)
            {
                tfig.AlignCategory = tp.AlignCatg;
                CircuitFindHelper.UpdateAlignTextFigure(copyText, vh);
            }
            else
            {
                Rectangle2D dBox = FigureItemUtil.GetTextBoundBox(copyText as IText, vh);
                copyText.SetBoundBoxes(dBox);
            }

            return copyText;
        }
    }
}
