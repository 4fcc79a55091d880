/*
 * Base class for the design commands. It holds the design they act on and an error message,
 * exposes both through IActionRunner, and offers a name check that subclasses can call before
 * renaming an entity. The check asks the package queries whether the name is already in use and
 * turns the result into an error box or a yes/no prompt.
 */
using CircuitDesignPackage;
using CircuitDesignPackage.Document;
using CircuitDesignPackage.Entity;
using CircuitDesignPresentor;
using CircuitDesignPresentor.Util;
using ZenbeNex;
using ZenbeNex.Command;
using ZenbeNex.Controller;
using ZenbeNex.Kernel;
using ZenbeNex.View;
using Lemonade.Core;
// using Lemonade.Geometry; (no file declares this namespace)
using Lemonade.Mathmatics;
using Localization;
using CircuitDesignPresentor.Helper;
using DevExpress.XtraEditors;
using System.Windows.Forms;
using CircuitDesignPresentor.Action;
using CircuitDesignPresentor.Util.WhiteBoard;
using CircuitDesignPackage.Data;
using Log;
using DevExpress.XtraBars;
using GuiLabs.Undo;
using LocalizationPackage;
using CircuitDesignPackage.Entity.MFG;
using CircuitDesignPresentor.DesignPackage;
using NetDataPkg.Mfg;
using CircuitDesignPackage.Presentation;
using AccessConfigService;

namespace CircuitDesignCommands
{
	public abstract class CircuitCommand : IActionRunner
	{
		protected ICircuitDesign _design;
		protected string _errorMessage;
		#region Abstract & constructor

		public abstract bool Run();
		protected CircuitCommand(ICircuitDesign design)
		{
			_design = design;
			_errorMessage = string.Empty;
		}
		#endregion
		#region Deuplicate Name 체킹
		/// <summary>
		/// Returns false for a null entity, a clash with another entity, or a No answer to a
		/// prompt; every other outcome returns true.
		/// </summary>
		protected bool IsAllowName(EntityPack entity)
		{
			if (entity == null)
				return false;
			var existType = EntityType.eNone;
			MenuLocalizer localizer = _design.App.Localizer;
			EntityType entityType = CircuitDesignPackage.Entity.EntityPack.GetRealType(entity);
			DupType dup = CircuitDesignPackage.BoolQueries.ExistSameName(_design, entity.Id, entityType, entity.Name, ref existType);
			if (dup == DupType.Not)
			{
				// A name that is not a duplicate but passes AllowNameRules is treated as
				// EntitySelf; both outcomes end in true.
				if (CircuitDesignPackage.BoolQueries.AllowNameRules(_design, entityType, entity.Name))
					dup = DupType.EntitySelf;
			}
			if (dup == DupType.EntityOther)
			{
				// The suffix added to the error text is picked from the numeric entity type codes;
				// other codes show the text alone.
				string temp = "";
				if ((int)entityType == 4002 || (int)entityType == 4001)
				{
					temp = "Connector";
				}
				else if ((int)entityType == 3002 || (int)entityType == 3003)
				{
					temp = "Wire";
				}
				else if ((int)entityType == 5003 || (int)entityType == 5001)
				{
					temp = "Connector";
				}
				if (temp != "")
					DevExpress.XtraEditors.XtraMessageBox.Show(localizer.GetCaption(MenuStrings.이미같은이름신호가존재합니다2) + "(" + temp + ")");
				else
					DevExpress.XtraEditors.XtraMessageBox.Show(localizer.GetCaption(MenuStrings.이미같은이름신호가존재합니다2));
				return false;
			}
			// These cases are only warnings: answering Yes lets the name through.
			if (dup == DupType.LogicalOther || dup == DupType.TableOther)
			{
				if (XtraMessageBox.Show(localizer.GetCaption(MenuStrings.이미같은이름신호가존재합니다), localizer.GetCaption(MenuStrings.질문), MessageBoxButtons.YesNo, MessageBoxIcon.Question)
					== DialogResult.No)
					return false;
			}
			if (dup == DupType.TableSelf)
			{
				if (XtraMessageBox.Show(localizer.GetCaption(MenuStrings.같은이름신호도같이이동), localizer.GetCaption(MenuStrings.질문), MessageBoxButtons.YesNo, MessageBoxIcon.Question)
					== DialogResult.No)
					return false;
			}
			return true;
		}
		#endregion
		#region IActionRunner 멤버

		public string ErrorMessage
		{
			get { return _errorMessage; }
		}

		/// <summary>
		/// Only subclasses can set ResultObject; any caller can read it.
		/// </summary>
		public object ResultObject
		{
			protected set;
			get;
		}
		#endregion
	}
}
