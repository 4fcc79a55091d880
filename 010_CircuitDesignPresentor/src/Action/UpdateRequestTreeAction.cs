/*
 * Decides once, at construction, whether any of the given entities is a unit request whose Used
 * code differs from the supplied code. Execute and undo both write that same flag to the design's
 * NeedToRefreshRequestTreeDirty.
 */
using System; using System.Collections.Generic; using System.Linq; using System.Text;
using System.Threading.Tasks; using CircuitDesignPackage; using CircuitDesignPackage.Document;
using CircuitDesignPackage.Entity.Request; using GuiLabs.Undo;
namespace CircuitDesignPresentor.Action
{
	public class UpdateRequestTreeAction : AbstractAction
	{
		private ICircuitDesign _design;
		private UsedCodes _usedCode;
		private bool _refreshRequestTree;
		public UpdateRequestTreeAction( ICircuitDesign design, IEnumerable<ICircuitEntity> entities, UsedCodes usedcode)
		{
			_design = design;
			_usedCode = usedcode;
			_refreshRequestTree = IsUpdateRequestEntitites(entities);
		}

		/// <summary>
		/// Returns false for a null design or null entity list. Null entities and ids with no unit
		/// request are skipped. Returns true only if at least one request's Used value is not equal
		/// to _usedCode.
		/// </summary>
		private bool IsUpdateRequestEntitites(IEnumerable<ICircuitEntity> entities)
		{
			if (_design == null || entities == null) return false;
			// Without a unit request manager, no entity can count, so the result is false.
			EntityManager reqMgr = _design.CDocument.UnitRequestMgr;
			if (reqMgr == null) return false;

			var updReqs = new List<UnitRequest>();
			
			foreach (ICircuitEntity entity in entities)
			{
				if (entity == null) continue;
				UnitRequest reqEntity = reqMgr.Find<UnitRequest>(entity.Id);
				if (reqEntity == null) continue;
				
				if(reqEntity.Used.Equals(_usedCode)) continue;

				updReqs.Add(reqEntity);
			}
			if (updReqs.Count > 0) return true;
			return false;
		}

		protected override void ExecuteCore()
		{
			Update();
		}

		/// <summary>
		/// Undo writes the same value as execute, not the flag value from before execute.
		/// </summary>
		protected override void UnExecuteCore()
		{
			Update();
		}

		private void Update()
		{
			if (_design == null)
				return;

			_design.NeedToRefreshRequestTreeDirty = _refreshRequestTree;
		}

		public bool RefreshRequestTree
		{
			get { return _refreshRequestTree; }
		}
	}
}
