// using Lemonade.GuiLabs.Undo; (no file declares this namespace)
// using Lemonade.Mathmatics.Geometry; (no file declares this namespace)
using ZenbeNex.View;
using Newtonsoft.Json;

namespace ZenbeNex
{
  /// <summary>
  /// With opt-in serialization, Json.NET writes only members explicitly marked as JSON properties,
  /// so anything unmarked in this class stays out of the output.
  /// </summary>
  [JsonObject(MemberSerialization.OptIn)]
  public class DefaultLayer : Layer
  {
    public DefaultLayer(IView view, string name, bool canEdit)
      : base(view, name, canEdit)
    {
    }

    public DefaultLayer(IView view)
      : base(view, "", true)
    {
    }

    /// <summary>
    /// Copy builds its result through this view-less constructor, so a copied layer starts with no
    /// view attached.
    /// </summary>
    public DefaultLayer()
      : base(null, "", true)
    {
    }

    public DefaultLayer Copy()
    {
      DefaultLayer ret = new DefaultLayer();
      ret.Name = this.Name;
      ret.CanEditFigure = this.CanEditFigure;
      ret.CanVisible = this.CanVisible;
      var retfigures = ret.FigureList;
      foreach(var f in m_figures)
      {
        // UniqueName, Category and Tag are assigned after Copy so each new figure carries the same
        // values as its source.
        var newf = f.Copy();
        newf.UniqueName = f.UniqueName;
        newf.Category = f.Category;
        newf.Tag = f.Tag;
        retfigures.Add(newf);
      }

      return ret;
    }    
  }
}
