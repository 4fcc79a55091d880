/*
 * Finds up to three attribute texts of a template (series, customer part number, vendor part
 * number), either by their literal text or by an existing template tag. It then gathers the line
 * segments that ray filters pick out around each text's center and stamps those segments with the
 * outline tag. Do runs the steps in order: FindAttributeTexts fills the three text fields, then
 * SetOutLineTagUpdator collects segments into OutLineSegments and calls OutLineSegmentTagUpdator
 * to tag them. Do returns true only when at least one collected segment received a tag it did not
 * already carry.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using CircuitDesignPackage;
using CircuitDesignPackage.Connectivity;
using CircuitDesignPackage.Document;
using CircuitDesignPackage.Setting;
using ZenbeNex;
using ZenbeNex.Kernel;
using Lemonade.Mathmatics;
using CircuitDesignPresentor.Util;
using ZenbeNex.Command;

namespace CircuitDesignPresentor.Update
{
	public class CSTemplateTagUpdator
	{
		private IFigureContainer _fc;
		/// <summary>
		/// Tag strings read by position: index 0 is written onto outline segments, and indices 2 to
		/// 4 identify already tagged series, customer and vendor texts; index 1 is not read in this
		/// class.
		/// </summary>
		private List<string> _tempTags;
		private IFigure _topPartNumTxt;
		private IFigure _btmLeftPartNumTxt;
		private IFigure _btmRightPartNumTxt;
		/// <summary>
		/// Collected segments keyed by the filters' keys; cleared and rebuilt on each
		/// SetOutLineTagUpdator run, and readable through OutLineSegments after Do.
		/// </summary>
		private Dictionary<string, IFigure> _outLineSegments;
		public Dictionary<string, IFigure> OutLineSegments { get { return _outLineSegments; } }

		public CSTemplateTagUpdator(IFigureContainer fc)
		{
			_fc = fc;
			_tempTags = TemplateTags();
			_topPartNumTxt = null;
			_btmLeftPartNumTxt = null;
			_btmRightPartNumTxt = null;
			_outLineSegments = new Dictionary<string, IFigure>();
		}

		public bool Do()
		{
			// A missing or empty container yields false before any field is touched.
			if (_fc == null || _fc.DefaultFigures.Count() == 0)
				return false;

			FindAttributeTexts();
			return SetOutLineTagUpdator();
		}

		private bool SetOutLineTagUpdator()
		{
			var topSlfier = new Ray4WaySegmentFilter();
			var btmLeftSlfier = new Ray4WaySegmentFilter();
			var btmRightSlfier = new Ray4WaySegmentFilter();

			foreach (var vItem in _fc.DefaultFigures)
			{
				var ls = vItem as ILineSegment;
				if (ls == null)
					continue;

				// Segments for which GetCoordinate returns None are never offered to any filter.
				var vCoordinate = DirectionUtil.GetCoordinate(ls.X1, ls.Y1, ls.X2, ls.Y2);
				if (vCoordinate == Coordinate.None)
					continue;

				// Each found text casts rays from the center of its own fit box; a role with no
				// text found contributes no segments.
				if (_topPartNumTxt != null)
				{
					var vX = _topPartNumTxt.FitBox.CenterX;
					var vY = _topPartNumTxt.FitBox.CenterY;

					topSlfier.RayToSegmentAdder(vX, vY, vItem);
				}

				if (_btmLeftPartNumTxt != null)
				{
					var vX1 = _btmLeftPartNumTxt.FitBox.CenterX;
					var vY1 = _btmLeftPartNumTxt.FitBox.CenterY;

					btmLeftSlfier.RayToSegmentAdder(vX1, vY1, vItem);
				}

				if (_btmRightPartNumTxt != null)
				{
					var vX2 = _btmRightPartNumTxt.FitBox.CenterX;
					var vY2 = _btmRightPartNumTxt.FitBox.CenterY;

					btmRightSlfier.RayToSegmentAdder(vX2, vY2, vItem);
				}
			}
			// Filtering runs only after every segment has been offered, so each filter sees all
			// candidates for its text at once.
			topSlfier.OnlyCloseDistanceFilter();
			btmLeftSlfier.OnlyCloseDistanceFilter();
			btmRightSlfier.OnlyCloseDistanceFilter();


			Dictionary<string, IFigure> sgmts1 = topSlfier.AllSegments();
			Dictionary<string, IFigure> sgmts2 = btmLeftSlfier.AllSegments();
			Dictionary<string, IFigure> sgmts3 = btmRightSlfier.AllSegments();

			// Merge order is top, bottom-left, bottom-right, and a key already present is skipped,
			// so a segment picked by two texts is stored once, under the first filter that found
			// it.
			_outLineSegments.Clear();

			foreach (KeyValuePair<string, IFigure> item in sgmts1)
			{
				if (_outLineSegments.ContainsKey(item.Key))
					continue;

				_outLineSegments.Add(item.Key, item.Value);
			}

			foreach (KeyValuePair<string, IFigure> item in sgmts2)
			{
				if (_outLineSegments.ContainsKey(item.Key))
					continue;

				_outLineSegments.Add(item.Key, item.Value);
			}

			foreach (KeyValuePair<string, IFigure> item in sgmts3)
			{
				if (_outLineSegments.ContainsKey(item.Key))
					continue;

				_outLineSegments.Add(item.Key, item.Value);
			}
			
			//segmt clear
			topSlfier.Clear();
			btmLeftSlfier.Clear();
			btmRightSlfier.Clear();
			
			var isTagFormalized = OutLineSegmentTagUpdator();

			return isTagFormalized;

		}

		private bool OutLineSegmentTagUpdator()
		{
			// Nothing collected means nothing to tag, reported as false.
			if (_outLineSegments.Count == 0)
				return false;

			int formCount = 0;
			foreach (KeyValuePair<string, IFigure> item in _outLineSegments)
			{
				var f = item.Value;
				// Segments that already carry the outline tag are counted and left unchanged.
				if (f.Tag != null && f.Tag.Equals(_tempTags[0]))
				{
					formCount++;
					continue;
				}
				f.Tag = _tempTags[0];
			}

			// Example: three segments all already tagged gives formCount 3 and false; if one was
			// untagged, formCount is 2 and the result is true.
			if (_outLineSegments.Count == formCount)
				return false;
			
			return true;
		}

		private void FindAttributeTexts()
		{
			foreach (var figure in _fc.DefaultFigures)
			{
				var t = figure as IText;
				if (t == null)
					continue;

				// Each text is checked against all three roles; when several figures match one
				// role, the last one in DefaultFigures is kept.
				if (t.Text.Equals("Series") || (figure.Tag != null && figure.Tag.Equals(_tempTags[2])))
					_topPartNumTxt = figure;

				if (t.Text.Equals("Customer PN") || (figure.Tag != null && figure.Tag.Equals(_tempTags[3])))
					_btmLeftPartNumTxt = figure;

				if (t.Text.Equals("Vendor PN") || (figure.Tag != null && figure.Tag.Equals(_tempTags[4])))
					_btmRightPartNumTxt = figure;
			}
		}

		private List<string> TemplateTags()
		{
			// Order matters, since the rest of the class reads these tags by index.
			var tags = new List<string>
			{
				SystemVariables.Index_TempTag_Line.ToString(),
				SystemVariables.Index_TempTag_Circle.ToString(),
				SystemVariables.Index_TempTag_SeriesTxt.ToString(),
				SystemVariables.Index_TempTag_CustomerPN.ToString(),
				SystemVariables.Index_TempTag_VendorPN.ToString()
			};
			return tags;
		}
	}
}
