using System;
using System.Collections.Generic;
using MongoRepository;

namespace NetDataPkg
{
#if DUPLICATE_COPY // IRevision builds from 040_NetDataPkg/src/IRevision.cs
    public interface IRevision
    {
        string Id { get; set; }
        int Table { get; set; }
    }
#endif

    public class DeleteDrawingLog : DeleteLog
    {
        public DeleteDrawingLog()
            : base()
        {

        }

        public DeleteDrawingLog(string id, string time, int table)
            : base(id, time, table)
        {

        }
    }

    public class DeleteLog : IEntity
    {
        public DeleteLog()
        {
            Id = "";
            Time = "";
            Table = -1;
        }

        public DeleteLog(string id, string time, int table)
        {
            Id = id;
            Time = time;
            Table = table;
        }

        public string Id { get; set; }

        public string Time { get; set; }

        public int Table { get; set; }
    }

    public class Revision : IEntity, IRevision
    {
        public Revision()
        {
            Id = string.Empty;
            Table = -1;            
            LastNumber = 0;
            Histories = new List<History>();

            Type = string.Empty;//file id //mbd, doc etc
            SubType = string.Empty;//Logic Mode Server etc
        }

        public Revision(string id, string user, string time, int table, string type, string subType)
        {
            Id = id;
            Table = table;            
            LastNumber = 0;
            Histories = new List<History>();

            Type = type;//file id
            SubType = subType;
        }

        public string Id { get; set; }

        public int Table { get; set; }

        /// 가장 최근의 마지막 번호 (보통 histories.last().number과 같지만 초기값이 0이므로 항상
        /// 같지는 않다.
        public int LastNumber { get; set; }

        public List<History> Histories { get; set; }

        public bool Deleted { get; set; }

        /// 라이브러리 리비전 구분용 타입
        public string Type { get; set; }

        ///하위 타입 (Service, DataShare) 등등
        public string SubType { get; set; }

        ///그 해당 버전의 그 리비전의 시간
        public string CreationTime { get; set; }

        public void IncreaseNumber()
        {
            int num = LastNumber;
            num++;
            LastNumber = num;
        }

        //revison 은 1부터 시작이다.
        public History GetHistory(int revisonNumber)
        {
            int count = Histories.Count;

            if (count == 0)
                return null;

            int index = revisonNumber-1;

            //리비전으로 요청한 번호는 pass.
            if (index < 0)
                return null;

            if(index < count)
            {                
                History h = Histories[index];

                //revison 번호로 리스트에 엑세스 했기 때문에, 바로 리턴한다. (<-속도 향상)
                if (h.RevisionNumber == revisonNumber)
                    return h;
            }

            foreach (var history in Histories)
            {   
                if (history.RevisionNumber == revisonNumber)
                    return history;                
            }
            return null;
        }
    }

    public class History
    {
        public History(int revisionNum, string user, string time)
        {
            RevisionNumber = revisionNum;
            User = user;
            BackupId = System.Guid.NewGuid().ToString();
            Time = time;
        }

        public History()
        {
            RevisionNumber = 0;
            User = "";
            BackupId = System.Guid.NewGuid().ToString();
            Time = "";
        }

        public int RevisionNumber { get; set; }

        public string User { get; set; }

        public string BackupId { get; set; }

        public string Time { get; set; }
    }
}
