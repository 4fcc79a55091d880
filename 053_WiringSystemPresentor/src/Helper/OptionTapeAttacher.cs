/*
 * A segment attacher that keeps a list of segment figures. Enable returns true only when that list
 * has at least one entry.
 */
using System;
using System.Collections.Generic;
using System.Linq;
// using WiringSystem.Presentor.Cad.Figure; (no file declares this namespace)
using Lemonade;
using ZenbeNex;
using WiringSystem.Presentor;

namespace WiringSystem.Presentor.Helper
{
    public class OptionTapeAttacher : ISegmentAttacher
    {
        private readonly List<IFigure> m_segments;

        public OptionTapeAttacher(List<IFigure> segments)
        {
            // The list is kept by reference, so later changes by the caller change what Enable
            // reports.
            m_segments = segments;
        }

        public bool Enable()
        {
            if (m_segments.Count < 1)
            {
                return false;
            }

            return true;
        }
    }
}
