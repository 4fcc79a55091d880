/*
 * Padding and separator strings; a digit suffix gives the repeat count, for example 스페이스5 holds
 * five spaces.
 */
namespace CircuitDesignPackage.Data
{
   public class SpaceCol
    {
        public const string 스페이스 = " ";
        public const string 스페이스2 = "  ";
        public const string 스페이스5 = "     ";
        public const string 하이픈 = "-";
        public const string 언더스코어 = "_";
        public const string 언더스코어5 = "_____";
    }
}
