// Stand-in for the Telerik tree view: items made from the bound data through the item templates, and a drag of one
// item onto another that moves its data item between the bound collections.
namespace Telerik.Windows.Controls
{
    using System.Collections;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Data;
    using Telerik.Windows.Controls.DragDrop;
    using Telerik.Windows.Controls.TreeView;

    public delegate void RadTreeViewDragEndedEventHandler(object sender, RadTreeViewDragEndedEventArgs e);

    public delegate void DragOverTreeEventHandler(object sender, DragOverTreeEventArgs e);

    public enum DropPosition
    {
        Before,
        After,
        Inside,
    }

    public class DragOverTreeEventArgs : EventArgs
    {
        public DragOverTreeEventArgs(RadTreeViewItem targetDropItem, DropPosition dropPosition)
        {
            this.TargetDropItem = targetDropItem;
            this.DropPosition = dropPosition;
        }

        public RadTreeViewItem TargetDropItem { get; }

        public DropPosition DropPosition { get; }
    }

    public class RadTreeViewDragEndedEventArgs : DragOverTreeEventArgs
    {
        public RadTreeViewDragEndedEventArgs(RadTreeViewItem targetDropItem, DropPosition dropPosition)
            : base(targetDropItem, dropPosition)
        {
        }

        public bool Handled { get; set; }
    }

    public class HierarchicalDataTemplate : DataTemplate
    {
        public Binding ItemsSource { get; set; }

        public DataTemplate ItemTemplate { get; set; }
    }

    public class RadTreeView : FrameworkElement
    {
        private IEnumerable itemsSource;

        public IEnumerable ItemsSource
        {
            get { return (IEnumerable)this.ReadValue(nameof(this.ItemsSource), this.itemsSource); }
            set { this.itemsSource = value; }
        }

        public DataTemplate ItemTemplate { get; set; }

        public bool IsDragDropEnabled { get; set; }

        /// <summary>
        /// The items as the tree shows them now, made from the bound data when read.
        /// </summary>
        public IList<RadTreeViewItem> Items
        {
            get { return RadTreeViewItem.Create(this.ItemsSource, this.ItemTemplate); }
        }

        public event RadTreeViewDragEndedEventHandler PreviewDragEnded;

        public event DragOverTreeEventHandler DragOverTree;

        /// <summary>
        /// Drags the source item onto the target item, or onto the tree's empty area when the target is null, and
        /// tells what the tree did.
        /// </summary>
        public string Drag(RadTreeViewItem source, RadTreeViewItem target, DropPosition position)
        {
            if (!this.IsDragDropEnabled)
            {
                return "refused: drag and drop is not enabled";
            }
            var cue = new TreeViewDragCue();
            var options = RadDragAndDropManager.Options = new DragDropOptions { Source = source, Destination = (object)target ?? this, DragCue = cue };
            if (!this.Query(RadDragAndDropManager.DragQueryEvent, options))
            {
                return "refused: the drag";
            }
            if (target != null)
            {
                this.DragOverTree?.Invoke(this, new DragOverTreeEventArgs(target, position));
            }
            var tooltip = "; drag tooltip " + cue.DragTooltipVisibility;
            if (!this.Query(RadDragAndDropManager.DropQueryEvent, options))
            {
                return "refused: the drop" + tooltip;
            }
            var ended = new RadTreeViewDragEndedEventArgs(target, position);
            this.PreviewDragEnded?.Invoke(this, ended);
            var into = position == DropPosition.Inside ? target.Children : target.Owner;
            if (ended.Handled || into == null)
            {
                return "stopped" + tooltip;
            }
            source.Owner.Remove(source.Item);
            into.Insert(position == DropPosition.Inside ? into.Count : into.IndexOf(target.Item) + (position == DropPosition.After ? 1 : 0), source.Item);
            return "moved" + tooltip;
        }

        /// <summary>
        /// The tree answers the query itself and marks it handled, so only handlers added with handledEventsToo run.
        /// </summary>
        private bool Query(RoutedEvent routedEvent, DragDropOptions options)
        {
            var e = new DragDropQueryEventArgs(options) { QueryResult = true, Handled = true };
            this.RaiseEvent(routedEvent, e);
            return e.QueryResult;
        }
    }

    public class RadTreeViewItem
    {
        private readonly DataTemplate template;

        private RadTreeViewItem(object item, DataTemplate template, IList owner)
        {
            this.Item = item;
            this.template = template;
            this.Owner = owner;
        }

        public object Item { get; }

        /// <summary>
        /// The text of the template's content for the data item.
        /// </summary>
        public string Text
        {
            get
            {
                var content = (TextBlock)this.template.LoadContent();
                content.DataContext = this.Item;
                return content.Text;
            }
        }

        public IList<RadTreeViewItem> Items
        {
            get { return Create(this.Children, (this.template as HierarchicalDataTemplate)?.ItemTemplate); }
        }

        /// <summary>
        /// The collection this item's data item is in.
        /// </summary>
        internal IList Owner { get; }

        /// <summary>
        /// The data item's children, as the hierarchical template's ItemsSource binding reads them; null without one.
        /// </summary>
        internal IList Children
        {
            get { return (this.template as HierarchicalDataTemplate)?.ItemsSource?.Evaluate(this.Item) as IList; }
        }

        internal static IList<RadTreeViewItem> Create(IEnumerable source, DataTemplate template)
        {
            return source?.Cast<object>().Select(item => new RadTreeViewItem(item, template, (IList)source)).ToList() ?? new List<RadTreeViewItem>();
        }
    }
}
