/*
 * Edits the full set of properties of one text figure and, when the text shows an entity
 * attribute, that attribute on the entity as well. Run hands the figure to a ChangeTextCommand
 * along with two callbacks. Change builds the restyled copy and stores it, together with the
 * original, in fields. AnnoActions reads those fields to build the extra entity and figure
 * actions. In the Communication module AnnoActions edits symbol entities through
 * SymbolAnnoActions; in other modules it goes through UpdatedEntity, which validates the new
 * content and writes it into a copy of the parent entity.
 */
using System;
using System.Collections.Generic;
using Lemonade;
using ZenbeNex;
using CircuitDesignPackage.Document;
using CircuitDesignPackage.Data;
using CircuitDesignPackage.Entity;
using CircuitDesignPackage.Entity.MFG;
using GuiLabs.Undo;
using CircuitDesignPresentor.Action;
using ZenbeNex.Kernel;
using Localization;
using LocalizationPackage;
using DevExpress.XtraEditors;
using CircuitDesignPresentor.Util;
using CommPackage;
using AccessConfigService;
using CircuitDesignPresentor.Helper;
using CircuitDesignPackage;

namespace CircuitDesignCommands
{
    public class ChangeTextAllCommand : CircuitCommand
    {
        readonly TextProperties _tp;
        readonly ChangeTextCommand _ctc;
        IFigure _originFigure;
        IFigure _changedFigure;
        /// <summary>
        /// Describes which entity attribute the text shows; when it is null, AnnoActions returns
        /// null in every module.
        /// </summary>
        AnnotationInfo _ai;
        /// <summary>
        /// The project's option names, used to validate Option expressions; stays null when the
        /// design has no project.
        /// </summary>
        List<string> _options;

        public ChangeTextAllCommand(ICircuitDesign design, IText t, TextProperties tp, AnnotationInfo ai = null)
            : base(design)
        {
            List<IFigure> tl = new List<IFigure>() { t as IFigure };
            _ctc = new ChangeTextCommand(design, tl, Change, AnnoActions);
            _tp = tp;
            _ai = ai;
            if (design.Project != null)
                _options = ProjectManagerUtil.GetOptionList(AccessConfigService.AccessConfiguration.ActiveModule, design.Project.Id);
        }
        public override bool Run()
        {
            bool rtn = _ctc.Run();
            return rtn;
        }

