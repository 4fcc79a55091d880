using MongoDB.Bson.Serialization.Attributes;
using MongoDB.Bson;

namespace NetDataPkg
{
    /// <summary>
    /// 그림 변경이력용 데이터 저장
    /// </summary>
    public class UpdateLog : MongoRepository.IEntity, MongoRepository.IEntity<string>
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
        /// <summary>
        /// Adds one to LastNumber, so 41 becomes 42. At int.MaxValue it wraps to int.MinValue,
        /// because arithmetic is unchecked by default.
        /// </summary>
        public void IncreaseNumber()
        {
            int num = LastNumber;
            num += 1;
            LastNumber = num;
        }
    }

#if DUPLICATE_COPY // DrawingRevision builds from 040_NetDataPkg/src/UpdateDrawingLog.cs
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
#endif

    /// <summary>
    /// Plain class with no Id, so it is not a repository entity on its own.
    /// </summary>
#if DUPLICATE_COPY // OpenedDiagramInfo builds from 040_NetDataPkg/src/OpenDiagramList.cs
    public class OpenedDiagramInfo
    {
        public OpenedDiagramInfo() { User = ""; Name = ""; }
        public string User { get; set; }
        public string Name { get; set; }
    }
#endif
}
