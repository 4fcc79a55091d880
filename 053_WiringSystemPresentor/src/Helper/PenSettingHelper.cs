/*
 * Builds highlight pens. Each method fetches a pen from GraphicsFactory under a string key, then
 * sets its color with an alpha value, its width and round start and end caps before returning it.
 * Method names give alpha, color and width in that order: HilightPen_100Red10Round is alpha 100,
 * red, width 10. Every property is assigned on each call, so the returned pen carries these
 * settings whatever was set on it before. Widths are in the drawing Graphics' units, so a scaled
 * view scales the stroke too.
 */
#region

using System.Drawing;
using System.Drawing.Drawing2D;
using ZenbeNex.View;

#endregion

namespace WiringSystem.Presentor.Helper {
  public static partial class PenSettingHelper {
    /// <summary>
    /// Fully opaque GreenYellow, 1 unit wide. FromArgb(255, color) keeps the named color's RGB and
    /// replaces only its alpha.
    /// </summary>
    public static Pen HilightPen_255GreenYellow1Round() {
      Pen pen = GraphicsFactory.GetPen("HilightPen_255GreenYellow1Round");
      pen.Color = Color.FromArgb(255, Color.GreenYellow);
      pen.Width = 1.0F;
      pen.StartCap = LineCap.Round;
      pen.EndCap = LineCap.Round;
      return pen;
    }

    /// <summary>
    /// Opaque DarkGreen, RGB 0,100,0, three units wide; its round caps add 1.5 units past each line
    /// end.
    /// </summary>
    public static Pen HilightPen_255DarkGreen3Round() {
      Pen pen = GraphicsFactory.GetPen("HilightPen_100Green3Round");
      pen.Color = Color.FromArgb(255, Color.DarkGreen);
      pen.Width = 3.0F;
      pen.StartCap = LineCap.Round;
      pen.EndCap = LineCap.Round;
      return pen;
    }

    /// <summary>
    /// Alpha 100 of 255 leaves the red about 39 percent opaque, so this 20-unit band still lets
    /// what lies under it show through.
    /// </summary>
    public static Pen HilightPen_100Red20Round() {
      Pen pen = GraphicsFactory.GetPen("HilightPen_100Red20Round");
      pen.Color = Color.FromArgb(100, Color.Red);
      pen.Width = 20.0F;
      pen.StartCap = LineCap.Round;
      pen.EndCap = LineCap.Round;
      return pen;
    }

    /// <summary>
    /// The same translucent red at half the width; HilightTool keeps this pen for its overlay.
    /// </summary>
    public static Pen HilightPen_100Red10Round() {
      Pen pen = GraphicsFactory.GetPen("HilightPen_100Red10Round");
      pen.Color = Color.FromArgb(100, Color.Red);
      pen.Width = 10.0F;
      pen.StartCap = LineCap.Round;
      pen.EndCap = LineCap.Round;
      return pen;
    }

    /// <summary>
    /// Alpha 200 is about 78 percent opaque, a stronger red than the alpha-100 pens at the same
    /// 10-unit width.
    /// </summary>
    public static Pen HilightPen_200Red10Round() {
      Pen pen = GraphicsFactory.GetPen("HilightPen_200Red10Round");
      pen.Color = Color.FromArgb(200, Color.Red);
      pen.Width = 10.0F;
      pen.StartCap = LineCap.Round;
      pen.EndCap = LineCap.Round;
      return pen;
    }

    /// <summary>
    /// The alpha-200 red narrowed to 5 units; its round ends reach 2.5 units beyond each endpoint.
    /// </summary>
    public static Pen HilightPen_200Red5Round() {
      Pen pen = GraphicsFactory.GetPen("HilightPen_200Red5Round");
      pen.Color = Color.FromArgb(200, Color.Red);
      pen.Width = 5.0F;
      pen.StartCap = LineCap.Round;
      pen.EndCap = LineCap.Round;
      return pen;
    }

