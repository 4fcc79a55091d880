/*
 * Offers Println overloads shaped like console-style calls, but every body is empty, so callers
 * such as MouseHoverDetector's exception handlers produce no output.
 */
namespace ZenbeNex
{
    public static class WriteLineWrapper
    {
        public static void Println(string format, params object[] args)
        {
        }

        public static void Println(object value)
        {
        }

        public static void Println(string message)
        {
        }

        public static void Println(object value, string category)
        {
        }

        public static void Println(string message, string category)
        {
        }
    }
}
