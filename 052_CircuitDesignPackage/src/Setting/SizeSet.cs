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
#if DUPLICATE_COPY // TextSizeSet builds from 009_CircuitDesignPackage/src/Setting/TextSizeSet.cs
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
#endif

#if DUPLICATE_COPY // TextDecoration builds from 009_CircuitDesignPackage/src/Setting/GridSetting.cs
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
#endif
}
