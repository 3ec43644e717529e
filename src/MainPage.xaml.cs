/*
 * Builds the page, sets a new TreeViewViewModel as its DataContext, and wires four drag-and-drop
 * handlers on treeView that together limit what can move. Category nodes cannot start a drag. A
 * drop whose destination is the tree control itself is refused at query time. Dropping before or
 * after a category is cancelled when the drag ends. The drag cue's tooltip is hidden for exactly
 * those before/after positions, so the cue matches what PreviewDragEnded will allow.
 */
using System.Windows;
using System.Windows.Controls;
using Telerik.Windows;
using Telerik.Windows.Controls;
using Telerik.Windows.Controls.DragDrop;
using Telerik.Windows.Controls.TreeView;
using TreeViewDNDWithRia.ViewModels;

namespace TreeViewDNDWithRia
{
    public partial class MainPage : UserControl
    {
        public MainPage()
        {
            InitializeComponent();
            this.DataContext = new TreeViewViewModel();
            // Passing true for handledEventsToo makes these query handlers run even after another
            // handler has already marked the event handled, so their QueryResult is applied
            // anyway.
            this.treeView.AddHandler(RadDragAndDropManager.DropQueryEvent, new System.EventHandler<DragDropQueryEventArgs>(OnDropQuery), true);
            this.treeView.AddHandler(RadDragAndDropManager.DragQueryEvent, new System.EventHandler<DragDropQueryEventArgs>(OnDragQuery), true);
            this.treeView.PreviewDragEnded += new RadTreeViewDragEndedEventHandler(TreeView_PreviewDragEnded);
            this.treeView.DragOverTree += new DragOverTreeEventHandler(TreeView_DragOverTree);
        }

        void TreeView_DragOverTree(object sender, DragOverTreeEventArgs e)
        {
            // Only the tooltip visibility changes. A target whose item is neither a
            // CategoryViewModel nor a ProductViewModel keeps whatever visibility the previous
            // DragOverTree call set.
            TreeViewDragCue dragCue = RadDragAndDropManager.Options.DragCue as TreeViewDragCue;
            if (e.TargetDropItem.Item is CategoryViewModel)
            {
                if (e.DropPosition == DropPosition.After || e.DropPosition == DropPosition.Before)
                {
                    dragCue.DragTooltipVisibility = Visibility.Collapsed;
                }
                if(e.DropPosition == DropPosition.Inside)
                {
                    dragCue.DragTooltipVisibility = Visibility.Visible;
                }
            }
            else if (e.TargetDropItem.Item is ProductViewModel)
            {
                dragCue.DragTooltipVisibility = Visibility.Visible;
            }
        }

        private void TreeView_PreviewDragEnded(object sender, RadTreeViewDragEndedEventArgs e)
        {
            // A drop Inside a category, or any drop onto a product, is left unhandled and
            // proceeds; only Before or After a category is stopped here.
            if (e.TargetDropItem.Item is CategoryViewModel)
            {
                if (e.DropPosition == DropPosition.After || e.DropPosition == DropPosition.Before)
                {
                    e.Handled = true;
                }
            }
        }

        private void OnDragQuery(object sender, DragDropQueryEventArgs e)
        {
            // Returning false from the drag query keeps a category from being picked up, so only
            // non-category items such as products can start a drag.
            RadTreeViewItem sourceItem = e.Options.Source as RadTreeViewItem;
            if (sourceItem.Item is CategoryViewModel)
            {
                e.QueryResult = false;
            }
        }

        private void OnDropQuery(object sender, DragDropQueryEventArgs e)
        {
            // The check compares against the tree control itself, so the result depends on whether
            // Destination is the tree or one of its items.
            if (e.Options.Destination == this.treeView)
            {
                e.QueryResult = false;
            }
        }
    }
}
