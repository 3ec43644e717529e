// Part of the Silverlight stand-in: builds the objects a XAML file declares, for the elements, attributes and markup
// extensions that the app's XAML uses.
namespace System.Windows.Markup
{
    using System.ComponentModel;
    using System.Reflection;
    using System.Windows.Controls;
    using System.Windows.Data;
    using System.Xml.Linq;

    /// <summary>
    /// Builds the objects of a XAML tree: Fill sets a target's attributes, its x:Name and its
    /// children, and Build creates each child element's type, found by TypeOf, then fills it.
    /// </summary>
    internal sealed class XamlLoader
    {
        private static readonly XNamespace X = "http://schemas.microsoft.com/winfx/2006/xaml";

        /// <summary>
        /// The loaded component: x:Name registers here, and StaticResource looks up its resources.
        /// </summary>
        private readonly FrameworkElement scope;

        internal XamlLoader(FrameworkElement scope)
        {
            this.scope = scope;
        }

        internal void Fill(object target, XElement element, FrameworkElement parent)
        {
            if (target is FrameworkElement framework)
            {
                framework.Parent = parent;
            }
            foreach (var attribute in element.Attributes().Where(a => !a.IsNamespaceDeclaration))
            {
                if (attribute.Name == X + "Name")
                {
                    this.scope.Names[attribute.Value] = target;
                }
                else if (attribute.Name.Namespace == XNamespace.None)
                {
                    this.SetProperty(target, attribute.Name.LocalName, attribute.Value);
                }
            }
            foreach (var child in element.Elements())
            {
                if (target is DataTemplate template)
                {
                    template.Content = () => this.Build(child, null);
                }
                else if (child.Name.LocalName.Contains('.'))
                {
                    // A property element such as UserControl.Resources: its children are resources keyed by x:Key.
                    var resources = (ResourceDictionary)target.GetType().GetProperty(child.Name.LocalName.Split('.')[1]).GetValue(target);
                    foreach (var resource in child.Elements())
                    {
                        resources[(string)resource.Attribute(X + "Key")] = this.Build(resource, null);
                    }
                }
                else if (target is Grid grid)
                {
                    grid.Children.Add((UIElement)this.Build(child, grid));
                }
                else
                {
                    var control = (UserControl)target;
                    control.Content = (UIElement)this.Build(child, control);
                }
            }
        }

        private object Build(XElement element, FrameworkElement parent)
        {
            var target = Activator.CreateInstance(TypeOf(element.Name));
            this.Fill(target, element, parent);
            return target;
        }

        /// <summary>
        /// "clr-namespace:NS;assembly=A" names a type of assembly A; the default xmlns names one of Silverlight's own.
        /// </summary>
        private static Type TypeOf(XName name)
        {
            var clr = name.NamespaceName.Replace("clr-namespace:", "").Split(";assembly=");
            var silverlight = typeof(UIElement).Assembly;
            return clr.Length == 2
                ? Assembly.Load(clr[1]).GetType(clr[0] + "." + name.LocalName, true)
                : silverlight.GetType("System.Windows.Controls." + name.LocalName) ?? silverlight.GetType("System.Windows." + name.LocalName, true);
        }

        private void SetProperty(object target, string name, string text)
        {
            var property = target.GetType().GetProperty(name);
            var markup = text.StartsWith('{') ? text.Trim('{', '}').Split(' ', 2) : new[] { text };
            if (markup[0] == "Binding")
            {
                // The whole text after Binding becomes the path, so {Binding Path=Name} gives the
                // path "Path=Name", unlike Silverlight, which reads its named settings.
                var binding = new Binding(markup[1]);
                if (property.PropertyType == typeof(Binding))
                {
                    property.SetValue(target, binding);
                }
                else
                {
                    ((FrameworkElement)target).SetBinding(name, binding);
                }
            }
            else if (markup[0] == "StaticResource")
            {
                // A missing key throws here, unlike Silverlight, which also searches the parent
                // elements' and the application's resources.
                property.SetValue(target, this.scope.Resources[markup[1]]);
            }
            else
            {
                property.SetValue(target, TypeDescriptor.GetConverter(property.PropertyType).ConvertFromInvariantString(text));
            }
        }
    }
}