    /// <summary>
    /// Solid red at width 1, the thinnest red here; at alpha 255 nothing beneath shows through.
    /// </summary>
    public static Pen HilightPen_255Red1Round() {
      Pen pen = GraphicsFactory.GetPen("HilightPen_255Red1Round");
      pen.Color = Color.FromArgb(255, Color.Red);
      pen.Width = 1.0F;
      pen.StartCap = LineCap.Round;
      pen.EndCap = LineCap.Round;
      return pen;
    }

    /// <summary>
    /// Opaque red at 5 units, one step in the 1, 5, 7, 10 series of opaque red widths.
    /// </summary>
    public static Pen HilightPen_255Red5Round() {
      Pen pen = GraphicsFactory.GetPen("HilightPen_255Red5Round");
      pen.Color = Color.FromArgb(255, Color.Red);
      pen.Width = 5.0F;
      pen.StartCap = LineCap.Round;
      pen.EndCap = LineCap.Round;
      return pen;
    }

    /// <summary>
    /// Opaque red at 7 units; each round cap lengthens the stroke by 3.5 units.
    /// </summary>
    public static Pen HilightPen_255Red7Round() {
      Pen pen = GraphicsFactory.GetPen("HilightPen_255Red7Round");
      pen.Color = Color.FromArgb(255, Color.Red);
      pen.Width = 7.0F;
      pen.StartCap = LineCap.Round;
      pen.EndCap = LineCap.Round;
      return pen;
    }

    /// <summary>
    /// Opaque red at 10 units, the same width as the alpha-100 and alpha-200 reds.
    /// </summary>
    public static Pen HilightPen_255Red10Round() {
      Pen pen = GraphicsFactory.GetPen("HilightPen_255Red10Round");
      pen.Color = Color.FromArgb(255, Color.Red);
      pen.Width = 10.0F;
      pen.StartCap = LineCap.Round;
      pen.EndCap = LineCap.Round;
      return pen;
    }

    /// <summary>
    /// Blue at alpha 90, about 35 percent opaque, and 15 units wide: the faintest blue and the only
    /// blue at this width.
    /// </summary>
    public static Pen HilightPen_90Blue15Round() {
      Pen pen = GraphicsFactory.GetPen("HilightPen_100Blue10Round");
      pen.Color = Color.FromArgb(90, Color.Blue);
      pen.Width = 15.0F;
      pen.StartCap = LineCap.Round;
      pen.EndCap = LineCap.Round;
      return pen;
    }

    /// <summary>
    /// Translucent blue at alpha 100 and 5 units; a 5-unit stroke ends 2.5 units past each
    /// endpoint.
    /// </summary>
    public static Pen HilightPen_100Blue5Round() {
      Pen pen = GraphicsFactory.GetPen("HilightPen_100Blue5Round");
      pen.Color = Color.FromArgb(100, Color.Blue);
      pen.Width = 5.0F;
      pen.StartCap = LineCap.Round;
      pen.EndCap = LineCap.Round;
      return pen;
    }

    /// <summary>
    /// Translucent blue at 10 units. Separate strokes drawn over one another compound: two layers
    /// at alpha 100 cover about 63 percent.
    /// </summary>
    public static Pen HilightPen_100Blue10Round() {
      Pen pen = GraphicsFactory.GetPen("HilightPen_100Blue10Round");
      pen.Color = Color.FromArgb(100, Color.Blue);
      pen.Width = 10.0F;
      pen.StartCap = LineCap.Round;
      pen.EndCap = LineCap.Round;
      return pen;
    }

    /// <summary>
    /// The widest translucent blue, 20 units; round caps add 10 units beyond each end.
    /// </summary>
    public static Pen HilightPen_100Blue20Round() {
      Pen pen = GraphicsFactory.GetPen("HilightPen_100Blue20Round");
      pen.Color = Color.FromArgb(100, Color.Blue);
      pen.Width = 20.0F;
      pen.StartCap = LineCap.Round;
      pen.EndCap = LineCap.Round;
      return pen;
    }

