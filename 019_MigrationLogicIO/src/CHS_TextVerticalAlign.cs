/*
 * Vertical text alignment; the default value is Top, not NotDefine.
 */
namespace Migration.Logic.IO {
    public enum CHS_TextVerticalAlign {
        Top,
        Center,
        Bottom,
        NotDefine,
    }
}
