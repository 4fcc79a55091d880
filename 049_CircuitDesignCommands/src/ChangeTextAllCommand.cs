/*
 * Edits one text figure's font, height, color, content, tag and alignment from a TextProperties
 * bundle and, when the text annotates an entity, also updates that entity. Change is the transform
 * given to ChangeTextCommand and runs first, storing the original and changed figures that
 * AnnoActions reads afterwards. AnnoActions returns null to fall back to a plain figure change, an
 * empty list to record nothing, or entity and figure actions chosen by the active module and the
 * annotation attribute. UpdatedEntity validates the new content and writes it into the entity
 * copy.
 */
using CircuitDesignCommands;
using CircuitDesignPackage.Data;
using CircuitDesignPackage.Document;
using ZenbeNex.Kernel;
using System;
using System.Collections.Generic;
using Lemonade;
using ZenbeNex;
using ZenbeNex.Controller;
using ZenbeNex.Command;
using GuiLabs.Undo;
using System.Drawing;
using CircuitDesignPresentor.Action;
using CircuitDesignPresentor.Helper;
using LocalizationPackage;
using Localization;
using CircuitDesignPresentor.Util;
using CommPackage;
using AccessConfigService;
using CircuitDesignPackage.Entity;
using CircuitDesignPackage.Entity.MFG;
using CircuitDesignPackage;
using DevExpress.XtraEditors;

namespace CircuitDesignCommands
{
	public class ChangeTextAllCommand : CircuitCommand
	{
		private readonly TextProperties _tp;
		ChangeTextCommand _ctc;
		private IFigure _originFigure;
		private IFigure _changedFigure;
		CircuitDesignPackage.Data.AnnotationInfo _ai;
		/// <summary>
		/// Holds the option names of the design's project, used by UpdatedEntity to validate option
		/// expressions; it stays null when the design has no project.
		/// </summary>
		private List<string> _options;

		public ChangeTextAllCommand(ICircuitDesign design, IText t, TextProperties tp, CircuitDesignPackage.Data.AnnotationInfo ai = null) : base(design)
		{
			List<IFigure> _otfs = new List<IFigure>() { t as IFigure };
			// The list holds only this one figure, so ChangeTextCommand calls Change and then
			// AnnoActions once.
			_ctc = new ChangeTextCommand(design, _otfs, new ChangeTextCommand.ChangeTxtFigure(Change), new ChangeTextCommand.AnnoModelActions(AnnoActions));
			_tp = tp;
			_ai = ai;
			if (design.Project != null)
				_options = ProjectManagerUtil.GetOptionList(AccessConfigService.AccessConfiguration.ActiveModule, design.Project.Id);
		}
		public override bool Run() { bool run = _ctc.Run(); return run; }
		public IFigure Changed { get { return _changedFigure; } }
		IFigure Change(IFigure orgF)
		{
			var borgF = orgF as IText;
			IFigure f = orgF.Copy();
			var copy = f as IText;
			copy.SetFont(_tp.FontFamily, _tp.Style); copy.Height = _tp.Height;
			copy.FillColor = _tp.Color;
			copy.Text = _tp.Content;
			f.Tag = _tp.Tag;
			AlignBoxTextFigure ab = f as AlignBoxTextFigure;
			if (ab != null)
			{
				ab.AlignCategory = _tp.AlignCatg;
			}

			_changedFigure = f; _originFigure = orgF;
			return f;
		}

		List<AbstractAction> AnnoActions()
		{
			var module = AccessConfigService.AccessConfiguration.ActiveModule;
			if (module == Apps.CircuitPackager.ToString()) return SymbolAnnoActions();
			if (_ai == null) return null;
			if (_ai._parentEntity == null) return null;

			List<AbstractAction> actions = new List<AbstractAction>();

			bool IsSharedModel = false;
			// The lookup also reports whether the entity comes from a shared model, which decides
			// between a project-level and a document-level update action.
			EntityPack entity1 = FindQueries.EntityById<EntityPack>(_design, _ai._parentEntity.Id, ref IsSharedModel);
			EntityPack entity2 = EntityFactory.Copy(entity1);

			bool updated = UpdatedEntity(entity2);
			if (updated)
			{
				List<Pair<EntityPack, EntityPack>> entityChanges = new List<Pair<EntityPack, EntityPack>>();
				entityChanges.Add(new Pair<EntityPack, EntityPack>() { FirstItem = entity1, SecondItem = entity2 });
				if (IsSharedModel)
					actions.Add(new UpdateShareModelAction(_design.Project, entityChanges));
				else
					actions.Add(new UpdateEntityAction(_design.CDocument.EntityMgr, entity1, entity2));
			}
			else
			{
				// An unchanged or rejected Option or Length value yields an empty, non-null list,
				// so neither the entity nor the text figure changes; other attributes fall through
				// to a figure change.
				if (_ai._attriName == "Option" || _ai._attriName == "Length") return actions;
			}

			// A successful rename uses EditNameAction, which also carries the changed figure, and
			// the undo history is cleared with the action's EnforceUpdateDesignIds.
			if (updated && _ai._attriName == "Name")
			{
				var da = new EditNameAction(_design, entity1, entity2, _changedFigure);
				actions.Add(da);
				if (_design.App != null)
					_design.App.ClearUndoHistory(da.EnforceUpdateDesignIds);
			}
			else
			{
				ILayer layer = null;
				if (AccessConfigService.AccessConfiguration.ActiveModule == Apps.CircuitDesign.ToString())
					layer = AppHelper.GetLayer(_design, CircuitLayerCategory.CircuitSymbolAnno.ToString());
				else
					layer = AppHelper.GetLayer(_design, MfgLayerCategory.MfgSymbolAnno.ToString());
				ISelectionService sel = _design.Presentor.SelectionService;
				IFigureContainer cont = _design.Presentor.FigureContainer;
				IFigureController controller = AppHelper.Controller(_design, _originFigure.UniqueName);
				actions.Add(new ChangeFigureAction(_originFigure, _changedFigure, layer, sel, cont) { ControllerMaintainAction = new ControllerMaintainAction(sel, controller, _originFigure, _changedFigure) });
			}

			return actions;
		}