    /// <summary>
    /// Opaque blue at 7 units, so each end reaches 3.5 units past its endpoint.
    /// </summary>
    public static Pen HilightPen_255Blue7Round() {
      Pen pen = GraphicsFactory.GetPen("HilightPen_255Blue7Round");
      pen.Color = Color.FromArgb(255, Color.Blue);
      pen.Width = 7.0F;
      pen.StartCap = LineCap.Round;
      pen.EndCap = LineCap.Round;
      return pen;
    }

    /// <summary>
    /// Opaque blue at 1 unit, the thinnest blue pen.
    /// </summary>
    public static Pen HilightPen_255Blue1Round() {
      Pen pen = GraphicsFactory.GetPen("HilightPen_255Blue1Round");
      pen.Color = Color.FromArgb(255, Color.Blue);
      pen.Width = 1.0F;
      pen.StartCap = LineCap.Round;
      pen.EndCap = LineCap.Round;
      return pen;
    }

    /// <summary>
    /// Opaque blue, 5 units wide, between the 1-unit and 7-unit opaque blues.
    /// </summary>
    public static Pen HilightPen_255Blue5Round() {
      Pen pen = GraphicsFactory.GetPen("HilightPen_255Blue10Round");
      pen.Color = Color.FromArgb(255, Color.Blue);
      pen.Width = 5.0F;
      pen.StartCap = LineCap.Round;
      pen.EndCap = LineCap.Round;
      return pen;
    }

    /// <summary>
    /// Opaque blue at 10 units, the solid counterpart of the alpha-100 10-unit blue.
    /// </summary>
    public static Pen HilightPen_255Blue10Round() {
      Pen pen = GraphicsFactory.GetPen("HilightPen_255Blue10Round");
      pen.Color = Color.FromArgb(255, Color.Blue);
      pen.Width = 10.0F;
      pen.StartCap = LineCap.Round;
      pen.EndCap = LineCap.Round;
      return pen;
    }

    /// <summary>
    /// Opaque blue at 20 units, tied with the alpha-100 blue as the widest blue.
    /// </summary>
    public static Pen HilightPen_255Blue20Round() {
      Pen pen = GraphicsFactory.GetPen("HilightPen_255Blue20Round");
      pen.Color = Color.FromArgb(255, Color.Blue);
      pen.Width = 20.0F;
      pen.StartCap = LineCap.Round;
      pen.EndCap = LineCap.Round;
      return pen;
    }

    /// <summary>
    /// Translucent yellow, roughly 39 percent opaque, at 5 units.
    /// </summary>
    public static Pen HilightPen_100Yellow5Round() {
      Pen pen = GraphicsFactory.GetPen("HilightPen_100Yellow5Round");
      pen.Color = Color.FromArgb(100, Color.Yellow);
      pen.Width = 5.0F;
      pen.StartCap = LineCap.Round;
      pen.EndCap = LineCap.Round;
      return pen;
    }

    /// <summary>
    /// Translucent yellow at 10 units; round caps reach 5 units past each end.
    /// </summary>
    public static Pen HilightPen_100Yellow10Round() {
      Pen pen = GraphicsFactory.GetPen("HilightPen_100Yellow10Round");
      pen.Color = Color.FromArgb(100, Color.Yellow);
      pen.Width = 10.0F;
      pen.StartCap = LineCap.Round;
      pen.EndCap = LineCap.Round;
      return pen;
    }

    /// <summary>
    /// Opaque yellow, RGB 255,255,0, at 3 units, the narrowest yellow.
    /// </summary>
    public static Pen HilightPen_255Yellow3Round() {
      Pen pen = GraphicsFactory.GetPen("HilightPen_255Yellow3Round");
      pen.Color = Color.FromArgb(255, Color.Yellow);
      pen.Width = 3.0F;
      pen.StartCap = LineCap.Round;
      pen.EndCap = LineCap.Round;
      return pen;
    }

