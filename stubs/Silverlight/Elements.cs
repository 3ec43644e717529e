// Stand-in for Silverlight's element tree: the elements the app's XAML declares, their data context, resources and
// bindings.
namespace System.Windows
{
    using System.Windows.Data;

    public class UIElement
    {
    }

    public class FrameworkElement : UIElement
    {
        internal readonly Dictionary<string, object> Names = new Dictionary<string, object>();
        private readonly Dictionary<string, Binding> bindings = new Dictionary<string, Binding>();
        private object dataContext;

        /// <summary>
        /// Unless set here, the data context is the parent's.
        /// </summary>
        public object DataContext
        {
            get { return this.dataContext ?? this.Parent?.DataContext; }
            set { this.dataContext = value; }
        }

        public ResourceDictionary Resources { get; } = new ResourceDictionary();

        internal FrameworkElement Parent { get; set; }

        public object FindName(string name)
        {
            return this.Names.GetValueOrDefault(name);
        }

        internal void SetBinding(string property, Binding binding)
        {
            this.bindings[property] = binding;
        }

        /// <summary>
        /// A bound property reads its path from the current data context; any other gives its local value.
        /// </summary>
        protected object ReadValue(string property, object localValue)
        {
            return this.bindings.TryGetValue(property, out var binding) ? binding.Evaluate(this.DataContext) : localValue;
        }
    }

    public class DataTemplate
    {
        internal Func<object> Content { get; set; }

        /// <summary>
        /// Builds a new copy of the template's content.
        /// </summary>
        public object LoadContent()
        {
            return this.Content();
        }
    }

    public class ResourceDictionary : Dictionary<object, object>
    {
    }
}

namespace System.Windows.Controls
{
    public class UserControl : FrameworkElement
    {
        public UIElement Content { get; set; }
    }

    public class Grid : FrameworkElement
    {
        public List<UIElement> Children { get; } = new List<UIElement>();
    }

    public class TextBlock : FrameworkElement
    {
        private string text;

        public string Text
        {
            get { return (string)this.ReadValue(nameof(this.Text), this.text); }
            set { this.text = value; }
        }
    }
}

namespace System.Windows.Data
{
    public class Binding
    {
        public Binding(string path)
        {
            this.Path = path;
        }

        public string Path { get; }

        internal object Evaluate(object source)
        {
            return source?.GetType().GetProperty(this.Path)?.GetValue(source);
        }
    }
}
