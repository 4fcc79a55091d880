/*
 * Holds a circuit ID paired with an annotation ID; an instance can be built from both values, from
 * another CircuitInfo whose two strings it takes over, or empty.
 */
using WiringSystem.Model.Foundation;

namespace WiringSystem.Model.PartAssignments
{
  public class CircuitInfo : IAnnotationReference
  {
    /// <summary>初期化を行った時の処理を実行するためのコンストラクタです</summary>
    public CircuitInfo(string circuitId, string annotationId)
    {
      CircuitId = circuitId;
      AnnotationId = annotationId;
    }

    /// <summary>正しい回路情報クラスの生成：コピーコンストラクタの様に動作します</summary>
    public CircuitInfo(CircuitInfo ci)
      : this(ci.CircuitId, ci.AnnotationId)
    {
    }

    /// <summary>情報は空白で初期化します</summary>
    public CircuitInfo()
    {
      // Both IDs start as empty strings, so string methods can be called on them before any value
      // is set.
      CircuitId = "";
      AnnotationId = "";
    }
    // <summary>回路ID</summary>
    public string CircuitId { get; set; }

    /// <summary>アノテーションID</summary>
    public string AnnotationId { get; set; }

  }
}
