/*
 * Checks the started app from outside: the page and the tree bound to its view model, what the
 * tree shows once the view models' loads have run, and how an error thrown on the dispatcher
 * reaches the page. Each test builds its own AppRun on a fresh database and disposes it with
 * using.
 */
using System.Windows;
using TreeViewDNDWithRia;
using TreeViewDNDWithRia.ViewModels;

namespace Tests
{
    public class AppTests
    {
        [Fact]
        public void StartShowsMainPageWithTheTreeBoundToItsViewModel()
        {
            using var run = new AppRun();
            var page = Assert.IsType<MainPage>(run.App.RootVisual);
            var viewModel = Assert.IsType<TreeViewViewModel>(page.DataContext);
            // Same rather than Equal: the tree must hold the view model's own collection, so
            // changes to that collection show in the tree.
            Assert.Same(viewModel.Categories, run.Tree.ItemsSource);
            Assert.True(run.Tree.IsDragDropEnabled);
        }

        [Fact]
        public void TreeShowsOneItemPerCategoryNamedAsTheCategory()
        {
            using var run = new AppRun();
            Assert.Equal(
                ["Beverages", "Condiments", "Confections", "Dairy Products", "Grains/Cereals", "Meat/Poultry", "Produce", "Seafood"],
                run.Tree.Items.Select(item => item.Text));
        }

        [Fact]
        public void EachCategoryShowsItsOwnProducts()
        {
            using var run = new AppRun();
            var shown = AppRun.Show(run.Tree);
            // Contains on the array matches a whole entry, so Beverages must show exactly Chai and
            // Chang, in that order.
            Assert.Contains("Beverages:Chai,Chang", shown);
            Assert.Contains("Seafood:Ikura,Konbu", shown);
        }

        [Fact]
        public void UnhandledErrorsAreReportedToThePage()
        {
            using var run = new AppRun();
            var page = new StringWriter();
            var standardError = Console.Error;
            Console.SetError(page);
            try
            {
                // A save that fails because the service is down.
                run.StopService();
                // The drag still reports moved with the service down, because the tree moves the
                // data item itself. Only the save that follows fails, and that failure is what
                // reaches the page.
                Assert.Equal("moved; drag tooltip Visible", run.Drag("Chai", "Seafood", Telerik.Windows.Controls.DropPosition.Inside));
                Assert.StartsWith("throw new Error(\"Unhandled Error in Silverlight Application Connection refused", page.ToString());

                // Double quotes and CRLF would break the script's string literal.
                page.GetStringBuilder().Clear();
                Deployment.Current.Dispatcher.BeginInvoke(() => throw new InvalidOperationException("a \"quoted\"\r\nline"));
                // Run returns true here because it ran the queued throw. That throw reaches the
                // page the same way as the failed save.
                Assert.True(Deployment.Current.Dispatcher.Run());
                Assert.StartsWith("throw new Error(\"Unhandled Error in Silverlight Application a 'quoted'\\nline", page.ToString());
            }
            finally
            {
                // Console.SetError affects the whole process. Restoring it keeps later tests'
                // errors out of this writer.
                Console.SetError(standardError);
            }
        }
    }
}