    /// <summary>
    /// Opaque yellow at 5 units.
    /// </summary>
    public static Pen HilightPen_255Yellow5Round() {
      Pen pen = GraphicsFactory.GetPen("HilightPen_255Yellow5Round");
      pen.Color = Color.FromArgb(255, Color.Yellow);
      pen.Width = 5.0F;
      pen.StartCap = LineCap.Round;
      pen.EndCap = LineCap.Round;
      return pen;
    }

    /// <summary>
    /// Opaque yellow at 7 units.
    /// </summary>
    public static Pen HilightPen_255Yellow7Round() {
      Pen pen = GraphicsFactory.GetPen("HilightPen_255Yellow7Round");
      pen.Color = Color.FromArgb(255, Color.Yellow);
      pen.Width = 7.0F;
      pen.StartCap = LineCap.Round;
      pen.EndCap = LineCap.Round;
      return pen;
    }

    /// <summary>
    /// Opaque yellow at 10 units, the solid match for the alpha-100 10-unit yellow.
    /// </summary>
    public static Pen HilightPen_255Yellow10Round() {
      Pen pen = GraphicsFactory.GetPen("HilightPen_255Yellow10Round");
      pen.Color = Color.FromArgb(255, Color.Yellow);
      pen.Width = 10.0F;
      pen.StartCap = LineCap.Round;
      pen.EndCap = LineCap.Round;
      return pen;
    }

    /// <summary>
    /// Opaque yellow at 20 units; the two round caps together lengthen any segment by 20 units.
    /// </summary>
    public static Pen HilightPen_255Yellow20Round() {
      Pen pen = GraphicsFactory.GetPen("HilightPen_255Yellow20Round");
      pen.Color = Color.FromArgb(255, Color.Yellow);
      pen.Width = 20.0F;
      pen.StartCap = LineCap.Round;
      pen.EndCap = LineCap.Round;
      return pen;
    }

    /// <summary>
    /// Translucent orange, RGB 255,165,0 at alpha 100, 10 units wide.
    /// </summary>
    public static Pen HilightPen_100Orange10Round() {
      Pen pen = GraphicsFactory.GetPen("HilightPen_100Orange10Round");
      pen.Color = Color.FromArgb(100, Color.Orange);
      pen.Width = 10.0F;
      pen.StartCap = LineCap.Round;
      pen.EndCap = LineCap.Round;
      return pen;
    }

    /// <summary>
    /// Opaque orange at 10 units.
    /// </summary>
    public static Pen HilightPen_255Orange10Round() {
      Pen pen = GraphicsFactory.GetPen("HilightPen_255Orange10Round");
      pen.Color = Color.FromArgb(255, Color.Orange);
      pen.Width = 10.0F;
      pen.StartCap = LineCap.Round;
      pen.EndCap = LineCap.Round;
      return pen;
    }

    /// <summary>
    /// Translucent orange at 5 units.
    /// </summary>
    public static Pen HilightPen_100Orange5Round() {
      Pen pen = GraphicsFactory.GetPen("HilightPen_100Orange5Round");
      pen.Color = Color.FromArgb(100, Color.Orange);
      pen.Width = 5.0F;
      pen.StartCap = LineCap.Round;
      pen.EndCap = LineCap.Round;
      return pen;
    }

    /// <summary>
    /// Opaque orange at 5 units, half the width of the other opaque orange.
    /// </summary>
    public static Pen HilightPen_255Orange5Round() {
      Pen pen = GraphicsFactory.GetPen("HilightPen_255Orange10Round");
      pen.Color = Color.FromArgb(255, Color.Orange);
      pen.Width = 5.0F;
      pen.StartCap = LineCap.Round;
      pen.EndCap = LineCap.Round;
      return pen;
    }

    /// <summary>
    /// Color.Green is the darker 0,128,0, not Lime's 0,255,0; this one is translucent at 10 units.
    /// </summary>
    public static Pen HilightPen_100Green10Round() {
      Pen pen = GraphicsFactory.GetPen("HilightPen_100Green10Round");
      pen.Color = Color.FromArgb(100, Color.Green);
      pen.Width = 10.0F;
      pen.StartCap = LineCap.Round;
      pen.EndCap = LineCap.Round;
      return pen;
    }

