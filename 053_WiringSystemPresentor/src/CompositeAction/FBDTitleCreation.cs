/*
 * Places an FBD title or legend on the Others layer as one compound figure tagged "FBDTitle". The
 * constructor that is used supplies either a list of title figures or a ready legend compound. The
 * type string, compared exactly and case-sensitively with "Title" and "Legend", picks which of the
 * two is read.
 */
using System;
using System.Collections.Generic;
using GuiLabs.Undo;
using WiringSystem.Presentor.SingleAction;
using ZenbeNex.Command;
using ZenbeNex;
using WiringSystem.Model.Topology;
using Lemonade.Core;
using ZenbeNex.Controller;
using WiringSystem.Presentor.Helper;
// using ZenbeNex.Utility; (no file declares this namespace)


namespace WiringSystem.Presentor.CompositeAction
{
	public class FBDTitleCreation : CompositeAction
	{
		/// <summary>
		/// Set only by the list constructor, and read only when the type is "Title".
		/// </summary>
		List<IFigure> m_titleFigures;
		/// <summary>
		/// Set only by the compound constructor, and read only when the type is "Legend".
		/// </summary>
		CompoundFigure m_legendCompF;

		private string _type;
		public FBDTitleCreation(IHarnessDesign design, List<IFigure> titleCompF, string type)
			: base(design)
		{
			this.m_titleFigures = titleCompF;
			_type = type;
		}

		public FBDTitleCreation(IHarnessDesign design, CompoundFigure legendCompF, string type)
			: base(design)
		{
			this.m_legendCompF = legendCompF;
			_type = type;
		}
		public override IEnumerable<AbstractAction> ExecutionItems
		{
			get
			{
				List<IFigure> figuresWithoutText = new List<IFigure>();
				ILayer otherLayer = AppHelper.GetLayer(m_design, HarnessLayerType.Others);

				List<AbstractAction> actions = new List<AbstractAction>();
				IFigureContainer container = this.m_design.Presentor.FigureContainer;
				ISelectionService selection = m_design.Presentor.SelectionService;

                CompoundFigure titleCF = null;

                if (_type.Equals("Title"))
                {
                    //텍스트일 경우 레이어에 추가 하지 않는다.
                    foreach (var item in m_titleFigures)
                    {
                        // Text figures are not grouped. Each one is recorded on the container's
                        // action manager at once, every time this getter runs, as its own step
                        // outside the returned list. All other figures go into the new compound.
                        TextFigure textItem = item as TextFigure;
                        if (textItem == null)
                            figuresWithoutText.Add(item);
                        else
                            container.ActionManager.RecordAction(new CreateFigureAction(item, container, selection, -1));
                    }

                    titleCF = new CompoundFigure(figuresWithoutText);
                }

                if(_type.Equals("Legend"))
                {
                    titleCF = m_legendCompF;
                }
				

				// Bounds are computed on the compound before the layer action receives it.
				titleCF.SetBoundBoxes();
				titleCF.Tag = "FBDTitle";

				var cfol = new CreateFigureOnLayerAction(titleCF, otherLayer, m_design.Presentor.SelectionService);

				actions.Add(cfol);

				return actions;

			}
		}
	}
}
