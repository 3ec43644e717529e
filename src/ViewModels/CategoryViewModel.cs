namespace TreeViewDNDWithRia.ViewModels
{
    using System;
    using System.Collections.ObjectModel;
    using System.Collections.Specialized;
    using System.ComponentModel;
    using System.Linq;
    using System.ServiceModel.DomainServices.Client;
    using System.ServiceModel.DomainServices.Client.ApplicationServices;
    using System.Windows;
    using System.Windows.Controls;
    using Telerik.Windows.Controls;
    using TreeViewDNDWithRia.Web;

    public class CategoryViewModel : ViewModelBase
    {
        /// <summary>
        /// Each category owns its own context, so its products are tracked apart from those of
        /// other categories and the tree's categories.
        /// </summary>
        DomainServiceNorthwind context;

        Category categoryModel;

        ObservableCollection<ProductViewModel> products;

        public CategoryViewModel(Category category)
        {
            this.categoryModel = category;
        }
        public Category CategoryModel
        {
            get
            {
                return this.categoryModel;
            }
        }
        public string Name
        {
            get
            {
                return this.categoryModel.CategoryName;
            }
            set
            {
                if (this.categoryModel.CategoryName != value)
                {
                    this.categoryModel.CategoryName = value;
                    this.OnPropertyChanged("Name");
                }
            }
        }
        public ObservableCollection<ProductViewModel> Products
        {
            get
            {
                if (this.products == null)
                {
                    this.context = new DomainServiceNorthwind();
                    // Loads every product, then filters on the client by this category; the
                    // property returns null until the callback runs and Products is raised.
                    this.context.Load(this.context.GetProductsQuery()
                                    , lo =>
                                      { this.products = new ObservableCollection<ProductViewModel>(
                                            from x in this.context.Products
                                            where x.CategoryID == this.categoryModel.CategoryID
                                            select new ProductViewModel(x));
                                        // Raising the change before hooking the handler means the
                                        // collection's initial fill never triggers a save.
                                        this.OnPropertyChanged("Products");
                                        this.products.CollectionChanged += new NotifyCollectionChangedEventHandler(Products_CollectionChanged);
                                      }
                      , null);
                }
                return this.products;
            }
        }

        void Products_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            if (e.Action == NotifyCollectionChangedAction.Add)
            {
                var product = e.NewItems[0] as ProductViewModel;

                // A product dropped here carries the CategoryID of the category it left; only a
                // different or missing ID counts as a move. Only the first new item is handled, so a
                // multi-item add saves just one.
                if (product.ProductModel.CategoryID == null || product.ProductModel.CategoryID != this.categoryModel.CategoryID)
                {
                    // The dropped product came from another category's context, so the matching
                    // instance tracked by this context is the one changed and submitted. That
                    // instance may still hold this category from an earlier stay here, so it first
                    // takes the product's current category and the move counts as a change.
                    var p = context.Products.Where(x => x.ProductID == product.ProductModel.ProductID).FirstOrDefault();
                    p.CategoryID = product.ProductModel.CategoryID;
                    p.CategoryID = this.categoryModel.CategoryID;
                    // The dragged model carries the product's current category to its next drop.
                    product.ProductModel.CategoryID = this.categoryModel.CategoryID;
                    // Submits asynchronously with no callback, so a failed save is not reported
                    // here.
                    this.context.SubmitChanges();
                }
            }
        }
    }
}
