using System;
using MongoRepository;


namespace NetDataPkg
{
#if DUPLICATE_COPY // IBinaryContent builds from 040_NetDataPkg/src/IBinaryContent.cs
    public interface IBinaryContent
    {
        byte[] Content { get; set; }
    }
#endif

    public class SzDoc : IEntity, IBinaryContent
    {
        public SzDoc()
        {
            this.Id = Guid.NewGuid().ToString();
            this.CategoryName = "";
            this.Tag = "";
            this.RelationId = "";
            this.CreationDate = "";
            this.LastUpdateDate = "";
            this.Content = new byte[1];
        }

        public string Id { get; set; }

        //디자인 포인트 (exe,몰?), 카테고리(exe, 몰),이름, 로그 발생 시각
        public string CategoryName { get; set; }

        public string Tag { get; set; }

        public string RelationId { get; set; }

        public string CreationDate { get; set; }

        public string LastUpdateDate { get; set; }

        public byte[] Content { get; set; }

        public void Update(SzUpdateBinaryDoc d)
        {
            this.Id = d.Id;
            this.Content = d.Content;
        }
    }

    public class SzSmallDoc : SzDoc
    {
        public SzSmallDoc()
            : base()
        {

        }
    }

    public class SzLargeDoc : SzDoc
    {
        public SzLargeDoc()
            : base()
        {

        }
    }

    public class SzMicroDoc : SzDoc
    {
        public SzMicroDoc()
            : base()
        {

        }
    }

    public class SzDrawingDoc : SzDoc
    {
        public SzDrawingDoc()
            : base()
        {

        }
    }

    //Mongo Repository boxing....
    public class SzAttachmentFile : IEntity, IBinaryContent
    {
        public SzAttachmentFile()
        {
            this.Id = Guid.NewGuid().ToString();
            this.Tag = "";
            this.Path = "";
            this.Extension = "";
            this.CreationDate = "";
            this.LastUpdateDate = "";
            this.Content = new byte[1];
        }
        public string Id { get; set; }
        public string Tag { get; set; }
        public string Path { get; set; }
        public string Extension { get; set; }
        public string CreationDate { get; set; }
        public string LastUpdateDate { get; set; }
        public byte[] Content { get; set; }
    }

    public class SzImageFile : SzAttachmentFile
    {
        public SzImageFile()
            : base()
        {

        }
    }

    public class SzLicense : IEntity
    {
        public SzLicense()
        {
            this.Id = Guid.NewGuid().ToString();
            this.Name = "";
            this.Desc = "";
            this.AppCode = "";
        }
        public string Id { get; set; }
        public string Name { get; set; }
        public string Desc { get; set; }
        public string AppCode { get; set; }
    }        
}
