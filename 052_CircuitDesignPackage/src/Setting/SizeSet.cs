using Lemonade;
using System.Collections.Generic;

namespace CircuitDesignPackage.Setting
{
  /// <summary>
  /// Holds text size sets keyed by name.
  /// </summary>
  public class SizeSet
  {
    public SizeSet()
    {
      TextSizeSets = new Dictionary<string, TextSizeSet>();
    }
    public Dictionary<string, TextSizeSet> TextSizeSets { get; set; }
  }

  /// <summary>
  /// Name text sizes keyed by style key. The copy constructor copies them into a fresh dictionary.
  /// </summary>
  public class TextSizeSet
  {
    public TextSizeSet()
    {
      NameTextSizes = new Dictionary<string, double>();
    }
    public TextSizeSet(TextSizeSet tss):this()
    {      
      DictionaryUtil.Copy(tss.NameTextSizes, NameTextSizes);
    }
    public Dictionary<string, double> NameTextSizes { get; set; }
  }

  public class TextDecoration
  {
    public TextDecoration()
    {
      FontName = "Arial";
      Style = 0;
    }

    public TextDecoration(TextDecoration td)
    {
      FontName = td.FontName;
      Style = td.Style;
    }
    
    public string FontName { get; set; }
    public int Style { get; set; }
  }
}
