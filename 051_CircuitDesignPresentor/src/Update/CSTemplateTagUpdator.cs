/*
 * Tags the line segments that frame a template's part-number area as outline segments. Do first
 * scans the container's default figures for three texts, each matched by its literal text or by a
 * stored tag. It then casts rays from each text's box centre through its own Ray4WaySegmentFilter,
 * keeps only the nearest hit line in each direction, and merges the survivors into
 * OutLineSegments. Every merged line gets the first template tag. Do returns true only when at
 * least one line's tag actually changed, so a run over lines that are all already tagged returns
 * false.
 */
using CircuitDesignPackage.Setting;
using System;
using System.Collections.Generic;
using System.Linq;

namespace CircuitDesignPresentor.Update
{
    public class CSTemplateTagUpdator
    {
        private ZenbeNex.IFigureContainer _fc;
        /// <summary>
        /// Holds the five SystemVariables names in a fixed order and is read by index: entry 0 tags
        /// outline lines, and entries 2 to 4 identify the three texts.
        /// </summary>
        private List<string> _tempTags;

        /// <summary>
        /// Set by FindAttributeTexts; each stays null when no matching text exists, and a null text
        /// casts no rays.
        /// </summary>
        private ZenbeNex.IFigure _topPartNumTxt { get; set; }
        private ZenbeNex.IFigure _btmLeftPartNumTxt { get; set; }
        private ZenbeNex.IFigure _btmRightPartNumTxt { get; set; }

        private Dictionary<string, ZenbeNex.IFigure> _outLineSegments { get; set; }
        /// <summary>
        /// Exposes the live dictionary, which is cleared and refilled on every Do call that passes
        /// its empty-container check.
        /// </summary>
        public Dictionary<string, ZenbeNex.IFigure> OutLineSegments { get { return _outLineSegments; } }



        public CSTemplateTagUpdator(ZenbeNex.IFigureContainer fc)
        {
            _fc = fc;

            _tempTags = TemplateTags();
            _topPartNumTxt = null;
            _btmLeftPartNumTxt = null;
            _btmRightPartNumTxt = null;

            _outLineSegments = new Dictionary<string, ZenbeNex.IFigure>();
        }

        public bool Do()
        {
            // A missing container, or one with no default figures, yields false without touching
            // any state.
            if (_fc == null || _fc.DefaultFigures.Count() == 0)
                return false;
            FindAttributeTexts();
            return SetOutLineTagUpdator();
        }

