/*
 * Base for creators of annotation text figures: it builds new text figures or copies of existing
 * ones, changes their text and font while keeping them anchored, resolves fonts from project
 * settings, and records creates or changes as undoable actions. The constructor sets state every
 * helper shares: the view handler used to measure text, the annotation layer chosen by the active
 * module, the settings, and sizes scaled from the sheet grid. Helpers store their latest figure in
 * Text, and subclasses clear both Text and the action list with Initialize before each operation.
 */
using System;
using System.Collections.Generic;
using ZenbeNex;
using ZenbeNex.Util;
using ZenbeNex.View;
using ZenbeNex.Controller;
using ZenbeNex.Command;
using CircuitDesignPackage;
using CircuitDesignPackage.Document;
using CircuitDesignPresentor.Action;
using CircuitDesignPackage.Connectivity;
using CircuitDesignPackage.Setting;
using CircuitDesignPackage.Manager;
using CircuitDesignPresentor.Helper;
using GuiLabs.Undo;
using ZenbeNex.Kernel;
using Lemonade.Mathmatics;
using CommPackage;

namespace CircuitDesignPresentor.Create.Text
{
    public abstract class TextCreator
    {
        #region Private Field
        protected ICircuitDesign _design;
        protected IViewHandler _vh;
        protected ISelectionService _selSvc;
        protected ProjectSetting _setting;
        protected ILayer _annolyr;
        /// <summary>
        /// Actions collected by the current operation; subclasses hand this same list to their
        /// callers.
        /// </summary>
        protected List<AbstractAction> _actions;

        /// <summary>
        /// Default text height and spacing, both from GetRealSize and so proportional to the grid.
        /// </summary>
        protected double _height;
        protected double _margin;
        #endregion

        #region Text Property
        private IFigure _text;
        public IFigure Text
        {
            get { return _text; }
            set { _text = value; }
        }
        #endregion

        public TextCreator(ICircuitDesign design)
        {
            // With a null design the constructor returns before setting anything, leaving every
            // field, including the action list, null.
            if (design == null) return;
            _design = design;

            _vh = _design.Presentor.View.ViewHandler;
            _selSvc = design.Presentor.SelectionService;
            // Without a project, a fresh ProjectSetting supplies the defaults that the
            // FindSettings lookups read.
            if (design.Project != null)
                _setting = design.Project.Setting;
            else
                _setting = new ProjectSetting();

            // The Logic module uses the circuit annotation layer; every other module uses the
            // manufacturing one.
            if (AccessConfigService.AccessConfiguration.ActiveModule == Apps.Logic.ToString())
                _annolyr = AppHelper.GetLayer(_design, CircuitLayerCategory.Anno.ToString());
            else
                _annolyr = AppHelper.GetLayer(_design, MfgLayerCategory.Anno.ToString());
            _actions = new List<AbstractAction>();
            _height = GetRealSize(CircuitAppSettings.TextScale);
            _margin = GetRealSize(CircuitAppSettings.TextMargin);
        }

        protected void Initialize()
        {
            _actions.Clear();
            Text = null;
        }

        /// <summary>
        /// Builds text at the origin for later placement; an empty name returns null without
        /// touching Text. Order and Plate get a plain TextFigure, other keys a text back-filled
        /// with the view's surface color. For Option the given FontInfo's color is overwritten in
        /// place, so the caller's object keeps that color.
        /// </summary>
        protected IFigure NewTextFigure(IViewHandler vh, string name, string attr, FontInfo fi = null)
        {
            if (string.IsNullOrEmpty(name)) return null;
            var backColor = _design.Presentor.View.SurfaceColor;

            if (attr == "Order" || attr == "Plate")
            {
                Text = new TextFigure(name, new PointD(0, 0), _height);
            }
            else
            {
                Text = new BackFillTextFigure(name, new PointD(0, 0), _height, backColor);
                if (fi != null && attr == "Option")
                {
                    fi.Color = System.Drawing.Color.FromArgb(255, 255, 128);
                }
            }


            SetFontStyle(vh, Text, fi);

            // The bound box is measured through the view handler, from the font just applied.
            Rectangle2D boundBox = FigureItemUtil.GetTextBoundBox(Text as IText, vh);
            Text.SetBoundBoxes(boundBox);
            Text.Category = (int)CircuitDesignPackage.ExtendFigureCategory.CategoryFigure;

            return Text;
        }