        /// <summary>
        /// Null until Change has run; after that, the copy built by the most recent Change call.
        /// </summary>
        public IFigure Changed
        {
            get
            {
                return _changedFigure;
            }
        }
        /// <summary>
        /// Copies the original and applies font family, style, height, fill color, content and tag
        /// from the text properties to the copy. Copies that are AlignBoxTextFigure also take the
        /// alignment category.
        /// </summary>
        IFigure Change(IFigure orgF)
        {
            IText t = orgF as IText;
            IFigure f = orgF.Copy();
            IText ct = f as IText;
            ct.SetFont(_tp.FontFamily, _tp.Style);
            ct.Height = _tp.Height;
            ct.FillColor = _tp.Color;
            ct.Text = _tp.Content;
            f.Tag = _tp.Tag;
            AlignBoxTextFigure abt = f as AlignBoxTextFigure;
            if (abt != null)
            {
                abt.AlignCategory = _tp.AlignCatg;
            }
            // Both figures are kept for AnnoActions, which needs the original's unique name and
            // both figures for its replacement actions, so Change must run before AnnoActions.
            _changedFigure = f;
            _originFigure = orgF ;
            return f;
        }
        List<AbstractAction> AnnoActions()
        {
            string mod = AccessConfigService.AccessConfiguration.ActiveModule;
            if (mod == Apps.Communication.ToString())
                return SymbolAnnoActions();
            else if (_ai == null)
                return null;
            else if (_ai._parentEntity == null)
                return null;
            List<AbstractAction> acts = new List<AbstractAction>();

            bool outDesign = false;
            // outDesign reports whether the parent was found outside this design. It decides
            // between updating the project's shared model and updating this document's entity
            // manager.
            var parent = FindQueries.EntityById<EntityPack>(_design, _ai._parentEntity.Id, out outDesign);
            // UpdatedEntity edits this copy, so parent keeps the old values and the recorded pair
            // holds both states.
            var entity = EntityFactory.Copy(parent);
            bool uptFlag = UpdatedEntity(entity);
            if (uptFlag)
            {
                List<Pair<EntityPack, EntityPack>> records = new List<Pair<EntityPack, EntityPack>>();
                records.Add(new Pair<EntityPack, EntityPack>()
                {
                    FirstItem = parent,
                    SecondItem = entity
                });
                if (outDesign)
                    acts.Add(new UpdateShareModelAction(_design.Project, records));
                else
                    acts.Add(new UpdateEntityAction(_design.CDocument.EntityMgr, parent, entity));
            }
            else if (_ai._attriName == "Option" || _ai._attriName == "Length")

                return acts;

            // A renamed entity gets an EditNameAction built from the old entity, the new entity
            // and the changed figure. The application's undo history is then cleared using that
            // action's EnforceUpdateDesignIds.
            if (uptFlag && _ai._attriName == "Name")
            {
                EditNameAction enAc = new EditNameAction(_design,parent,entity, _changedFigure);
                acts.Add(enAc);
                if (_design.App != null)
                    _design.App.ClearUndoHistory(enAc.EnforceUpdateDesignIds);
            }
            else
            {
                // Reached in every other case, including an unchanged value. For example, a Name
                // annotation whose content equals the current name makes UpdatedEntity return
                // false, so only the restyled text replaces the original here.
                ILayer lyr = null;
                if (AccessConfigService.AccessConfiguration.ActiveModule == Apps.Schematic.ToString())
                    lyr = AppHelper.GetLayer(_design, CircuitLayerCategory.Annotation.ToString());
                else
                    lyr = AppHelper.GetLayer(_design, MfgLayerCategory.Text.ToString());

                var _selection = _design.Presentor.SelectionService;
                var _container = _design.Presentor.FigureContainer;
                // The controller found for the original's unique name is passed, together with
                // both figures, to the ControllerMaintainAction attached to the figure
                // replacement.
                var ctl = AppHelper.Controller(_design, _originFigure.UniqueName);
                acts.Add(new ChangeFigureAction(_originFigure, _changedFigure, lyr, _selection, _container)
                {
                    ControllerMaintainAction = new ControllerMaintainAction(_selection, ctl, _originFigure, _changedFigure)
                });
            }
            return acts;

        }
        /// <summary>
        /// Builds the entity update for a symbol annotation in the Communication module and returns
        /// null whenever nothing should change. Only Name and Number are handled. The parent entity
        /// is copied, the copy receives the new value, and one UpdateEntityAction on the symbol
        /// document's entity manager pairs the original with the copy.
        /// </summary>
        List<AbstractAction> SymbolAnnoActions()
        {
            if (_ai == null || _design.SymDocument == null)
                return null;
            var org_pp = _ai._parentEntity;
            var pp = EntityFactory.Copy(org_pp);
            if (_ai._attriName == "Name")
            {
                if (pp.Name.Equals( _tp.Content ))
                    return null;
                pp.Name = _tp.Content;
            }
            else if (_ai._attriName == "Number")
            {
                PinEntity pen = pp as PinEntity;
                if (pen == null)
                    return null;
                // Text that is not a number or is too large shows a message and leaves the pin as
                // it was.
                int rs;
                try
                {
                    rs = Convert.ToInt32( _tp.Content);
                }
                catch (OverflowException)
                {
                    XtraMessageBox.Show(LocalizerUtil.GetMenuLocalizer().GetCaption(MenuStrings.CheckOverflow));
                    return null;
                }
                catch (FormatException)
                {
                    XtraMessageBox.Show(string.Format(LocalizerUtil.GetMenuLocalizer().GetCaption(MenuStrings.NumberTypeError), _tp.Content));
                    return null;
                }
                // A number that parses but is negative, such as -3, is rejected with its own
                // message. A number equal to the current pin number also returns null, so no
                // action is recorded.
                if (rs < 0)
                {
                    String negative = LocalizerUtil.GetMenuLocalizer().GetCaption(MenuStrings.RunCheckNegative);
                    XtraMessageBox.Show(negative);
                    return null;
                }
                if (pen.Number.Equals(rs))
                    return null;
                pen.Number = rs;
            }
            else
            {
                return null;
            }
            return new List<AbstractAction>()
            {
                new UpdateEntityAction(_design.SymDocument.EntityMgr, org_pp, pp)
            };
        }

