/*
 * Integer type codes for circuit objects, matched by FindSettings.SystemVariableConvertor(int) to
 * choose a SystemVariables value. Every constant here is distinct, which that switch needs in
 * order to compile, so a new code must not reuse an existing value. The class has no access
 * modifier and is therefore internal to this assembly.
 */
namespace CircuitDesignPackage.Setting
{
  class ObjectNames
  {
    public const int A_Wire = 5003;
    public const int A_Net = 5001;
    public const int A_Device = 2000;
    public const int A_Socket = 2001;
    public const int A_Pin = 1000;
    public const int A_Segment = -6999;
    public const int A_Plug = 3002;
    public const int A_Jack = 3003;
    public const int A_Connector = -8000;
    public const int A_ConnectorPart = 3000;
    public const int A_Clip = -7998;
    public const int A_Jig = -7997;
    public const int A_Terminal = -7996;
    public const int A_Ferrule = -7995;
    public const int A_Tube = -9000;
    public const int A_Grommet = -8999;
    public const int A_Protector = -8998;
    public const int A_Sleeving = -8997;
    public const int A_Spiralwrap = -8996;
    public const int A_Indicator = 6005;
    public const int A_IndicatorShield = 6002;
    public const int A_IndicatorTwist = 6003;
    public const int A_IndicatorCoax = 6001;
    public const int A_Tape = -8995;
    public const int A_SplitSplice = 4001;
    public const int A_CenterstripSplice = 4002;
  }
}