    /// <summary>
    /// Opaque 0,128,0 green at 10 units.
    /// </summary>
    public static Pen HilightPen_255Green10Round() {
      Pen pen = GraphicsFactory.GetPen("HilightPen_255Green10Round");
      pen.Color = Color.FromArgb(255, Color.Green);
      pen.Width = 10.0F;
      pen.StartCap = LineCap.Round;
      pen.EndCap = LineCap.Round;
      return pen;
    }

    /// <summary>
    /// Translucent green at 5 units.
    /// </summary>
    public static Pen HilightPen_100Green5Round() {
      Pen pen = GraphicsFactory.GetPen("HilightPen_100Green5Round");
      pen.Color = Color.FromArgb(100, Color.Green);
      pen.Width = 5.0F;
      pen.StartCap = LineCap.Round;
      pen.EndCap = LineCap.Round;
      return pen;
    }

    /// <summary>
    /// Opaque green at 5 units.
    /// </summary>
    public static Pen HilightPen_255Green5Round() {
      Pen pen = GraphicsFactory.GetPen("HilightPen_255Green10Round");
      pen.Color = Color.FromArgb(255, Color.Green);
      pen.Width = 5.0F;
      pen.StartCap = LineCap.Round;
      pen.EndCap = LineCap.Round;
      return pen;
    }

    /// <summary>
    /// YellowGreen, RGB 154,205,50, at alpha 100 and 5 units; it is a different color from the
    /// GreenYellow pen above.
    /// </summary>
    public static Pen HilightPen_100YellowGreen5Round() {
      Pen pen = GraphicsFactory.GetPen("HilightPen_100YellowGreen5Round");
      pen.Color = Color.FromArgb(100, Color.YellowGreen);
      pen.Width = 5.0F;
      pen.StartCap = LineCap.Round;
      pen.EndCap = LineCap.Round;
      return pen;
    }

    /// <summary>
    /// Translucent YellowGreen at 10 units.
    /// </summary>
    public static Pen HilightPen_100YellowGreen10Round() {
      Pen pen = GraphicsFactory.GetPen("HilightPen_100YellowGreen10Round");
      pen.Color = Color.FromArgb(100, Color.YellowGreen);
      pen.Width = 10.0F;
      pen.StartCap = LineCap.Round;
      pen.EndCap = LineCap.Round;
      return pen;
    }

    /// <summary>
    /// YellowGreen at alpha 200, about 78 percent opaque, 10 units wide.
    /// </summary>
    public static Pen HilightPen_200YellowGreen10Round() {
      Pen pen = GraphicsFactory.GetPen("HilightPen_200YellowGreen10Round");
      pen.Color = Color.FromArgb(200, Color.YellowGreen);
      pen.Width = 10.0F;
      pen.StartCap = LineCap.Round;
      pen.EndCap = LineCap.Round;
      return pen;
    }

    /// <summary>
    /// The same alpha-200 YellowGreen doubled to 20 units.
    /// </summary>
    public static Pen HilightPen_200YellowGreen20Round() {
      Pen pen = GraphicsFactory.GetPen("HilightPen_200YellowGreen20Round");
      pen.Color = Color.FromArgb(200, Color.YellowGreen);
      pen.Width = 20.0F;
      pen.StartCap = LineCap.Round;
      pen.EndCap = LineCap.Round;
      return pen;
    }

    /// <summary>
    /// Opaque YellowGreen at 5 units.
    /// </summary>
    public static Pen HilightPen_255YellowGreen5Round() {
      Pen pen = GraphicsFactory.GetPen("HilightPen_255YellowGreen5Round");
      pen.Color = Color.FromArgb(255, Color.YellowGreen);
      pen.Width = 5.0F;
      pen.StartCap = LineCap.Round;
      pen.EndCap = LineCap.Round;
      return pen;
    }

