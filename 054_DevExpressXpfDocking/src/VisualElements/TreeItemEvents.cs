/*
 * Declares a hot-item-changed handler delegate and a tab header contract with read-only arrange
 * bounds.
 */
using System; using DevExpress.Utils;
namespace DevExpress.Xpf.Docking.VisualElements {
	public delegate void HotItemChangedEventHandler(object sender, HotItemChangedEventArgs e);
	/// <summary>
	/// Implementers build an ITabHeaderInfo for a given size and accept one through Apply.
	/// </summary>
	public interface ITabHeader {
		DevExpress.Xpf.Layout.Core.ITabHeaderInfo CreateInfo(System.Windows.Size size);
		void Apply(DevExpress.Xpf.Layout.Core.ITabHeaderInfo info);
		System.Windows.Rect ArrangeRect{ get;}
	}
}
