/*
 * Describes a requested pin with its parent id, type code, usage code and string name, number,
 * plate and multicore fields, stored under MessagePack keys 1–9. The copy constructor copies every
 * field including Id, so Copy assigns a fresh Id to get a distinct request. Number is a string
 * here, unlike the int Number on PinEntity.
 */
using System;
using System.Text;
using CircuitDesignPackage.Document;
using MsgPack.Serialization;

namespace CircuitDesignPackage.Entity.Request
{
    public class PinRequest : MongoRepository.IEntity, CircuitDesignPackage.Document.ICircuitEntity
    {
        /// <summary>
        /// A new request gets a fresh Id, the Pin type and the NotUsed code.
        /// </summary>
        public PinRequest()
        {
            Id = Generator.NewId();
            ParentId = string.Empty;
            Type = (int)EntityType.Pin;
            Description = string.Empty;
            Used = UsedCodes.NotUsed;
            Name = string.Empty;
            Number = string.Empty;
            Plate = string.Empty;
            Multicore = string.Empty;
        }

        //for deep copy
        public PinRequest(PinRequest prq)
        {
            // Keeps the source Id; use Copy for a request with its own identity.
            Id = prq.Id;
            ParentId = prq.ParentId;
            Type = prq.Type;
            Description = prq.Description;
            Used = prq.Used;
            Name = prq.Name;
            Number = prq.Number;
            Plate = prq.Plate;
            Multicore = prq.Multicore;
        }

        /// <summary>
        /// Same as the copy constructor except for a new Id.
        /// </summary>
        public PinRequest Copy()
        {
            PinRequest copied = new PinRequest(this);
            copied.Id = Generator.NewId();
            return copied;
        }

        [MessagePackMember(1)]
        public string Id { get; set; }
        [MessagePackMember(2)]
        public string ParentId { get; set; }
        [MessagePackMember(3)]
        public int Type { get; set; }
        [MessagePackMember(4)]
        public string Description { get; set; }
        [MessagePackMember(5)]
        public UsedCodes Used { get; set; }


        [MessagePackMember(6)]
        public string Name { get; set; }
        [MessagePackMember(7)]
        public string Number { get; set; }
        [MessagePackMember(8)]
        public string Plate { get; set; }
        [MessagePackMember(9)]
        public string Multicore { get; set; }

        /// <summary>
        /// Type is cast to EntityType, so a code not defined in the enum prints as its number. The
        /// single line ends with a newline.
        /// </summary>
        public override string ToString()
        {
            StringBuilder sb = new StringBuilder();
            EntityType et = (EntityType)this.Type;
            string ts = "Id : " + this.Id + " ,Type : " + et.ToString() + " ,Name : " + this.Name + " ,Num : " + this.Number;
            sb.AppendLine(ts);
            return sb.ToString();
        }
    }
}