    /// <summary>
    /// Opaque YellowGreen at 7 units.
    /// </summary>
    public static Pen HilightPen_255YellowGreen7Round() {
      Pen pen = GraphicsFactory.GetPen("HilightPen_255YellowGreen7Round");
      pen.Color = Color.FromArgb(255, Color.YellowGreen);
      pen.Width = 7.0F;
      pen.StartCap = LineCap.Round;
      pen.EndCap = LineCap.Round;
      return pen;
    }

    /// <summary>
    /// Opaque YellowGreen at 10 units.
    /// </summary>
    public static Pen HilightPen_255YellowGreen10Round() {
      Pen pen = GraphicsFactory.GetPen("HilightPen_255YellowGreen10Round");
      pen.Color = Color.FromArgb(255, Color.YellowGreen);
      pen.Width = 10.0F;
      pen.StartCap = LineCap.Round;
      pen.EndCap = LineCap.Round;
      return pen;
    }

    /// <summary>
    /// Lime, full-intensity 0,255,0, translucent at alpha 100 and 10 units.
    /// </summary>
    public static Pen HilightPen_100Lime10Round() {
      Pen pen = GraphicsFactory.GetPen("HilightPen_100Lime10Round");
      pen.Color = Color.FromArgb(100, Color.Lime);
      pen.Width = 10.0F;
      pen.StartCap = LineCap.Round;
      pen.EndCap = LineCap.Round;
      return pen;
    }

    /// <summary>
    /// Lime at alpha 90, about 35 percent opaque, 15 units wide; with the alpha-90 blue, this is
    /// the lowest alpha in this class.
    /// </summary>
    public static Pen HilightPen_90Lime15Round() {
      Pen pen = GraphicsFactory.GetPen("HilightPen_90Lime15Round");
      pen.Color = Color.FromArgb(90, Color.Lime);
      pen.Width = 15.0F;
      pen.StartCap = LineCap.Round;
      pen.EndCap = LineCap.Round;
      return pen;
    }

    /// <summary>
    /// Opaque lime at 3 units, the narrowest lime.
    /// </summary>
    public static Pen HilightPen_255Lime3Round() {
      Pen pen = GraphicsFactory.GetPen("HilightPen_255Lime3Round");
      pen.Color = Color.FromArgb(255, Color.Lime);
      pen.Width = 3.0F;
      pen.StartCap = LineCap.Round;
      pen.EndCap = LineCap.Round;
      return pen;
    }

    /// <summary>
    /// Opaque lime at 5 units.
    /// </summary>
    public static Pen HilightPen_255Lime5Round() {
      Pen pen = GraphicsFactory.GetPen("HilightPen_255Lime5Round");
      pen.Color = Color.FromArgb(255, Color.Lime);
      pen.Width = 5.0F;
      pen.StartCap = LineCap.Round;
      pen.EndCap = LineCap.Round;
      return pen;
    }

    /// <summary>
    /// Opaque lime at 7 units.
    /// </summary>
    public static Pen HilightPen_255Lime7Round() {
      Pen pen = GraphicsFactory.GetPen("HilightPen_255Lime7Round");
      pen.Color = Color.FromArgb(255, Color.Lime);
      pen.Width = 7.0F;
      pen.StartCap = LineCap.Round;
      pen.EndCap = LineCap.Round;
      return pen;
    }

    /// <summary>
    /// Opaque lime at 10 units.
    /// </summary>
    public static Pen HilightPen_255Lime10Round() {
      Pen pen = GraphicsFactory.GetPen("HilightPen_255Lime10Round");
      pen.Color = Color.FromArgb(255, Color.Lime);
      pen.Width = 10.0F;
      pen.StartCap = LineCap.Round;
      pen.EndCap = LineCap.Round;
      return pen;
    }

    /// <summary>
    /// Opaque lime at 15 units, the same width as the alpha-90 lime but solid.
    /// </summary>
    public static Pen HilightPen_255Lime15Round() {
      Pen pen = GraphicsFactory.GetPen("HilightPen_255Lime15Round");
      pen.Color = Color.FromArgb(255, Color.Lime);
      pen.Width = 15.0F;
      pen.StartCap = LineCap.Round;
      pen.EndCap = LineCap.Round;
      return pen;
    }

