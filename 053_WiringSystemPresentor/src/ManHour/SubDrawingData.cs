/*
 * A plain record for one sub-drawing entry; the constructor sets all six string properties to
 * empty rather than null, so readers can compare or join them without null checks.
 */
using System;
using MongoRepository;


namespace WiringSystem.Presentor.ManHour
{
    public class SubDrawingData
    {
        public string Group { get; set; }
        public string Type { get; set; }
        public string Id { get; set; }
        public string ParentId { get; set; }
        public string TalrimexCode { get; set; }
        public string Note { get; set; }

        public SubDrawingData()
        {
            Group = "";
            Type = "";
            Id = "";
            ParentId = "";
            TalrimexCode = "";
            Note = "";
        }
    }
}
