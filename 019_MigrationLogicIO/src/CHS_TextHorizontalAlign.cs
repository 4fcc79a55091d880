/*
 * Horizontal text alignment; the default value is Left, not NotDefine.
 */
namespace Migration.Logic.IO {
    public enum CHS_TextHorizontalAlign {
        Left,
        Middle,
        Right,
        NotDefine,
    }
}
