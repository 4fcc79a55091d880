// Written from its caller (051 DesignRuleCheck/Check/CustomChecker) because no file of the tree
// holds it: the object kinds the design rule checks compare ObjectInfo.RealType with. RealType is the
// entity's Type code (ReportFindHelper: a wire's 5003, a connector's SubType), and these names carry
// the code they stand for; a centre strip is a splice (its schematic kind tells it apart).
namespace CircuitDesignPackage
{
    public static class CircuitDesignGlobal
    {
        /// <summary>
        /// Type codes of the checked objects.
        /// </summary>
        public static class ObjectType
        {
            public const EntityType DestructivePlugwire3002 = EntityType.Plug;
            public const EntityType Plugwire3003 = EntityType.Jack;
            public const EntityType Connwire5003 = EntityType.Wire;
            public const EntityType Centerstrip = EntityType.Splice;
        }
    }
}
