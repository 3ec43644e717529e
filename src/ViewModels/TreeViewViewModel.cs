namespace TreeViewDNDWithRia.ViewModels
{
    using System.Collections.ObjectModel;
    using System.Linq;
    using System.ServiceModel.DomainServices.Client;
    using System.ServiceModel.DomainServices.Client.ApplicationServices;
    using System.Windows;
    using System.Windows.Controls;
    using Telerik.Windows.Controls;
    using TreeViewDNDWithRia.Web;

    /// <summary>
    /// Represents the View Model of the TreeView. It contains a list of CategoryViewModel.
    /// </summary>
    public class TreeViewViewModel : ViewModelBase
    {
        DomainServiceNorthwind context;

        ObservableCollection<CategoryViewModel> categories;

        public ObservableCollection<CategoryViewModel> Categories
        {
            get
            {
                if (this.categories == null)
                {
                    this.context = new DomainServiceNorthwind();
                    // Returns null on first read; the tree fills in when the load completes and
                    // Categories is raised.
                    this.context.Load(this.context.GetCategoriesQuery()
                                    , lo => {
                                        // Each CategoryViewModel keeps the Category from this
                                        // context, but loads its products through its own separate
                                        // context.
                                        this.categories = new ObservableCollection<CategoryViewModel>(
                                            from x in this.context.Categories
                                            select new CategoryViewModel(x));

                                        this.OnPropertyChanged("Categories");
                                            }
                                    , null);
                }
                return this.categories;
            }
        }
    }

    /// <summary>
    /// Represents the View Model of single Product. HAS to be implemented as View Model as it contains the element to display in the TreeView.
    /// </summary>
    public class ProductViewModel : ViewModelBase
    {
        Product productModel;

        /// <summary>
        /// Constructor. Creates an instance of the View Model based on the data that is provided.
        /// </summary>
        /// <param name="p">The Imported Product Model from the DomainServices.</param>
        public ProductViewModel(Product p)
        {
            this.productModel = p;
        }
        /// <summary>
        /// The drop handler compares this model's CategoryID with the target category to decide
        /// whether to save.
        /// </summary>
        public Product ProductModel
        {
            get
            {
                return this.productModel;
            }
        }
        public string Name
        {
            get
            {
                return this.productModel.ProductName;
            }
            set
            {
                // Renaming writes to the entity, so ProductName validation can throw here and the
                // Name change is then not raised.
                if (this.productModel.ProductName != value)
                {
                    this.productModel.ProductName = value;
                    this.OnPropertyChanged("Name");
                }
            }
        }
    }
}