    /// <summary>
    /// Opaque lime at 20 units.
    /// </summary>
    public static Pen HilightPen_255Lime20Round() {
      Pen pen = GraphicsFactory.GetPen("HilightPen_255Lime20Round");
      pen.Color = Color.FromArgb(255, Color.Lime);
      pen.Width = 20.0F;
      pen.StartCap = LineCap.Round;
      pen.EndCap = LineCap.Round;
      return pen;
    }

    /// <summary>
    /// Opaque lime at 25 units, the widest pen in this class; its round caps reach 12.5 units past
    /// each end.
    /// </summary>
    public static Pen HilightPen_255Lime25Round() {
      Pen pen = GraphicsFactory.GetPen("HilightPen_255Lime25Round");
      pen.Color = Color.FromArgb(255, Color.Lime);
      pen.Width = 25.0F;
      pen.StartCap = LineCap.Round;
      pen.EndCap = LineCap.Round;
      return pen;
    }

    /// <summary>
    /// Translucent purple, RGB 128,0,128, at 10 units.
    /// </summary>
    public static Pen HilightPen_100Purple10Round() {
      Pen pen = GraphicsFactory.GetPen("HilightPen_100Purple10Round");
      pen.Color = Color.FromArgb(100, Color.Purple);
      pen.Width = 10.0F;
      pen.StartCap = LineCap.Round;
      pen.EndCap = LineCap.Round;
      return pen;
    }

    /// <summary>
    /// Opaque purple at 10 units.
    /// </summary>
    public static Pen HilightPen_255Purple10Round() {
      Pen pen = GraphicsFactory.GetPen("HilightPen_255Purple10Round");
      pen.Color = Color.FromArgb(255, Color.Purple);
      pen.Width = 10.0F;
      pen.StartCap = LineCap.Round;
      pen.EndCap = LineCap.Round;
      return pen;
    }

    /// <summary>
    /// Opaque purple at 5 units.
    /// </summary>
    public static Pen HilightPen_255Purple5Round() {
      Pen pen = GraphicsFactory.GetPen("HilightPen_255Purple5Round");
      pen.Color = Color.FromArgb(255, Color.Purple);
      pen.Width = 5.0F;
      pen.StartCap = LineCap.Round;
      pen.EndCap = LineCap.Round;
      return pen;
    }

    /// <summary>
    /// Opaque mid gray, RGB 128,128,128, at 10 units.
    /// </summary>
    public static Pen HilightPen_255Gray10Round() {
      Pen pen = GraphicsFactory.GetPen("HilightPen_255Gray10Round");
      pen.Color = Color.FromArgb(255, Color.Gray);
      pen.Width = 10.0F;
      pen.StartCap = LineCap.Round;
      pen.EndCap = LineCap.Round;
      return pen;
    }

    /// <summary>
    /// Opaque gray at 5 units.
    /// </summary>
    public static Pen HilightPen_255Gray5Round() {
      Pen pen = GraphicsFactory.GetPen("HilightPen_255Gray5Round");
      pen.Color = Color.FromArgb(255, Color.Gray);
      pen.Width = 5.0F;
      pen.StartCap = LineCap.Round;
      pen.EndCap = LineCap.Round;
      return pen;
    }

    /// <summary>
    /// Opaque LightGray, RGB 211,211,211, at 5 units, a paler stroke than the Gray pens.
    /// </summary>
    public static Pen HilightPen_255LightGray5Round() {
      Pen pen = GraphicsFactory.GetPen("HilightPen_255LightGray5Round");
      pen.Color = Color.FromArgb(255, Color.LightGray);
      pen.Width = 5.0F;
      pen.StartCap = LineCap.Round;
      pen.EndCap = LineCap.Round;
      return pen;
    }
  }
}
