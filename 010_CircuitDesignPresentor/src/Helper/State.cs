namespace CircuitDesignPresentor.Helper
{
    /// <summary>
    /// Cmigit의 심볼값 속성은 단말수(pin)를 의미하는 숫자가 있는 수식이다.
    /// 이때의 pin수를 구할려면 수식의 값을 구해야 하므로 pin수의 식을 계산할 필요가 있다.
    /// operator와 operand가 배치되면 연산이 가능한데
    /// operator의 앞뒤 또한 operand가 있어야 한다.
    /// 15+5 ==> operator +, operand 15, 5
    /// operand의 종류는 숫자가 들어간 문자열과 숫자가 들어가지 않은 문자열이다.
    /// 숫자가 들어간 문자열은 각 문자를 순차적으로 숫자로 valuation 하여 구할 수 있다.
    /// 숫자가 들어가지 않은 문자열은 나머지로 AttributeValueInfo 집합에서 이름으로 값을 찾는다.
    /// 심볼값 속성에 사용되는 operator는 +, -, *, /, ^, log가 필요하다.
    /// 또한 계산의 순서를 역전할 수 있는 ()도 필요하다.
    /// "4*2^3" ==> ^가 먼저 계산 ==> 4*(2^3) ==> 4*8 ==> 32
    /// ()는 이항 연산에서 앞쪽 피연산자 뒤의 )은 가로는 쉽지만 세로보기가 어렵다는 것이다.
    /// operator 등록과 operand등록시 입력하는 상태의 연관은 다음과 같다.
    /// * operator 다음에는 unaryoperator, operand만 가능하다.
    /// * unaryoperator 다음에는 unaryoperator, operand만 가능하다.
    /// * operand 다음에는 operator만 가능하다.
    /// * operator, unaryoperator, operand등 모두 가능하지 않는 것은 불가능 하다.
    /// </summary>
    public enum State
    {
        /// <summary>
        /// Parser input state: after an operator only a unary operator or operand may follow, and
        /// after an operand only an operator may follow.
        /// </summary>
        None,
        Operand,
        Operator,
        UnaryOperator,
    }
}
