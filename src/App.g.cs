// What Silverlight's XAML build generates for App.xaml.
namespace TreeViewDNDWithRia
{
    using System;
    using System.Windows;

    public partial class App : Application
    {
        private bool _contentLoaded;

        public void InitializeComponent()
        {
            if (_contentLoaded)
            {
                return;
            }
            _contentLoaded = true;
            Application.LoadComponent(this, new Uri("/TreeViewDNDWithRia;component/App.xaml", UriKind.Relative));
        }
    }
}
