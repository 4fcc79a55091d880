using MongoRepository;

namespace NetDataPkg
{
    public class DrawingRevision : UpdateLog, IRevision
    {
        public DrawingRevision()
            : base()
        {
            Deleted = false;
        }

        public DrawingRevision(string id, string time, int table, int number)
            : base(id, time, table, number)
        {
            Deleted = false;
        }

        public bool Deleted { get; set; }
    }

#if DUPLICATE_COPY // UpdateLog builds from 067_NetDataPkg/src/SampleDrawingData.cs
    public class UpdateLog : IEntity
    {
        public UpdateLog()
        {
            Id = "";
            Time = "";
            Table = -1;
            LastNumber = 0;
        }

        public UpdateLog(string id, string time, int table, int number)
        {
            Id = id;
            Time = time;
            Table = table;
            LastNumber = number;
        }

        public string Id { get; set; }

        public string Time { get; set; }

        public int Table { get; set; }

        public int LastNumber { get; set; }

        public void IncreaseNumber()
        {
            int num = LastNumber;
            num++;
            LastNumber = num;
        }
    }
#endif
}
