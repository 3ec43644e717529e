#pragma warning disable 1591

namespace TreeViewDNDWithRia
{
    using System.ComponentModel.DataAnnotations;
    using System.ServiceModel.DomainServices.Client;
    using System.ServiceModel.DomainServices.Client.ApplicationServices;
    using System.Windows;
    using System.Windows.Browser;
    using System.Windows.Controls;
    using Telerik.Windows.Controls;
    using Telerik.Windows.Controls.DragDrop;
    using Telerik.Windows.Controls.TreeView;
    using TreeViewDNDWithRia.ViewModels;
    using TreeViewDNDWithRia.Web;
    
    
    /// <summary>
    /// The 'WebContext' instance.
    /// </summary>
    public sealed partial class WebContext : WebContextBase
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="WebContext"/> class.
        /// </summary>
        public WebContext()
        {
        }
        
        /// <summary>
        /// Gets the 'Current' WebContext.
        /// </summary>
        public static new WebContext Current
        {
            // This cast throws InvalidCastException if the current base context is some other
            // WebContextBase subclass.
            get
            {
                return ((WebContext)(WebContextBase.Current));
            }
        }
    }
}
#pragma warning restore 1591