        private bool SetOutLineTagUpdator()
        {
            // One filter per text, so each text keeps its own nearest lines; a filter measures
            // distances from the origin of its last RayToSegmentAdder call, so each one is only
            // fed a single origin.
            Ray4WaySegmentFilter topTxtRay = new Ray4WaySegmentFilter();
            Ray4WaySegmentFilter btmLeftTxtRay = new Ray4WaySegmentFilter();
            Ray4WaySegmentFilter btmRightTxtRay = new Ray4WaySegmentFilter();

            //top에 grouping된 라인들 구함
            foreach (var defFig in _fc.DefaultFigures)
            {
                var line = defFig as ZenbeNex.Kernel.ILineSegment;
                if (line == null)
                    continue;

                // Lines whose direction resolves to NONE are never offered to any ray.
                var lineDir = Util.DirectionUtil.GetCoordinate(line.X1, line.Y1, line.X2, line.Y2);
                if (lineDir == CircuitDesignPackage.Coordinate.NONE)
                    continue;

                // The same line is offered to all three filters, so one line can be picked by more
                // than one text; the merge below removes such duplicates.
                if (_topPartNumTxt != null)
                {
                    var sx = _topPartNumTxt.FitBox.CenterX;
                    var sy = _topPartNumTxt.FitBox.CenterY;
                    topTxtRay.RayToSegmentAdder(sx, sy, defFig);
                }

                if (_btmLeftPartNumTxt != null)
                {
                    var sx = _btmLeftPartNumTxt.FitBox.CenterX;
                    var sy = _btmLeftPartNumTxt.FitBox.CenterY;
                    btmLeftTxtRay.RayToSegmentAdder(sx, sy, defFig);
                }

                if (_btmRightPartNumTxt != null)
                {
                    var sx = _btmRightPartNumTxt.FitBox.CenterX;
                    var sy = _btmRightPartNumTxt.FitBox.CenterY;
                    btmRightTxtRay.RayToSegmentAdder(sx, sy, defFig);
                }
            }

            //근거리 segment 찾기
            topTxtRay.OnlyCloseDistanceFilter();
            btmLeftTxtRay.OnlyCloseDistanceFilter();
            btmRightTxtRay.OnlyCloseDistanceFilter();

            //근거리 segment 취합 Dictionary<uniqueName, 라인>
            var topSegmentFilter = topTxtRay.AllSegments();
            // After filtering, each result holds at most one line per direction: at most four per
            // text and twelve in total before merging.
            var btmLeftSegmentFitler = btmLeftTxtRay.AllSegments();
            var btmRightSegmentFilter = btmRightTxtRay.AllSegments();

            //topPartNumTxt에 grouping되는 figures를 _outLineSegments에 담는다
            //앞의 3개 Dictionary에서 뽑아 _outLineSegments에 담는다
            {
                _outLineSegments.Clear();

                foreach (var item in topSegmentFilter)
                {
                    // The first occurrence wins, in the order top, bottom-left, bottom-right; keys
                    // are figure unique names, so a repeated key means the same line.
                    if (_outLineSegments.ContainsKey(item.Key))
                        continue;
                    _outLineSegments.Add(item.Key, item.Value);
                }
                foreach (var item in btmLeftSegmentFitler)
                {
                    if (_outLineSegments.ContainsKey(item.Key))
                        continue;
                    _outLineSegments.Add(item.Key, item.Value);
                }
                foreach (var item in btmRightSegmentFilter)
                {
                    if (_outLineSegments.ContainsKey(item.Key))
                        continue;
                    _outLineSegments.Add(item.Key, item.Value);
                }
            }
            // AllSegments returned new dictionaries, so emptying the filters leaves the merged map
            // intact.
            topTxtRay.Clear();
            btmLeftTxtRay.Clear();
            btmRightTxtRay.Clear();

            // Tagging runs only after the merge, so a line shared by several texts is tagged and
            // counted once.
            var ret = OutLineSegmentTagUpdator();

            if (ret)
            {
                foreach (var item in _outLineSegments)
                {
                    var curLine = _fc.FindFigure(item.Key);
                }
            }

            return ret;
        }

        /// <summary>
        /// Writes the first template tag onto every merged line. Returns false when the map is
        /// empty or when every line already carried that tag. For example, with three lines of
        /// which two are already tagged, count ends at 2, differs from 3, and the result is true.
        /// </summary>
        private bool OutLineSegmentTagUpdator()
        {
            if (_outLineSegments.Count == 0)
                return false;

            var count = 0;

            foreach (var item in _outLineSegments)
            {
                var curLine = item.Value;
                if (curLine.Tag != null && curLine.Tag.Equals(_tempTags[0]))
                {
                    count++;
                    continue;
                }

                curLine.Tag = _tempTags[0];
            }

            if (_outLineSegments.Count == count)
                return false;

            return true;
        }

        /// <summary>
        /// When several texts match one slot, the last one in DefaultFigures order wins. A match on
        /// either the literal text or the tag is enough, so a tagged text is still found after its
        /// wording changes; &amp;&amp; binds tighter than ||, so the null check guards only the tag
        /// comparison.
        /// </summary>
        private void FindAttributeTexts()
        {
            foreach (var defFig in _fc.DefaultFigures)
            {
                var txt = defFig as ZenbeNex.Kernel.IText;
                if (txt == null)
                    continue;

                if (txt.Text.Equals("Series") || defFig.Tag != null && defFig.Tag.Equals(_tempTags[2]))
                    _topPartNumTxt = defFig;

                if (txt.Text.Equals("Customer PN") || defFig.Tag != null && defFig.Tag.Equals(_tempTags[3]))
                    _btmLeftPartNumTxt = defFig;

                if (txt.Text.Equals("Vendor PN") || defFig.Tag != null && defFig.Tag.Equals(_tempTags[4]))
                    _btmRightPartNumTxt = defFig;
            }
        }

        /// <summary>
        /// Every index read of _tempTags depends on the order of this list.
        /// </summary>
        private List<string> TemplateTags()
        {
            List<string> tempTags = new List<string>()
            {
                SystemVariables.OUTLINE_SEGMENT.ToString(),
                SystemVariables.OUTLINE_TITLE.ToString(),
                SystemVariables.CUSTOMER_PN.ToString(),
                SystemVariables.CUSTOMER_PN2.ToString(),
                SystemVariables.VENDOR_PN.ToString()
            };

            return tempTags;
        }
    }
}
