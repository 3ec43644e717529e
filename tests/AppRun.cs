using Microsoft.AspNetCore.Builder;
using System.Windows;
using Telerik.Windows.Controls;
using TreeViewDNDWithRia;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Tests
{
    /// <summary>
    /// The Northwind service on a fresh database, and the app started against it as the host starts it.
    /// </summary>
    public sealed class AppRun : IDisposable
    {
        private readonly string database = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".db");

        public AppRun()
        {
            this.Service = NorthwindService.Create(["--urls", "http://127.0.0.1:0", "--Database", this.database]);
            Task.Run(() => this.Service.StartAsync()).Wait();
            this.App = Start();
            this.Tree = TreeOf(this.App);
        }

        public WebApplication Service { get; }

        public App App { get; }

        public RadTreeView Tree { get; }

        /// <summary>
        /// A new app against the same service, as a fresh start of the host.
        /// </summary>
        public App Start()
        {
            var app = new App();
            app.Host.Source = new Uri(this.Service.Urls.Single());
            app.RaiseStartup();
            Show(TreeOf(app));
            return app;
        }

        public static RadTreeView TreeOf(App app)
        {
            return (RadTreeView)((FrameworkElement)app.RootVisual).FindName("treeView");
        }

        /// <summary>
        /// Reads the tree as the host does, running the dispatcher until a read starts nothing: each item's text, its
        /// children's after a colon.
        /// </summary>
        public static string[] Show(RadTreeView tree)
        {
            string[] shown;
            do
            {
                shown = tree.Items.Select(item => item.Text + ":" + string.Join(",", item.Items.Select(child => child.Text))).ToArray();
            }
            while (Deployment.Current.Dispatcher.Run());
            return shown;
        }

        /// <summary>
        /// Drags as the host does, on the dispatcher, and tells what the tree did.
        /// </summary>
        public string Drag(string source, string target, DropPosition position)
        {
            var items = this.Tree.Items.SelectMany(item => item.Items.Prepend(item)).ToList();
            string done = null;
            Deployment.Current.Dispatcher.BeginInvoke(() => done = this.Tree.Drag(items.Single(i => i.Text == source), items.SingleOrDefault(i => i.Text == target), position));
            Show(this.Tree);
            return done;
        }

        public void StopService()
        {
            Task.Run(() => this.Service.StopAsync()).Wait();
        }

        public void Dispose()
        {
            Task.Run(() => this.Service.DisposeAsync().AsTask()).Wait();
            File.Delete(this.database);
        }
    }
}
