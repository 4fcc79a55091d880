/*
 * Describes one route: its name, the From and To ends as untyped objects, its length kept as text,
 * and its PointInfo list, which the constructor creates empty.
 */
using System.Collections.Generic;

namespace CircuitDesignPresentor.Helper.MFG.CatiaRoutingV6
{
    public class RouteInfo
    {
        private string _name;

        public string name
        {
            get => _name;
            // Setting name also overwrites OriginName, so OriginName holds its own value only if
            // it is assigned after name.
            set
            {
                _name = value;
                OriginName = value;
            }
        }
        public string OriginName { get; set; }
        public object From { get; set; }
        public object To { get; set; }
        public string Length { get; set; }
        public List<PointInfo> Points { get; set; }

        public RouteInfo()
        {
            Points = new List<PointInfo>();
        }
    }
}
