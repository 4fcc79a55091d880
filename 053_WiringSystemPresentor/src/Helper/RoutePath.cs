/*
 * Holds a route as lists of segment ids and node ids. Both lists start empty, so callers can add
 * to them without null checks.
 */
using System;
using System.Collections.Generic;

namespace WiringSystem.Presentor.Helper
{
    public class RoutePath
    {
        public List<String> SegmentList { get; set; }
        public List<String> NodeList { get; set; }

        public RoutePath()
        {
            SegmentList = new List<String>();
            NodeList = new List<String>();
        }
    }
}