        protected IFigure CopyTextFigure(IViewHandler vh, IFigure orgText, bool angleToZero = true)
        {
            if (orgText == null) return null;

            // Rotation is reset only when angleToZero is set and the angle is nonzero, rotating
            // back about the fit box center; otherwise a plain copy is made. Either way the copy
            // takes the original's UniqueName, Category and Tag, so it stands for the same figure
            // in a change action.
            if (!(orgText.RotationAngle.AreEqual(0) || !angleToZero))
            {
                PointD centerPt = new PointD(orgText.FitBox.CenterX, orgText.FitBox.CenterY);
                Text = orgText.RotateAt(-orgText.RotationAngle, centerPt);
                Text.RotationAngle = 0;
            }
            else
            {
                Text = orgText.Copy();
            }
            Text.UniqueName = orgText.UniqueName;
            Text.Category = orgText.Category;
            Text.Tag = orgText.Tag;
            return Text;
        }

        /// <summary>
        /// Returns false, leaving the figure as is, for a null figure, an empty name, a non-IText
        /// figure, or a name equal to the current text unless updateSameName is set. After the
        /// change the box is re-measured and the figure moved back so the FitBox X,Y corner stays
        /// put, so a longer name grows away from that corner. AlignBoxTextFigure is laid out by its
        /// helper instead.
        /// </summary>
        protected bool SetReName(IViewHandler vh, IFigure copyText, string reName, bool updateSameName = false)
        {
            if (copyText == null || string.IsNullOrEmpty(reName)) return false;

            IRectangle2D fitBox = copyText.FitBox;
            IText copyT = copyText as IText;
            if (copyT == null) return false;
            if (!updateSameName)
            {
                if (copyT.Text.Equals(reName)) return false;
            }
            copyT.Text = reName;
            if (copyText is AlignBoxTextFigure)
            {
                CircuitFindHelper.UpdateAlignTextFigure(copyText, vh);
            }
            else
            {
                Rectangle2D boundBox = FigureItemUtil.GetTextBoundBox(copyT, vh);
                copyText.SetBoundBoxes(boundBox);
                IRectangle2D newFitBox = copyText.FitBox;

                Vector2D move = new Vector2D();
                move.X = (fitBox.X - newFitBox.X);
                move.Y = (fitBox.Y - newFitBox.Y);

                copyText.Move(move);
                copyText.SetBoundBoxes();
            }
            return true;
        }

        /// <summary>
        /// Unlike SetReName, this keeps the fit box center fixed, so a larger font grows evenly
        /// around the old center. Height comes from fi when it carries one, else from _height. A
        /// null text or fi changes nothing and returns false.
        /// </summary>
        protected bool SetFontStyle(IViewHandler vh, IFigure text, FontInfo fi)
        {
            if (text == null || fi == null) return false;

            IRectangle2D fitBox = text.FitBox;
            IText newText = text as IText;
            newText.FillColor = fi.Color;
            newText.SetFont(fi.FontFamily, fi.FontStyle);
            if (fi.ExistHeight)
                newText.Height = fi.Height;
            else
                newText.Height = _height;
            Rectangle2D boundBox = FigureItemUtil.GetTextBoundBox(newText, vh);
            text.SetBoundBoxes(boundBox);
            IRectangle2D newFitBox = text.FitBox;
            Vector2D move = new Vector2D();
            move.X = fitBox.CenterX - newFitBox.CenterX;
            move.Y = fitBox.CenterY - newFitBox.CenterY;

            text.Move(move);
            text.SetBoundBoxes();

            return true;
        }

        /// <summary>
        /// Resolution runs from the SchmConn to its Type, from the Type to a SystemVariables key,
        /// and from the key to style, color and size in settings. A caller-supplied fi
        /// short-circuits every step, and a null schm yields null.
        /// </summary>
        public FontInfo GetFontStyle(SchmConn schm, FontInfo fi = null)
        {
            if (schm == null) return null;
            if (fi != null) return fi;
            return GetFontStyle(schm.Type, fi);
        }

