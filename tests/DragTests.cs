/*
 * Drives drags through AppRun the way the host does and checks each reply string. It checks both
 * the live tree and a freshly started app against the same service, so a move counts only if it
 * was saved and a refusal only if nothing was saved.
 */
using Telerik.Windows.Controls;

namespace Tests
{
    public class DragTests
    {
        [Fact]
        public void ProductDroppedOnAnotherCategoryIsStoredThere()
        {
            using var run = new AppRun();
            Assert.Equal("moved; drag tooltip Visible", run.Drag("Chai", "Condiments", DropPosition.Inside));
            Assert.Equal("moved; drag tooltip Visible", run.Drag("Konbu", "Tofu", DropPosition.Before));
            // An Inside drop appends to the live tree, so Chai comes last here.
            Assert.Contains("Condiments:Aniseed Syrup,Chef Anton's Cajun Seasoning,Chai", AppRun.Show(run.Tree));

            // Start builds a new app on the same service, so this shows what was saved. The order
            // then comes from the service: Chai and Konbu are listed first, not where they were
            // dropped.
            var restarted = AppRun.Show(AppRun.TreeOf(run.Start()));
            Assert.Contains("Beverages:Chang", restarted);
            Assert.Contains("Condiments:Chai,Aniseed Syrup,Chef Anton's Cajun Seasoning", restarted);
            Assert.Contains("Produce:Konbu,Tofu,Manjimup Dried Apples", restarted);
            Assert.Contains("Seafood:Ikura", restarted);

            // Back to where it came from, then once more to a category it has left.
            Assert.Equal("moved; drag tooltip Visible", run.Drag("Chai", "Beverages", DropPosition.Inside));
            Assert.Contains("Beverages:Chai,Chang", AppRun.Show(AppRun.TreeOf(run.Start())));
            Assert.Equal("moved; drag tooltip Visible", run.Drag("Chai", "Condiments", DropPosition.Inside));
            Assert.Contains("Condiments:Chai,Aniseed Syrup,Chef Anton's Cajun Seasoning", AppRun.Show(AppRun.TreeOf(run.Start())));
        }

        [Fact]
        public void RefusedDragsLeaveTheTreeAndTheServiceAsTheyWere()
        {
            using var run = new AppRun();
            var shown = AppRun.Show(run.Tree);
            // Dragging a category is refused at the drag query, before any drop position is looked
            // at.
            Assert.Equal("refused: the drag", run.Drag("Beverages", "Seafood", DropPosition.Inside));
            // No item reads "tree", so the target is null: a drop on the empty area, refused at
            // the drop query.
            Assert.Equal("refused: the drop; drag tooltip Visible", run.Drag("Chai", "tree", DropPosition.Inside));
            // A Before drop beside a category gets past both queries but is stopped at
            // PreviewDragEnded. The drag-over step has already collapsed the tooltip.
            Assert.Equal("stopped; drag tooltip Collapsed", run.Drag("Chai", "Seafood", DropPosition.Before));
            Assert.Equal(shown, AppRun.Show(run.Tree));
            Assert.Equal(shown, AppRun.Show(AppRun.TreeOf(run.Start())));
        }
    }
}
