// Stand-in for the Telerik controls' routed events and drag and drop manager.
namespace Telerik.Windows
{
    using System.Runtime.CompilerServices;
    using System.Windows;
    using Telerik.Windows.Controls.DragDrop;

    public sealed class RoutedEvent
    {
    }

    public static class RoutedEventExtensions
    {
        private static readonly ConditionalWeakTable<UIElement, List<(RoutedEvent Event, Delegate Handler, bool HandledEventsToo)>> Handlers = new();

        public static void AddHandler(this UIElement element, RoutedEvent routedEvent, Delegate handler, bool handledEventsToo)
        {
            Handlers.GetOrCreateValue(element).Add((routedEvent, handler, handledEventsToo));
        }

        /// <summary>
        /// Runs the element's handlers of the event; once the event is handled, only those added with handledEventsToo.
        /// </summary>
        internal static void RaiseEvent(this UIElement element, RoutedEvent routedEvent, DragDropQueryEventArgs e)
        {
            // Runs only this element's own handlers; Telerik's routed events also bubble up to the
            // element's ancestors.
            foreach (var handler in Handlers.GetOrCreateValue(element).Where(h => h.Event == routedEvent && (h.HandledEventsToo || !e.Handled)))
            {
                ((EventHandler<DragDropQueryEventArgs>)handler.Handler)(element, e);
            }
        }
    }
}

namespace Telerik.Windows.Controls.DragDrop
{
    public static class RadDragAndDropManager
    {
        public static readonly RoutedEvent DragQueryEvent = new RoutedEvent();

        public static readonly RoutedEvent DropQueryEvent = new RoutedEvent();

        /// <summary>
        /// The drag in progress.
        /// </summary>
        public static DragDropOptions Options { get; internal set; }
    }

    public sealed class DragDropOptions
    {
        public object Source { get; internal set; }

        public object Destination { get; internal set; }

        public object DragCue { get; internal set; }
    }

    public class DragDropQueryEventArgs : EventArgs
    {
        public DragDropQueryEventArgs(DragDropOptions options)
        {
            this.Options = options;
        }

        public DragDropOptions Options { get; }

        public bool QueryResult { get; set; }

        public bool Handled { get; set; }
    }
}

namespace Telerik.Windows.Controls.TreeView
{
    using System.Windows;

    public class TreeViewDragCue
    {
        public Visibility DragTooltipVisibility { get; set; }
    }
}
