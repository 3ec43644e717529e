// What Silverlight's XAML build generates for MainPage.xaml: the named elements' fields, filled once it has loaded.
namespace TreeViewDNDWithRia
{
    using System;
    using System.Windows;
    using System.Windows.Controls;
    using Telerik.Windows.Controls;

    public partial class MainPage : UserControl
    {
        internal Grid LayoutRoot;
        internal RadTreeView treeView;
        private bool _contentLoaded;

        public void InitializeComponent()
        {
            if (_contentLoaded)
            {
                return;
            }
            _contentLoaded = true;
            Application.LoadComponent(this, new Uri("/TreeViewDNDWithRia;component/MainPage.xaml", UriKind.Relative));
            this.LayoutRoot = ((Grid)(this.FindName("LayoutRoot")));
            this.treeView = ((RadTreeView)(this.FindName("treeView")));
        }
    }
}
