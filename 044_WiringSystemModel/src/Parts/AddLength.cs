/*
 * Defines AddLength, a MongoRepository entity with a generated string Id that owns one DimSetUp
 * record. DimSetUp is a plain holder of ten integers: Length plus nine values exposed through the
 * properties w0030 to w1000. Each of these properties reads and writes its matching valueNNNN
 * field, and all of them are zero on construction. No arithmetic or validation happens here;
 * callers read and write the numbers directly.
 */
using MongoRepository;
using MongoDB.Bson;
namespace WiringSystem.Model.Parts
{
    public class DimSetUp
    {
        private int length;
        private int value0030;
        private int value0050;
        private int value0085;
        private int value0125;
        private int value0200;
        private int value0300;
        private int value0500;
        private int value0800;
        private int value1000;

        public DimSetUp()
        {
            // Setting through the properties gives the same result as setting the fields, since
            // each property only stores into its backing field.
            this.Length = 0;
            this.w0030 = 0;
            this.w0050 = 0;
            this.w0085 = 0;
            this.w0125 = 0;
            this.w0200 = 0;
            this.w0300 = 0;
            this.w0500 = 0;
            this.w0800 = 0;
            this.w1000 = 0;
        }




        public int Length
        {
            get { return length; }
            set { length = value; }
        }

        public int w0030
        {
            get { return value0030; }
            set { value0030 = value; }
        }

        public int w0050
        {
            get { return value0050; }
            set { value0050 = value; }
        }

        public int w0085
        {
            get { return value0085; }
            set { value0085 = value; }
        }

        public int w0125
        {
            get { return value0125; }
            set { value0125 = value; }
        }


        public int w0200
        {
            get { return value0200; }
            set { value0200 = value; }
        }


        public int w0300
        {
            get { return value0300; }
            set { value0300 = value; }
        }

        public int w0500
        {
            get { return value0500; }
            set { value0500 = value; }
        }

        public int w0800
        {
            get { return value0800; }
            set { value0800 = value; }
        }

        public int w1000
        {
            get { return value1000; }
            set { value1000 = value; }
        }
    }

    public class AddLength : IEntity
    {
        private string id;
        private DimSetUp dimSetUpValue;


        public AddLength()
        {
            // Each instance gets a fresh ObjectId string, so two AddLength objects created in a
            // row get distinct Ids.
            this.Id = ObjectId.GenerateNewId().ToString();
            // The nested DimSetUp starts with all ten values at zero. The dimSetUp setter below
            // accepts any replacement, including null, without checks.
            this.dimSetUp = new DimSetUp();

        }

        public string Id
        {
            get { return id; }
            set { id = value; }
        }

        public DimSetUp dimSetUp
        {
            get { return dimSetUpValue; }
            set { dimSetUpValue = value; }
        }

        
    }
}
