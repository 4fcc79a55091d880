/*
 * Lists the line-thickness choices as display strings: "Default" followed by values from 0.2 to 5.
 */
namespace CircuitDesignPresentor.Gui.Print.Etc
{
    public class EnumType
    {
        public EnumType() { }
        public static string[] Thickness = new string[]
        {
                "Default","0.2","0.4","0.6","0.8","1",
                "1.2","1.4","1.6","1.8","2","3","4","5"
        };

    }
}
