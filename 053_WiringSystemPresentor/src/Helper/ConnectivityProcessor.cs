/*
 * Builds circuit-name annotations for a connector's cavities from the current revision's wire
 * list, then turns them into undoable actions that create circuit models, link them to contact
 * points, relate each text figure to its owner cavity and place option, plate, length, terminal
 * and material labels around the circuit name. CircuitAdditionInfos runs first and groups the new
 * circuit entries by cavity assignment id. AddCircuitExecutionItems takes that dictionary and
 * looks up connectivity info under the same keys. It appends actions to the caller's list rather
 * than running them. It also adds each circuit figure to the view and writes the derived materials
 * and adjustment length straight onto the chosen circuit model.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using GuiLabs.Undo;
using ZenbeNex;
using ZenbeNex.Command;
using Lemonade.Core;
using Lemonade.Core.Action;
using Lemonade.Mathmatics;
using WiringSystem.Model;
using WiringSystem.Model.Connectivity;
using WiringSystem.Model.Foundation;
using WiringSystem.Model.PartAssignments;
using WiringSystem.Model.Parts;
using WiringSystem.Presentor.CompositeAction;
using WiringSystem.Presentor.Management;
using WiringSystem.Presentor.SingleAction;

namespace WiringSystem.Presentor.Helper
{
	public class ConnectivityProcessor : AboveProcessor
	{
		private readonly IHarnessDesign m_design;
		private readonly ILayer m_layer;
		/// <summary>
		/// Draw order passed to AddVisibleFigure for every circuit name figure.
		/// </summary>
		private const int CZ_DRAW_ORDER = 5;

		public ConnectivityProcessor(IHarnessDesign design)
			: base(design)
		{
			this.m_design = design;
			// Every circuit figure is created on this annotation layer.
			this.m_layer = AppHelper.GetLayer(design, HarnessLayerType.Annotation);
		}

		/// <summary>
		/// Returns null when the parent revision is not found. Cavities from the wire list are
		/// matched to cavityPais by assignment item name and keyed by assignment item id. Cavities
		/// with no match or a null link list are skipped. A matched cavity with an empty list still
		/// gets an empty entry.
		/// </summary>
		public Dictionary<string, List<PartAdditionInfo>> CircuitAdditionInfos(ConnectorAssignment ca,
		                                                                      List<PartAdditionInfo> cavityPais)
		{
			string connectorName = ca.Name;
			string plateMaterial = ca.PlateMaterial;

			var currentRevision = HarnessProjectHelper.GetRevisionByRevisionId(m_design.ParentRevisionId);
			if (currentRevision == null) return null;

			var wireList = currentRevision.WireList.ToList();
			var cavityInfo = FindHelper.GetCavityCircuitFromWireList(wireList, connectorName);

			var cavitiyPartAdditionInfo = new Dictionary<string, List<PartAdditionInfo>>();

			foreach (string cavityName in cavityInfo.Keys)
			{
				// Find returns the first match, so with duplicate names only the first assignment
				// receives circuits.
				PartAdditionInfo pai = cavityPais.Find(c => c.AssignmentItem.Name == cavityName);
				if (pai == null) continue;

				var ai = pai.AssignmentItem;
				if (ai == null)
					continue;

				var cInfo = cavityInfo[cavityName];
				if (cInfo == null)
					continue;

				if (!cavitiyPartAdditionInfo.ContainsKey(ai.Id))
					cavitiyPartAdditionInfo.Add(ai.Id, new List<PartAdditionInfo>());

				foreach (WireLinkInfo wli in cInfo)
				{
					var cr = new CircuitReference
					         {
					         	PlateMaterialByConnector = plateMaterial
					         };
					SetCircuitModel(cr, wli);

					// The text is created at the origin; the other labels are later positioned
					// from its FitBox. Its UniqueName is set to the circuit id so the model and
					// figure share one id.
					TextFigure circuitText =
						AnnoTextCreator.CircuitName(m_design, new PointD(0, 0), cr.CircuitName);
					circuitText.UniqueName = cr.Id;
					circuitText.Category = -9981;

					PartAdditionInfo circuitPai = new PartAdditionInfo
					                              {
					                              	OwnerId = ai.Id,
					                              	AssignmentItem = cr,
					                              	AssignmentFigure = circuitText
					                              };

					cavitiyPartAdditionInfo[ai.Id].Add(circuitPai);
				}
			}
			return cavitiyPartAdditionInfo;
		}

		/// <summary>
		/// Starts the circuit with empty lists and zero lengths, so materials and adjustment length
		/// appear only if AddCircuitExecutionItems fills them in. Plate material "*" becomes "G"
		/// and "@" becomes "V"; any other value is copied as is.
		/// </summary>
		private void SetCircuitModel(CircuitReference cr, WireLinkInfo wli)
		{
			cr.Category = -9981;
			cr.CircuitName = wli.WireName;
			cr.OptionExpression.Content = wli.Option;
			cr.Materials = new List<string>();
			cr.Terminals = new List<string>();
			cr.ShieldStripLength = 0;
			cr.AdjustmentLength = 0;
			cr.StripLength = 0;
			cr.PlateMaterial = wli.PlateMaterial;
			if (wli.PlateMaterial == "*") cr.PlateMaterial = "G";
			if (wli.PlateMaterial == "@") cr.PlateMaterial = "V";
			cr.GroupNo = string.Empty;
		}

		/// <summary>
		/// Collects the distinct cavity part ids, loads those cavities and the parts they list as
		/// attachable, then emits actions per circuit entry. An attachable id with no EtcPart found
		/// keeps a null value and is ignored when materials are gathered.
		/// </summary>
		public void AddCircuitExecutionItems(List<AbstractAction> actions,
		                                     Dictionary<string, List<PartAdditionInfo>> circuitPais,
		                                     Dictionary<string, ConnectivityInfo> connectivities)
		{
			if (circuitPais == null) return;
			if (circuitPais.Count == 0) return;

			List<string> cavityIds = new List<string>();
			foreach (string circuitKey in connectivities.Keys)
			{
				ConnectivityInfo cInfo = connectivities[circuitKey];
				if (!cavityIds.Contains(cInfo.CavityModel.PartId))
					cavityIds.Add(cInfo.CavityModel.PartId);
			}

			IList<Cavity> cavities = HarnessAppSettings.PartDB.Parts<Cavity>(cav => cavityIds.Contains(cav.Id));
			// If the cavity query returns null, no actions are added at all.
			if (cavities == null) return;

			Dictionary<string, Part> attachCavityPartIds = new Dictionary<string, Part>();
			foreach (Cavity cav in cavities)
			{
				foreach (string attachCavityPartId in cav.AttachableHvCavityPartIds)
				{
					if (!attachCavityPartIds.ContainsKey(attachCavityPartId))
						attachCavityPartIds.Add(attachCavityPartId, null);
				}
			}

			IList<EtcPart> etcs = HarnessAppSettings.PartDB.Parts<EtcPart>
				(etc => attachCavityPartIds.Keys.Contains(etc.Id));

			foreach (EtcPart etc in etcs)
			{
				if (attachCavityPartIds.ContainsKey(etc.Id))
					attachCavityPartIds[etc.Id] = etc;
			}

			var cavitiesToList = cavities.ToList();
			foreach (string key in circuitPais.Keys)
			{
				// Entries without connectivity info under the same key produce no actions.
				if (!connectivities.ContainsKey(key)) continue;

				ConnectivityInfo cvtyInfo = connectivities[key];
				if (cvtyInfo == null) continue;

				Cavity cavity = cavitiesToList.Find(c => c.Id == cvtyInfo.CavityModel.PartId);
				// Distinct internal numbers of the cavity's attachable parts; only one circuit per
				// key receives them.
				List<string> materials = new List<string>();
				if (cavity != null)
				{
					foreach (var attachableCavityPartId in cavity.AttachableHvCavityPartIds)
					{
						if (!attachCavityPartIds.ContainsKey(attachableCavityPartId))
							continue;

						Part attachablePart = attachCavityPartIds[attachableCavityPartId];
						if (attachablePart != null && !materials.Contains(attachablePart.InternalNumber))
							materials.Add(attachablePart.InternalNumber);
					}
				}

				List<CircuitReference> circuitRefs = new List<CircuitReference>();
				BaseItem rerewriteCavity = null;

				// The entry whose assignment name sorts first is chosen to carry materials and
				// adjustment length. When the list is empty the loop below does not run, so the
				// null value is never read.
				if (circuitPais[key].Count != 0)
				{
					var pais = circuitPais[key].OrderBy(c => c.AssignmentItem.Name);
					rerewriteCavity = pais.First().AssignmentItem;
				}

				double rerewriteAdjLength = 0;
				// On parse failure TryParse sets the value to 0, which leaves no adjustment label.
				if (cavity != null)
					double.TryParse(cavity.AdjLength, out rerewriteAdjLength);

				foreach (PartAdditionInfo pai in circuitPais[key])
				{
					string ownerId = pai.OwnerId;
					TextFigure circuitFigure = pai.AssignmentFigure as TextFigure;
					CircuitReference circuitModel = pai.AssignmentItem as CircuitReference;
					ContactPoint contactPointModel = cvtyInfo.ContactPoint;

					// Incomplete entries are skipped. All entries under one key share the same
					// contact point.
					if (string.IsNullOrEmpty(ownerId)) continue;
					if (circuitFigure == null) continue;
					if (circuitModel == null) continue;
					if (contactPointModel == null) continue;

					circuitRefs.Add(circuitModel);

					actions.Add(new CreateConnectivityModelAction(m_design, circuitModel));
					actions.Add(new AddCircuitIdinContactPointAction(contactPointModel, circuitModel.Id));

					OneToOneRelation r = new OneToOneRelation(circuitFigure.UniqueName)
					                     {ParentRelationId = ownerId};
					actions.Add(new CreateOneToOneRelation(m_design.RelationContainer, r));
					actions.Add(new CreateFigureOnLayerAction(circuitFigure, m_layer, m_design.Presentor.SelectionService));
					// The figure is shown in the view immediately, not through a queued action.
					m_design.Presentor.View.AddVisibleFigure(circuitFigure, CZ_DRAW_ORDER);

					// Example: entries named "B" and "A" under one key give the materials and
					// adjustment length only to "A". This is set before the labels are built so
					// that its length and material labels are drawn.
					if (rerewriteCavity.Id == circuitModel.Id)
					{
						circuitModel.Materials.AddRange(materials);
						circuitModel.AdjustmentLength = rerewriteAdjLength;
					}

					AddCircuitAdditionalInfoExecutionItems(actions, circuitModel, circuitFigure);
				}
			}
		}

		/// <summary>
		/// Each label is created at the origin and then moved by a vector computed from both
		/// FitBoxes, placing it relative to the circuit name.
		/// </summary>
		private void AddCircuitAdditionalInfoExecutionItems(List<AbstractAction> actions,
		                                                    CircuitReference circuitModel, TextFigure circuitFigure)
		{
			const double CZ_FIRST_LOCATION = -1.6;

			if (!string.IsNullOrEmpty(circuitModel.OptionExpression.Content))
			{
				TextFigure optionFigure =
					AnnoTextCreator.CircuitOption
						(m_design, new PointD(0, 0), circuitModel.OptionExpression.Content);

				// After the move, the option's left edge sits one unit inside the circuit's right
				// edge and the tops are aligned.
				Vector2D pivot = new Vector2D
					(circuitFigure.FitBox.Right - (optionFigure.FitBox.Left + 1),
					 circuitFigure.FitBox.Top - optionFigure.FitBox.Top);

				optionFigure.Move(pivot);
				circuitModel.OptionExpression.AnnotationId = optionFigure.UniqueName;
				AddTxtExecutionItems(actions, circuitFigure.UniqueName, optionFigure);
			}

			if (!string.IsNullOrEmpty(circuitModel.PlateMaterial))
			{
				TextFigure plateFigure =
					AnnoTextCreator.CircuitPlate(m_design, new PointD(0, 0), circuitModel.PlateMaterial);
				// After the move, the plate's right edge meets the circuit's left edge and its top
				// is offset 0.5 from the circuit's top.
				Vector2D pivot = new Vector2D
					(circuitFigure.FitBox.Left - plateFigure.FitBox.Right,
					 circuitFigure.FitBox.Top - plateFigure.FitBox.Top - 0.5);
				plateFigure.Move(pivot);
				AddTxtExecutionItems(actions, circuitFigure.UniqueName, plateFigure);
			}

			// Running vertical offset for stacked labels to the right of the circuit name; each
			// placed label adds its height.
			double figureLocation = 1.2;

			string adjLength = "";
			// Example: adjustment 5, strip 7, shield 0 gives "+5/7". Adjustment -3 alone gives
			// "-3". Adjustment 0 with strip 7 gives "7".
			if (circuitModel.AdjustmentLength != 0)
			{
				adjLength = circuitModel.AdjustmentLength.ToString();
				if (!adjLength.Contains("-")) adjLength = "+" + adjLength;
			}

			if (circuitModel.StripLength > 0)
			{
				if (!string.IsNullOrEmpty(adjLength)) adjLength += "/";
				adjLength += circuitModel.StripLength;
			}
			if (circuitModel.ShieldStripLength > 0)
			{
				if (!string.IsNullOrEmpty(adjLength)) adjLength += "/";
				adjLength += circuitModel.ShieldStripLength;
			}
			
			if (!string.IsNullOrEmpty(adjLength))
			{
				TextFigure adjLengthFigure =
					AnnoTextCreator.CircuitAdjLengh(m_design, new PointD(0, 0), adjLength);
				// The new left edge equals the circuit's right edge and the new top lies
				// figureLocation below the circuit's top.
				Vector2D pivot = new Vector2D
					(circuitFigure.FitBox.Right - adjLengthFigure.FitBox.Left,
					 circuitFigure.FitBox.Top - (adjLengthFigure.FitBox.Top + figureLocation));
				adjLengthFigure.Move(pivot);
				AddTxtExecutionItems(actions, circuitFigure.UniqueName, adjLengthFigure);
				figureLocation += adjLengthFigure.Height;
			}

			List<string> terminals = new List<string>();
			terminals.AddRange(
				circuitModel.Terminals.Where(tml => !string.IsNullOrEmpty(tml)));

			foreach (string terminal in terminals)
			{
				TextFigure terminalFigure =
					AnnoTextCreator.CircuitTerminal
						(m_design, new PointD(0, 0), terminal);
				Vector2D pivot = new Vector2D
					(circuitFigure.FitBox.Right - terminalFigure.FitBox.Left,
					 circuitFigure.FitBox.Top - (terminalFigure.FitBox.Top + figureLocation));
				terminalFigure.Move(pivot);
				AddTxtExecutionItems(actions, circuitFigure.UniqueName, terminalFigure);
				figureLocation += terminalFigure.Height;
			}

			List<string> materials = new List<string>();
			materials.AddRange(
				circuitModel.Materials.Where(material => !string.IsNullOrEmpty(material)));

			// Without terminals, materials restart at -1.6 measured from the circuit's bottom and
			// are centred under it. Example: the first material's top lands at Bottom + 1.6.
			if (terminals.Count() == 0)
				figureLocation = CZ_FIRST_LOCATION;

			foreach (string material in materials)
			{
				TextFigure materialFigure =
					AnnoTextCreator.CircuitSubMaterial(m_design, new PointD(0, 0), material);
				// With terminals, materials continue the right-hand stack below the last terminal
				// instead.
				double figureBoundLeft = terminals.Count() > 0 ?
					                circuitFigure.FitBox.Right - materialFigure.FitBox.Left :
					                circuitFigure.FitBox.CenterX - materialFigure.FitBox.CenterX;
				double figureBoundTop = terminals.Count() > 0 ?
					                circuitFigure.FitBox.Top - (materialFigure.FitBox.Top + figureLocation) :
					                circuitFigure.FitBox.Bottom - (materialFigure.FitBox.Top + figureLocation);
				Vector2D pivot = new Vector2D(figureBoundLeft, figureBoundTop);
				materialFigure.Move(pivot);
				AddTxtExecutionItems(actions, circuitFigure.UniqueName, materialFigure);
				figureLocation += materialFigure.Height;
			}
		}
	}
}
