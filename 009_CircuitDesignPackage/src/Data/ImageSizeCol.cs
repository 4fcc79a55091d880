/*
 * Four image size values as plain ints, rising from 8 to 48.
 */
namespace CircuitDesignPackage.Data
{
    public class ImageSizeCol
    {
        public const int SizeOf8 = 8;
        public const int SizeOf16 = 16;
        public const int SizeOf32 = 32;
        public const int SizeOf48 = 48;
    }
}
