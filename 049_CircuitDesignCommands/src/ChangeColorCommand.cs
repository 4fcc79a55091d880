/*
 * Applies one stroke or fill color to the primitive figures that were selected when the command
 * was built, as a single undoable step. The constructor takes a snapshot of the selection. Run
 * turns each eligible figure into a color action according to ColorType, records them all in one
 * transaction on the design's action manager, then redraws the view.
 */
using CircuitDesignPackage;
using CircuitDesignPackage.Document;
using CircuitDesignPackage.Data;
using ZenbeNex.Command;
using ZenbeNex;
using System;
using System.Collections.Generic;
using System.Linq;
using GuiLabs.Undo;
using System.Drawing;

namespace CircuitDesignCommands
{
	public class ChangeColorCommand : CircuitCommand
	{
		private IDictionary<string, IFigure> m_selectionFigures;
		private IList<IFigure> m_copySelectionFigures;
		private Color m_strokeColor;
		private Color m_fillColor;

		public ChangeColorCommand(ICircuitDesign design, Color strokeColor, Color fillColor) : base(design)
		{
			_design = design;
			m_strokeColor = strokeColor;
			m_fillColor = fillColor;
			m_selectionFigures = _design.Presentor.SelectionService.SelectionFigures;
			// Copying the values fixes the figure set at construction time, so selection changes
			// made before Run do not alter what gets recolored.
			m_copySelectionFigures = new List<IFigure>(m_selectionFigures.Values);
		}

		public ChangeColorType ColorType
		{
			get; set;
		}

		public override bool Run()
		{
			if (0 == m_copySelectionFigures.Count)
				return false;
			List<IAction> actions = new List<IAction>();
			foreach (var figure in m_copySelectionFigures)
			{
				if (null == figure)
					continue;
				if (false == AppHelper.IsPrimitiveFigure(figure))
					continue;
				IFigure targetFigure = _design.Presentor.FigureContainer.FindFigure(figure.UniqueName);
				if (ColorType == ChangeColorType.ChangeStroke)
				{
					ChangeStrokeColorAction changeColor = new ChangeStrokeColorAction(targetFigure, m_strokeColor);
					actions.Add(changeColor);
				}
				else if (ColorType == ChangeColorType.ChangeFill)
				{
					// Fill changes apply only to figures that implement IFillFigure; other figures
					// are skipped without notice.
					IFillFigure fillFigure = targetFigure as IFillFigure;
					if (null != fillFigure)
					{
						ChangeFillColorAction changeColor = new ChangeFillColorAction(targetFigure, m_fillColor);
						actions.Add(changeColor);
					}
				}
			}

			using (Transaction.Create(_design.ActionManager))
			{
				foreach (IAction action in actions)
				{
					_design.ActionManager.RecordAction(action);
				}
			}

			_design.Presentor.View.RenderAll(true);

			return true;
		}
	}
}
