/*
 * Collects copy-on-write edits for schematics, connectivities and usages during a deletion. The
 * first request for an id looks up the stored object, clones it, and caches the (original, copy)
 * pair, so every later caller edits the same copy. The three dictionaries are supplied by the
 * caller and filled in place, so the caller's maps see every added pair. It also caches the text
 * and symbol layers from the presentor's figure container, so it can resolve which layer holds a
 * figure.
 */
using System;
using ZenbeNex;
using System.Collections.Generic;
using Lemonade;
using CircuitDesignPackage.Schematic;
using CircuitDesignPackage;
using CircuitDesignPackage.Connectivity;
using CircuitDesignPackage.Manager;
using CircuitDesignPackage.Document;
using CircuitDesignPresentor.Action;

namespace CircuitDesignPresentor.Delete
{
	public class UpdateInfo
	{
		public UpdateInfo(ICircuitDesign design,
            Dictionary<string, Pair<SchmConn, SchmConn>> uptSchmMap,
			Dictionary<string, Pair<EntityConn, EntityConn>> uptCvtyMap,
			Dictionary<string, Pair<Usage, Usage>> uptUsageMap)
		{
			_design = design;
			_uptSchmMap = uptSchmMap;
			_uptCvtyMap = uptCvtyMap;
			_uptUsageMap = uptUsageMap;

            string txtLayer = CircuitLayerCategory.Text.ToString();
            _txtLyr = _design.Presentor.FigureContainer.GetLayer(txtLayer);

            string symLayer = CircuitLayerCategory.Symbol.ToString();
            _symLyr = _design.Presentor.FigureContainer.GetLayer(symLayer);
		}

		/// <summary>
		/// Returns null for an empty id or an unknown schematic. Nothing is cached then, so a later
		/// call looks it up again. CvtyInfo and UsageInfo follow the same pattern.
		/// </summary>
		public Pair<SchmConn, SchmConn> SchmInfo(string uptSchmId)
		{
			if (string.IsNullOrEmpty(uptSchmId))
				return null;

			if (!this._uptSchmMap.ContainsKey(uptSchmId))
			{
				SchmConn srcScm = _design.CDocument.SchematicConnMgr.Find<SchmConn>(uptSchmId);
				if (srcScm == null)
					return null;

				SchmConn tgtScm = new SchmConn(srcScm);
				this._uptSchmMap.Add(uptSchmId, new Pair<SchmConn, SchmConn>(srcScm, tgtScm));
			}
			return this._uptSchmMap[uptSchmId];
		}
		public Pair<EntityConn, EntityConn> CvtyInfo(string uptCvtyId)
		{
			if (string.IsNullOrEmpty(uptCvtyId))
				return null;

			if (!this._uptCvtyMap.ContainsKey(uptCvtyId))
			{
				EntityConn srcCvty = _design.CDocument.EntityConnMgr.Find<EntityConn>(uptCvtyId);
				if (srcCvty == null)
					return null;

				EntityConn tgtCvty = new EntityConn(srcCvty);
				this._uptCvtyMap.Add(uptCvtyId, new Pair<EntityConn, EntityConn>(srcCvty, tgtCvty));
			}

			return this._uptCvtyMap[uptCvtyId];
		}
		public Pair<Usage, Usage> UsageInfo(string uptUsageId)
		{
			if (string.IsNullOrEmpty(uptUsageId))
				return null;

			if (!_uptUsageMap.ContainsKey(uptUsageId))
			{
				Usage srcUsg = _design.CDocument.UsageMgr.Find<Usage>(uptUsageId);
				if (srcUsg == null)
					return null;

				Usage tgtUsg = new Usage(srcUsg);
				_uptUsageMap.Add(uptUsageId, new Pair<Usage, Usage>(srcUsg, tgtUsg));
			}

			return _uptUsageMap[uptUsageId];
		}
		/// <summary>
		/// The cached text and symbol layers are checked first. Any other figure is placed through
		/// its layer category, and null is returned when there is no category.
		/// </summary>
		public ILayer Layer(IFigure f)
		{
            if (_txtLyr.Contains(f))
                return _txtLyr;
            else if (_symLyr.Contains(f))
                return _symLyr;

			string category = AppHelper.GetLayerCategory(f);
			if (string.IsNullOrEmpty(category))
				return null;

			ILayer lyr = _design.Presentor.FigureContainer.GetLayer(category);
			return lyr;
		}
        public ILayer AnnoLyr
        {
            get { return this._txtLyr; }
        }
        public ILayer SymLyr
        {
            get { return this._symLyr; }
        }
        /// <summary>
        /// Set by the deletion flow so deletors receiving this object can reach the shared result
        /// and its action list.
        /// </summary>
        public DelResultInfo DelResult { get; set; }
		public Dictionary<string, SchmConn> UpdateSchmMap
		{
			get { return this.UpdateMap<String, SchmConn>(_uptSchmMap); }
		}
		public Dictionary<string, EntityConn> UpdateCvtyMap
		{
			get { return this.UpdateMap<String, EntityConn>(_uptCvtyMap); }
		}
		public Dictionary<string, Usage> UpdateUsageMap
		{
			get { return this.UpdateMap<String, Usage>(_uptUsageMap); }
		}
		public Dictionary<string, Pair<SchmConn, SchmConn>> UpdateSchmPairMap
		{
			get { return this._uptSchmMap; }
		}
		public Dictionary<string, Pair<EntityConn, EntityConn>> UpdateCvtyPairMap
		{
			get { return this._uptCvtyMap; }
		}
		public Dictionary<string, Pair<Usage, Usage>> UpdateUsagePairMap
		{
			get { return this._uptUsageMap; }
		}
		/// <summary>
		/// Returns a new dictionary holding only the copies (SecondItem). Adding to it does not
		/// register anything in the underlying pair maps.
		/// </summary>
		private Dictionary<T, V> UpdateMap<T, V>(
			Dictionary<T, Pair<V, V>> updateMap)
		{
			Dictionary<T, V> rets = new Dictionary<T, V>();
			foreach (KeyValuePair<T, Pair<V, V>> pair in updateMap)
			{
				rets.Add(pair.Key, pair.Value.SecondItem);
			}
			return rets;
		}
		private readonly ICircuitDesign _design;
		private readonly Dictionary<string, Pair<SchmConn, SchmConn>> _uptSchmMap;
		private readonly Dictionary<string, Pair<EntityConn, EntityConn>> _uptCvtyMap;
		private readonly Dictionary<string, Pair<Usage, Usage>> _uptUsageMap;
        private readonly ILayer _txtLyr;
        private readonly ILayer _symLyr;
	}
}
