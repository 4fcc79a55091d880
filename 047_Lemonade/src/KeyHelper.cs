using System.Windows.Forms;

namespace Lemonade
{
    public class KeyHelper
    {
        private KeyHelper() { }

        /// <summary>
        /// Control 키가 눌러져 있는지 여부를 판단합니다.
        /// </summary>
        public static bool IsControlKeyDown()
        {
            // Masking with the modifier flag leaves either zero or the flag's own nonzero value,
            // which IsKeyDown tests.
            return IsKeyDown((int)(Control.ModifierKeys & Keys.Control));
        }

        /// <summary>
        /// Shift 키가 눌러져 있는지 여부를 판단합니다.
        /// </summary>
        public static bool IsShiftKeyDown()
        {
            return IsKeyDown((int)(Control.ModifierKeys & Keys.Shift));
        }

        /// <summary>
        /// Alt키가 눌러져 있는지 여부를 판단합니다.
        /// </summary>
        public static bool IsAltKeyDown()
        {
            return IsKeyDown((int)(Control.ModifierKeys & Keys.Alt));
        }

        public static bool IsKeyDown(int keyCode)
        {
            // Any positive value counts as pressed; zero or negative counts as not pressed.
            if (keyCode > 0)
                return true;
            return false;
        }
    }
}
