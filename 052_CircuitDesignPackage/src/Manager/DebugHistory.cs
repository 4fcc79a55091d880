using System;
using System.Reflection;
using CircuitDesignPackage.Document;
// using CircuitDesignPackage.Geometry; (no file declares this namespace)

namespace CircuitDesignPackage.Manager
{
    /// <summary>
    /// Debug helper that dumps instance fields to the console.
    /// </summary>
    public class DebugHistory
    {
        public DebugHistory()
        {

        }

        /// <summary>
        /// Class field print
        /// </summary>
        /// <param name="obj"></param>
        public static void PrintAllFields(object obj)
        {
            Type itemType = obj.GetType(); //이걸 사용해서 해당 객체의 type을 긁어냅니다.

            //이건 특정 타입의, "모든 필드" 정보들을 알아내는 코드입니다. 
            //모든 필드가 들어있는 배열을 리턴합니다 .(타입이 이것이니까 FieldInfo[] 형태로 리턴합니다.)
            FieldInfo[] fi = itemType.GetFields(BindingFlags.Public
                                                | BindingFlags.NonPublic
                                                | BindingFlags.Instance);

            foreach (FieldInfo f in fi)
            {
                object s = f.GetValue(obj); //해당 인서턴스의 특정 필드의 value를 반환합니다.
                Console.WriteLine(string.Format("{0} = {1}", f.Name, s));
            }
            Console.WriteLine("\n");
        }
    }
}
