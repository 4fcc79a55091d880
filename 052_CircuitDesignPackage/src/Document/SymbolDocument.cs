/*
 * Represents one symbol under edit: its sheet, view type and size, hole numbers, entity and
 * schematic connection managers, a pin counter and prefix, and the libraries it belongs to.
 * LibraryIds works as a set, with each key mapped to itself and kept that way by the library
 * methods below. The copy constructor first builds empty collections through this(). It then
 * copies the sheet and both managers into new objects and hands the two dictionaries to the Copy
 * extension.
 */
namespace CircuitDesignPackage.Document
{
	using System;
	using System.Collections.Generic;
	using System.Drawing;

	using Lemonade;

	using CircuitDesignPackage.Connectivity;
	using CircuitDesignPackage.Entity;
	using CircuitDesignPackage.Foundation;

	using MsgPack.Serialization;

	public class SymbolDocument : ICircuitEntity, ISymbolNode
	{
		public SymbolDocument()
		{
			Id = Generator.NewId();
			Name = string.Empty;
			ParentId = string.Empty;
			LibraryIds = new Dictionary<string, string>();

			Sheet = new CircuitSheet();

			ViewSize = new Size(0, 0);
			ViewType = SymbolViewType.FrontView;

		
			Holes = new Dictionary<string, SymbolHoleNumber>();

			EntityMgr = new EntityManager();
			SchematicConnMgr = new EntityManager();

			NumOfPinCreated = 0;
			PrefixPinName = "PIN";

			Category = PartType.None;
		}

		public SymbolDocument(SymbolDocument symDoc) : this()
		{
			Id = symDoc.Id;
			Name = symDoc.Name;
			ParentId = symDoc.ParentId;
			symDoc.LibraryIds.Copy(this.LibraryIds);

			Sheet = new CircuitSheet(symDoc.Sheet);

			ViewSize = symDoc.ViewSize;
			ViewType = symDoc.ViewType;
			
			symDoc.Holes.Copy(Holes);

			EntityMgr = new EntityManager(symDoc.EntityMgr);
			SchematicConnMgr = new EntityManager(symDoc.SchematicConnMgr);

			NumOfPinCreated = symDoc.NumOfPinCreated;
			PrefixPinName = symDoc.PrefixPinName;
			Category = symDoc.Category;
		}

		[MessagePackMember(1)]
		public string Id { get; set; }

		[MessagePackMember(2)]
		public string Name { get; set; }

		[MessagePackMember(3)]
		public string ParentId
		{
			get;
			set;
		}

		[MessagePackMember(4)]
		public Dictionary<string, string> LibraryIds { get; set; }


		[MessagePackMember(5)]
		public CircuitSheet Sheet
		{
			get;
			set;
		}

		[MessagePackMember(6)]
		public Size ViewSize
		{
			get;
			set;
		}

		[MessagePackMember(7)]
		public SymbolViewType ViewType
		{
			get;
			set;
		}

		[MessagePackMember(8)]
		public Dictionary<string, SymbolHoleNumber> Holes
		{
			get;
			set;
		}

		[MessagePackMember(9)]
		public EntityManager EntityMgr
		{
			get;
			set;
		}


		[MessagePackMember(10)]
		public EntityManager SchematicConnMgr
		{
			get;
			set;
		}

		[MessagePackMember(11)]
		public int NumOfPinCreated
		{
			get;
			set;
		}

		[MessagePackMember(12)]
		public string PrefixPinName
		{
			get;
			set;
		}

		[MessagePackMember(13)]
		public PartType Category
		{
			get;
			set;
		}

		/// <summary>
		/// A null or empty id returns null before the manager is queried; otherwise the manager's
		/// Find decides the result.
		/// </summary>
		public T FindEntity<T>(string id) where T : EntityPack
		{
			if (string.IsNullOrEmpty(id)) return null;
			return this.EntityMgr.Find<T>(id);
		}

		public SchmConn FindSchm(string id)
		{
			if (string.IsNullOrEmpty(id))
				return null;

			return SchematicConnMgr.Find<SchmConn>(id);
		}



		/// <summary>
		/// Inverts Holes into a map from boundary area id to hole key, skipping holes with no
		/// boundary area; two holes with the same boundary area make Add throw ArgumentException.
		/// </summary>
		public Dictionary<string, string> BoundaryAreaIdToHoleTxtIds()
		{
			var ret = new Dictionary<string, string>();

			foreach (var hole in Holes)
			{
				if (string.IsNullOrEmpty(hole.Value.BoundaryAreaId))
					continue;

				ret.Add(hole.Value.BoundaryAreaId, hole.Key);
			}

			return ret;
		}

		/// <summary>
		/// Replaces the whole set, so ids missing from the new sequence are dropped.
		/// </summary>
		public void InitLibraryIds(IEnumerable<string> libraryIds)
        {
            LibraryIds.Clear();
            AddLibraryIds(libraryIds);
        }

        public void AddLibraryIds(IEnumerable<string> libraryIds)
        {
            foreach (var libId in libraryIds)
            {
                AddLibraryId(libId);
            }
        }

        /// <summary>
        /// Null or empty ids and ids already present are ignored, which keeps one entry per id.
        /// </summary>
        public void AddLibraryId(string libId)
        {
            if (string.IsNullOrEmpty(libId)) return;

            if (LibraryIds.ContainsKey(libId)) return;

            LibraryIds.Add(libId, libId);
        }

        /// <summary>
        /// Ids not in the set are ignored, since Dictionary.Remove just returns false for them.
        /// </summary>
        public void RemoveLibraryIds(IEnumerable<string> libraryIds)
        {
            foreach (var libId in libraryIds)
            {
                LibraryIds.Remove(libId);
            }
        }

        /// <summary>
        /// The counts must match first, and then every id in the list must be a key. The loop runs
        /// to the end even after a miss, but the result stays false.
        /// </summary>
        public bool EqualLibraryIds(List<string> libraryIds)
        {
            if (LibraryIds.Count != libraryIds.Count) return false;

            var equalCheck = true;

            foreach (var libId in libraryIds)
            {
                if (LibraryIds.ContainsKey(libId))
                    continue;

                equalCheck = false;
            }

            return equalCheck;
        }

        /// <summary>
        /// Joins the id and the view type's enum name, giving for example lib1/FrontView for a
        /// symbol with the default view.
        /// </summary>
        public string GetLibraryNodeId(string libraryId)
        {
            return libraryId + "/" + ViewType;
        }

		/// <summary>
		/// Only counts pins; it does not build a name from PrefixPinName.
		/// </summary>
		public void IncreasePin()
		{
			NumOfPinCreated++;
		}


	}
}
