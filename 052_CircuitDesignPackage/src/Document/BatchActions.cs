/*
 * Collects information gathered during a batch of edits, keyed by string ids, in four info maps
 * and two design-id tallies. Callers fill the maps through the properties or through
 * AddIndicatorReGenGhostSegment. HasNoInfo tells whether anything was gathered, and ClearAll
 * resets the info maps.
 */
using System;
using System.Collections.Generic;

using CircuitDesignPackage.Data;
using CircuitDesignPackage.Report;
// using CircuitDesignPackage.Jobs; (no file declares this namespace)
using ZenbeNex;

namespace CircuitDesignPackage.Document
{
    public class BatchActions
    {
        public BatchActions()
        {
            SegmentPointLinkerInfoMap = new Dictionary<String, SegmentPointLinkerInfo>();
            PinOwnerLinkerInfoMap = new Dictionary<String, PinOwnerLinkerInfo>();
            IndicatorReGenInfoMap = new Dictionary<String, IndicatorReGenInfo>();
            AutoRouteInfoMap = new Dictionary<String, AutoRouteInfo>();
            EnforceSaveDesignIds = new Dictionary<string, int>();
            CanNotUndoDesignIds = new Dictionary<string, int>();
        }

        public Dictionary<String, SegmentPointLinkerInfo> SegmentPointLinkerInfoMap { get; private set; }
        public Dictionary<String, PinOwnerLinkerInfo> PinOwnerLinkerInfoMap { get; private set; }
        public Dictionary<String, IndicatorReGenInfo> IndicatorReGenInfoMap { get; private set; }
        public Dictionary<String, AutoRouteInfo> AutoRouteInfoMap { get; private set; }

        /// <summary>
        /// Gets or creates the entry for multicoreSchmId, then adds the ghost segment only when
        /// originSegmentId is non-empty. An empty origin id still leaves a new, empty entry in the
        /// map, which is enough to make HasNoInfo false.
        /// </summary>
        public void AddIndicatorReGenGhostSegment(String multicoreSchmId, String originSegmentId, IFigure ghostSegment)
        {
            IndicatorReGenInfo info = null;
            if (IndicatorReGenInfoMap.ContainsKey(multicoreSchmId))
            {
                info = IndicatorReGenInfoMap[multicoreSchmId];
            }
            else
            {
                info = new IndicatorReGenInfo(multicoreSchmId);
                IndicatorReGenInfoMap.Add(multicoreSchmId, info);
            }
            if (!String.IsNullOrEmpty(originSegmentId))
            {
                info.AddGhostSegment(originSegmentId, ghostSegment);
            }
        }

        /// <summary>
        /// Only the four info maps are emptied; EnforceSaveDesignIds and CanNotUndoDesignIds keep
        /// their contents.
        /// </summary>
        public void ClearAll()
        {
            SegmentPointLinkerInfoMap.Clear();
            PinOwnerLinkerInfoMap.Clear();
            IndicatorReGenInfoMap.Clear();
            AutoRouteInfoMap.Clear();
        }

        /// <summary>
        /// True only when the four info maps hold no entries between them. For example, counts of
        /// 0, 0, 1 and 0 sum to 1 and give false. The two design-id dictionaries are not counted.
        /// </summary>
        public bool HasNoInfo
        {
            get
            {
                int seg = SegmentPointLinkerInfoMap.Count;
                int pinOwner = PinOwnerLinkerInfoMap.Count;
                int indicator = IndicatorReGenInfoMap.Count;
                int auto = AutoRouteInfoMap.Count;
                int summ = seg + pinOwner + indicator + auto;
                return (0 == summ);
            }
        }

        public Dictionary<String, int> EnforceSaveDesignIds { get; set; }
        public Dictionary<String, int> CanNotUndoDesignIds { get; set; }
    }
}
