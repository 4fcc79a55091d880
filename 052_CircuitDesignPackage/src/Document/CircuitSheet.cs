/*
 * Describes a drawing sheet: its size, units, section frame, grid and template link. It has
 * defaults for a new sheet, a field-by-field copy constructor and a value comparison. The copy
 * constructor first runs the default constructor, then overwrites every property, Id included, so
 * a copy carries its source's identity. Equals compares the layout values, using a tolerance for
 * the doubles, but does not look at Id or CanvasColorKey.
 */
namespace CircuitDesignPackage.Document
{
	using System;

	// using Lemonade.Mathmatics.Geometrys; (no file declares this namespace)
	using MongoRepository;

	using MsgPack.Serialization;

	public class CircuitSheet : ICircuitEntity
	{
		public CircuitSheet()
		{
			Id = Generator.NewId();
			GridStepX = -1;
			GridStepY = -1;

			Unit = "mm";
			SizeChar = "A3";
			HoriStartChar = "1";
			VertStartChar = "A3";

			Width = 297;
			Height = 420;
			SectionFrameThickness = 10;

			HoriSectionNums = 8;
			VertSectionNums = 6;

			HorizontalLong = true;
			ShowSectionFrameSeparatorLine = true;

			CanvasColorKey = "Default";

			TemplateId = string.Empty;
			TemplateRevision = 0;
		}

		/// <summary>
		/// Chaining to this() generates a new Id that the next line replaces; every property the
		/// default constructor set is then taken from cs.
		/// </summary>
		public CircuitSheet(CircuitSheet cs) : this()
		{
			Id = cs.Id;

			Unit = cs.Unit;
			SizeChar = cs.SizeChar;
			HoriStartChar = cs.HoriStartChar;
			VertStartChar = cs.VertStartChar;

			HoriSectionNums = cs.HoriSectionNums;
			VertSectionNums = cs.VertSectionNums;

			Width = cs.Width;
			Height = cs.Height;
			
			GridStepX = cs.GridStepX;
			GridStepY = cs.GridStepY;
			SectionFrameThickness = cs.SectionFrameThickness;

			HorizontalLong = cs.HorizontalLong;
			ShowSectionFrameSeparatorLine = cs.ShowSectionFrameSeparatorLine;

			CanvasColorKey = cs.CanvasColorKey;
			TemplateId = cs.TemplateId;
			TemplateRevision = cs.TemplateRevision;
		}


		/// <summary>
		/// MessagePack member numbers 1 to 17 identify fields in serialized sheets; renumbering
		/// them breaks reading sheets already stored.
		/// </summary>
		[MessagePackMember(1)]
		public string Id
		{
			get;
			set;
		}
		[MessagePackMember(2)]
		public string Unit
		{
			get;
			set;
		}
		[MessagePackMember(3)]
		public string SizeChar
		{
			get;
			set;
		}
		[MessagePackMember(4)]
		public string HoriStartChar
		{
			get;
			set;
		}
		[MessagePackMember(5)]
		public string VertStartChar
		{
			get;
			set;
		}
		[MessagePackMember(6)]
		public int HoriSectionNums
		{
			get;
			set;
		}
		[MessagePackMember(7)]
		public int VertSectionNums
		{
			get;
			set;
		}
		[MessagePackMember(8)]
		public double Width
		{
			get;
			set;
		}
		[MessagePackMember(9)]
		public double Height
		{
			get;
			set;
		}
		[MessagePackMember(10)]
		public double GridStepX
		{
			get;
			set;
		}
		[MessagePackMember(11)]
		public double GridStepY
		{
			get;
			set;
		}
		[MessagePackMember(12)]
		public double SectionFrameThickness
		{
			get;
			set;
		}
		[MessagePackMember(13)]
		public bool HorizontalLong
		{
			get;
			set;
		}
		[MessagePackMember(14)]
		public bool ShowSectionFrameSeparatorLine
		{
			get;
			set;
		}
		[MessagePackMember(15)]
		public string CanvasColorKey
		{
			get;
			set;
		}

		[MessagePackMember(16)]
		public string TemplateId
		{
			get;
			set;
		}
		[MessagePackMember(17)]
		public int TemplateRevision
		{
			get;
			set;
		}

		/// <summary>
		/// Returns false for null or a non-sheet argument; strings are compared with string.Equals,
		/// which is ordinal, so case matters.
		/// </summary>
		public override bool Equals(object obj)
		{
			var p = obj as CircuitSheet;
			if (p == null) return false;

			if (!Unit.Equals(p.Unit)) return false;
			if (!SizeChar.Equals(p.SizeChar)) return false;
			if (!HoriStartChar.Equals(p.HoriStartChar)) return false;
			if (!VertStartChar.Equals(p.VertStartChar)) return false;

			if (!(HoriSectionNums.Equals(p.HoriSectionNums))) return false;
			if (!(VertSectionNums.Equals(p.VertSectionNums))) return false;

			// Doubles count as equal when they differ by less than 0.001: Width 297 against
			// 297.0005 differs by 0.0005 and passes, while 297 against 297.002 differs by 0.002
			// and returns false.
			double tolerance = 0.001;
			if (Math.Abs(GridStepX - p.GridStepX) >= tolerance) return false;
			if (Math.Abs(GridStepY - p.GridStepY) >= tolerance) return false;
			if (Math.Abs(Width - p.Width) >= tolerance) return false;
			if (Math.Abs(Height - p.Height) >= tolerance) return false;
			if (Math.Abs(SectionFrameThickness - p.SectionFrameThickness) >= tolerance) return false;

			if (!(HorizontalLong.Equals(p.HorizontalLong))) return false;
			if (!(ShowSectionFrameSeparatorLine.Equals(p.ShowSectionFrameSeparatorLine))) return false;

			// TemplateId is compared with ==, which also treats two null values as equal.
			if (TemplateId != p.TemplateId) return false;
			if (!(TemplateRevision.Equals(p.TemplateRevision))) return false;

			return true;
		}
		public override int GetHashCode()
		{
			return base.GetHashCode();
		}
	}
}
