/*
 * Adds splices and their pins to the delete list when the wires they sit on are being removed. Add
 * first runs a pass over deleted wires, then a pass over wires that lose only side segments. The
 * second pass skips pins the first pass already queued. Each queued splice id is also written into
 * DelPinMap of the DelObjInfo passed in, so the caller sees it.
 */
using System;
using System.Collections.Generic;

using Lemonade;
using CircuitDesignPackage;
using CircuitDesignPackage.Document;
using CircuitDesignPackage.EntityUsage;
using CircuitDesignPackage.Schematic;
using CircuitDesignPackage.EntityOutline;
using CircuitDesignPackage.Connectivity;

namespace CircuitDesignPresentor.Delete
{
	class DelCssAdder : DelObjAdder
	{
		/// <summary>
		/// Maps a wire id to its deletion flag; only entries set to true are used.
		/// </summary>
		private readonly Dictionary<String, bool> _delWireMap;
		/// <summary>
		/// Maps a wire id to the ids of its deleted side segments; the int values are not read
		/// here.
		/// </summary>
		private readonly Dictionary<String, Dictionary<String, int>> _sideSegmentDelWireSchmMap;
		private readonly DelObjInfo _outsideDoi;

		public DelCssAdder(ICircuitDesign design, DelObjInfo doi)
			: base(design, null, doi.DelSchmPairMap)
		{
			_delWireMap = doi.DelWireMap;
			_sideSegmentDelWireSchmMap = doi.DelSideWireSegmentMap;
			_outsideDoi = doi;
		}


        public override void Add()
		{
			AddDelCssByWireDeletion();
			AddDelCssBySegmentDeletion();
		}

		private void AddDelCssByWireDeletion()
		{
			foreach (KeyValuePair<String, bool> kvPair in _delWireMap) {
				var isDeleted = kvPair.Value;
				if (isDeleted == false)
					continue;

				var conns = FindQueries.CenterStripSplicesOnWire(_design, kvPair.Key);
				
				
				foreach (var pair in conns) {
					var pin = pair.FirstItem;
					if (pin == null)
						continue;

					var splice = pair.SecondItem;
					if (_delSchmMap.ContainsKey(pin.Id))
						continue;

					this.AddDelSchm(pin, CircuitLayerCategory.SchmPin);
					this.AddDelSchm(splice, CircuitLayerCategory.Entity);
					
					// This check keeps a splice shared by several wires from being added twice,
					// which Dictionary.Add would reject with an exception.
					if (_outsideDoi.DelPinMap.ContainsKey(splice.Id) == false)
						_outsideDoi.DelPinMap.Add(splice.Id, true);
				}
			}
		}

		private void AddDelCssBySegmentDeletion()
		{
            foreach (KeyValuePair<String, Dictionary<String, int>> kvPair in _sideSegmentDelWireSchmMap) {
                System.Collections.Generic.Dictionary<System.String, System.Int32> sideSegmentDelWireSchms = kvPair.Value;
                String wireSchmId = kvPair.Key;

                System.Collections.Generic.List<Pair<SchmConn, SchmConn>> conns = CircuitDesignPackage.FindQueries.CenterStripSplicesOnWire(_design, wireSchmId);
                foreach (Pair<SchmConn, SchmConn> pair in conns) {
                    SchmConn pin = pair.FirstItem;
                    if (pin == null)
                        continue;

                    SchmConn splice = pair.SecondItem;
                    if (this.ExistDelSchmList(pin))
                        continue;

                    // Counts the splice's glue elements that are bound to a deleted segment of
                    // this wire. For example, two glue points with one element each, one of them
                    // on a listed segment, gives 1. Any count above 0 queues the pair.
                    Int32 sideCount = 0;
                    foreach (GluePoint item in splice.GluePoints)
                        foreach (GlueElement segment in item.Glueiers)
                            if (sideSegmentDelWireSchms.ContainsKey(segment.SchemSegmentId))
                                sideCount++;

                    if (sideCount > 0) {
                        this.AddDelSchm(pin, CircuitLayerCategory.SchmPin);
                        this.AddDelSchm(splice, CircuitLayerCategory.Entity);
                        if (_outsideDoi.DelPinMap.ContainsKey(splice.Id) == false)
                            _outsideDoi.DelPinMap.Add(splice.Id, true);
                    }
                }
            }
		}
	}
}
