using MsgPack;
using MsgPack.Serialization;

namespace CircuitDesignPackage.Entity
{
    /// <summary>
    /// DesignType 에는 여러 종류의 Net이 많으나, 현재는 단순 연결을 표시하는 Net만이 존재하기 때문에 
    /// 타입을 하나로 통일 하도록 한다.
    /// </summary>
    public class NetEntity : EntityPack
    {
        // 타입은 5001로 통일
        public NetEntity()
        {
            Type = 5001;
        }

        // 카피 생성자
        public NetEntity(NetEntity ne) : base(ne)
        {
            Type = ne.Type;
        }

        /// <summary>
        /// Keeps every copied value but gives the copy a new Id, so it is a separate entity from
        /// the source.
        /// </summary>
        public override EntityPack Copy()
        {
            NetEntity copy = new NetEntity(this);
            copy.Id = Generator.NewId();
            return copy;
        }
    }
}
