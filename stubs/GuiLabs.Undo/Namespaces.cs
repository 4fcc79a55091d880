// Stand-in for GuiLabs.Undo (not the real library): placeholder types so that the namespaces the project names in using directives exist; no type of them is used.
namespace GuiLabs.Undo.Action
{
    internal static class NamespacePlaceholder
    {
    }
}

namespace GuiLabs.Undo.MoveToolSupport
{
    internal static class NamespacePlaceholder
    {
    }
}

namespace GuiLabs.Utils
{
    internal static class NamespacePlaceholder
    {
    }
}

namespace GuiLabs.Canvas
{
    internal static class NamespacePlaceholder
    {
    }
}

namespace GuiLabs.Canvas.Controls
{
    internal static class NamespacePlaceholder
    {
    }
}

namespace GuiLabs.Canvas.Events
{
    internal static class NamespacePlaceholder
    {
    }
}

namespace GuiLabs.Canvas.Renderer
{
    internal static class NamespacePlaceholder
    {
    }
}