        /// <summary>
        /// 解決 Clone Failed 的問題
        /// </summary>
        /// <param name="uptEnt"></param>
        public bool UpdatedEntity(EntityPack uptEnt)
        {
            // 若修改的資料相同，則不繼續
            if (_ai._name == _tp.Content)
                return false;

            // Name 的部分
            if (_ai._attriName == "Name")
            {
                uptEnt.Name = _tp.Content;
                return true;
            }

            // length 的部分：數值型態
            else if (_ai._attriName == "Length")
            {
                int rs;
                string msg;
                try
                {
                    // Content is parsed as Int32: "25" sets Length to 25, "-1" is refused with the
                    // negative-value message, and text that does not parse shows the number type
                    // message. Each refusal returns false.
                    rs = Convert.ToInt32(_tp.Content);
                    if (rs < 0)
                    {
                        msg = LocalizerUtil.GetMenuLocalizer().GetCaption(MenuStrings.RunCheckNegative);
                        XtraMessageBox.Show(msg);
                        return false;
                    }
                    (uptEnt as WhtBundle).Length = Convert.ToInt32(_tp.Content);
                }
                catch (OverflowException e)
                {
                    msg = LocalizerUtil.GetMenuLocalizer().GetCaption(MenuStrings.CheckOverflow);
                    XtraMessageBox.Show(msg);
                    return false;
                }
                catch (Exception e)
                {
                    msg = string.Format(LocalizerUtil.GetMenuLocalizer().GetCaption(MenuStrings.NumberTypeError), _tp.Content);
                    XtraMessageBox.Show(msg);
                    return false;
                }
                return true;
            }

            // Option 的部分：避免語法與實際 Attributes 不相符
            else if (_ai._attriName == "Option")
            {
                List<String> undefines = new List<string>();
                // The checker validates the expression against the project's option list. On
                // failure, the message goes to the output panel instead of a dialog, and the
                // expression is not stored.
                OptionEvalChecker c_Checker = new OptionEvalChecker(_options);
                if (c_Checker.Execute(_tp.Content, out undefines))
                {
                    uptEnt.OptionExpression = _tp.Content;
                }
                else
                {
                    string msg = string.Format(LocalizerUtil.GetMenuLocalizer().GetCaption(MenuStrings.UndefinedOption), _tp.Content);
                    _design.App.AppendOutputTxt(msg);
                    return false;
                }
                return true;
            }

            // Plate Code：避免格式不繼
            if (_ai._attriName == "Plate")
            {
                // Plate and Order apply only when the copy is of the matching entity type;
                // otherwise they fall through to the false at the end.
                var pen = uptEnt as PinEntity;
                if (pen != null)
                {
                    pen.PlateCode = _tp.Content;
                    return true;
                }
            }
            // WhpaIoLine attachment order
            if (_ai._attriName == "Order")
            {
                WhpaNodeAttachment order = uptEnt as WhpaNodeAttachment;
                if (order != null)
                {
                    order.Order = _tp.Content;
                    return true;
                }
            }
            // 到目前為止沒有繼續，就視同傳回 false
            return false;
        }
    }
}