		/// <summary>
		/// Returns null when there is no symbol document, the value is unchanged, the input is
		/// rejected, or the attribute is neither Name nor Number, which lets ChangeTextCommand fall
		/// back to a plain figure change. A non-null list holds only the entity update, so the text
		/// figure change itself is not recorded.
		/// </summary>
		List<AbstractAction> SymbolAnnoActions()
		{
			if (_ai == null || _design.SymDocument == null) return null;
			EntityPack orgEntity = _ai._parentEntity;
			EntityPack uptEntity = EntityFactory.Copy(orgEntity);
			
			if (_ai._attriName == "Name")
			{
				if (uptEntity.Name.Equals(_tp.Content)) return null;
				uptEntity.Name = _tp.Content;
			}
			else if (_ai._attriName == "Number")
			{
				PinEntity pinEnt = uptEntity as PinEntity;
				if (pinEnt == null) return null;
				// A non-numeric or too large pin number shows a message and leaves the pin as it was.
				int newNO;
				try
				{
					newNO = System.Convert.ToInt32(_tp.Content);
				}
				catch (OverflowException)
				{
					string message = LocalizerUtil.GetMenuLocalizer().GetCaption(MenuStrings.숫자가너무커서할수없습니다);
					XtraMessageBox.Show(message);
					return null;
				}
				catch (FormatException)
				{
					string message = string.Format(LocalizerUtil.GetMenuLocalizer().GetCaption(MenuStrings._0은숫자가아니라서할수없습니다), _tp.Content);
					XtraMessageBox.Show(message);
					return null;
				}
				if (newNO < 0)
				{
					string message = LocalizerUtil.GetMenuLocalizer().GetCaption(MenuStrings.창크기를늘려주세요);
					XtraMessageBox.Show(message);
					return null;
				}
				// For example, content "12" on a pin numbered 7 sets the copy to 12 and records an
				// UpdateEntityAction from the original, while content "7" returns null.
				if (pinEnt.Number.Equals(newNO)) return null;
				pinEnt.Number = newNO;
			}
			else
			{
				return null;
			}

			List<AbstractAction> actions = new List<AbstractAction>();
			actions.Add(new UpdateEntityAction(_design.SymDocument.EntityMgr, orgEntity, uptEntity));
			return actions;
		}

		/// <summary>
		/// Writes the edited annotation text into uptEnt according to _ai._attriName and returns
		/// true only when the entity was changed; content equal to _ai._name returns false at once.
		/// </summary>
		public bool UpdatedEntity(EntityPack uptEnt)
		{
			if (_ai._name == _tp.Content) return false;
			if (_ai._attriName == "Name")
			{
				uptEnt.Name = _tp.Content;
				return true;
			}
			else if (_ai._attriName == "Length")
			{
				try
				{
					// A negative length shows a message and is rejected; "150" stores 150.0 in the
					// bundle's Length.
					int tempLen = System.Convert.ToInt32(_tp.Content);
					if (tempLen < 0)
					{
						string message = LocalizerUtil.GetMenuLocalizer().GetCaption(MenuStrings.창크기를늘려주세요);
						XtraMessageBox.Show(message);
						return false;
					}
					(uptEnt as WhtBundle).Length = (double)System.Convert.ToInt32(_tp.Content);
				}
				catch (OverflowException)
				{
					string message = LocalizerUtil.GetMenuLocalizer().GetCaption(MenuStrings.숫자가너무커서할수없습니다);
					XtraMessageBox.Show(message);
					return false;
				}
				catch (Exception)
				{
					string message = string.Format(LocalizerUtil.GetMenuLocalizer().GetCaption(MenuStrings._0은숫자가아니라서할수없습니다), _tp.Content);
					XtraMessageBox.Show(message);
					return false;
				}
				return true;
			}
			else if (_ai._attriName == "Option")
			{
				// Option content is accepted only when OptionEvalChecker passes it against the
				// project's option list; a failure is appended to the app's output text instead of
				// shown in a message box.
				List<string> InvalidStrings = new List<string>();
				OptionEvalChecker oec = new OptionEvalChecker(_options);
				if (oec.Execute(_tp.Content, ref InvalidStrings))
				{
					uptEnt.OptionExpression = _tp.Content;
				}
				else
				{
					string message = string.Format(LocalizerUtil.GetMenuLocalizer().GetCaption(MenuStrings.인식할수없습니다o), _tp.Content);
					_design.App.AppendOutputTxt(message);
					return false;
				}
				return true;
			}
			else
			{
				// Plate applies only to pins and Order only to WhpaNodeAttachment entities; any
				// other combination returns false.
				if (_ai._attriName == "Plate")
				{
					PinEntity pe = uptEnt as PinEntity;
					if (pe != null)
					{
						pe.PlateCode = _tp.Content;
						return true;
					}
				}
				if (_ai._attriName == "Order")
				{
					WhpaNodeAttachment w = uptEnt as WhpaNodeAttachment;
					if (w != null)
					{
						w.Order = _tp.Content;
						return true;
					}
				}
			}
			return false;
		}
	}
}