        public FontInfo GetFontStyle(int type, FontInfo fi = null)
        {
            if (fi != null) return fi;

            SystemVariables systemKey = FindSettings.SystemVariableConvertor(type);

            return GetFontStyle(systemKey, fi);
        }

        public FontInfo GetFontStyle(SystemVariables systemKey, FontInfo fi = null)
        {
            if (fi != null) return fi;
            fi = new FontInfo();

            // Only family, color and height are filled in; the font style keeps its FontInfo
            // default.
            string checkKey = systemKey.ToString();
            TextDecoration TextStyle = FindSettings.TextStyle(_setting, checkKey);
            System.Drawing.Color TextColor = FindSettings.TextColor(_setting, checkKey);
            double TextSize = FindSettings.TextSize(_design, checkKey);

            fi.FontFamily = TextStyle.FontName;
            fi.Color = TextColor;
            fi.Height = TextSize;

            return fi;
        }


        /// <summary>
        /// If the owner already has a text for attrKey, this becomes a change of that text, or
        /// nothing when that figure is not on the annotation layer. Otherwise the key is recorded
        /// in FollowTexts at once, not through an action. Two actions are then queued, a child
        /// entity whose ParentId is the owner's Id and then the figure on the annotation layer.
        /// </summary>
        protected void AddCreateAction(SchmConn schm, IFigure newText, string attrKey = "Name")
        {
            if (schm == null || newText == null)
                return;

            EntityManager mgr = _design.CDocument.SchematicConnMgr;

            if (schm.FollowTexts.ContainsKey(attrKey))
            {
                string teId = schm.FollowTexts[attrKey];

                IFigure orgText = CircuitFindHelper.FindFigure(_design, teId, _annolyr);
                if (orgText == null) return;

                AddUpdateAction(orgText, newText);
            }
            else
            {
                schm.FollowTexts.Add(attrKey, newText.UniqueName);
                SchmConn textSchm = new SchmConn(newText.UniqueName) { ParentId = schm.Id, Type = (int)CircuitDesignPackage.ExtendFigureCategory.CategoryFigure };
                _actions.Add(new CreateEntityAction(mgr, textSchm));
                _actions.Add(new CreateFigureOnLayerAction(newText, _annolyr, _selSvc));
            }
        }

        /// <summary>
        /// A controller action is attached only when a controller exists for the original's
        /// UniqueName.
        /// </summary>
        protected void AddUpdateAction(IFigure orgText, IFigure chgText)
        {
            if (orgText == null || chgText == null)
                return;

            IFigureController fc = AppHelper.Controller(_design, orgText.UniqueName);
            IFigureContainer container = _design.Presentor.FigureContainer;
            ControllerMaintainAction cmAct = null;
            if (fc != null)
                cmAct = new ControllerMaintainAction(_selSvc, fc, orgText, chgText);
            ChangeFigureAction cfa = new ChangeFigureAction(orgText, chgText, _annolyr, _selSvc, container)
                                     { ControllerMaintainAction = cmAct };

            _actions.Add(cfa);
        }

        /// <summary>
        /// Returns null for a null owner, an empty or unknown key, or a recorded id not found on
        /// the annotation layer.
        /// </summary>
        public IFigure GetFollowTextFigures(SchmConn schm, string attrKey)
        {
            if (schm == null) return null;
            if (!string.IsNullOrEmpty(attrKey) && schm.FollowTexts.ContainsKey(attrKey))
            {
                string teId = schm.FollowTexts[attrKey];
                IFigure orgText = CircuitFindHelper.FindFigure(_design, teId, _annolyr);

                return orgText;
            }
            return null;
        }

        /// <summary>
        /// Sizes are multiples of the horizontal grid step: a grid step of 10 and a scale of 0.25
        /// give 2.5.
        /// </summary>
        protected double GetRealSize(double scale)
        {
            return _design.Sheet.GridStepX * scale;
        }
    }
}
