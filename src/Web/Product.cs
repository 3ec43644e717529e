/*
 * Defines the client-side Product entity and keeps its edits, links and identity visible to the
 * entity's change tracking. Each data member setter does nothing when the value is unchanged;
 * otherwise it validates the new value, stores it and raises the change notifications around the
 * store. Category and Order_Details are created on first read and are resolved by filter callbacks
 * against the foreign keys, so the related objects follow CategoryID and ProductID. The Category
 * setter keeps the reference, the CategoryID key and both categories' Products collections in
 * step.
 */
namespace TreeViewDNDWithRia.Web
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.ComponentModel.DataAnnotations;
    using System.ServiceModel.DomainServices.Client;
    using System.Xml.Serialization;
    using System.Runtime.Serialization;


    /// <summary>
    /// The contract namespace must match the one the server serializes under, because data contract
    /// members are matched by name and namespace.
    /// </summary>
    [DataContract(Namespace="http://schemas.datacontract.org/2004/07/TreeViewDNDWithRia.Web")]
    public sealed class Product : Entity
    {
        
        /// <summary>
        /// Created on first read of Category; it resolves the related Category through
        /// FilterCategory rather than holding a fixed object.
        /// </summary>
        private EntityRef<Category> _category;

        /// <summary>
        /// Foreign key to the category; null means the product has no category.
        /// </summary>
        private Nullable<int> _categoryID;

        private bool _discontinued;

        /// <summary>
        /// Created on first read of Order_Details, which wires in the filter, attach and detach
        /// callbacks.
        /// </summary>
        private EntityCollection<Order_Detail> _order_Details;

        /// <summary>
        /// Primary key, also returned by GetIdentity.
        /// </summary>
        private int _productID;

        private string _productName;

        private string _quantityPerUnit;

        private Nullable<short> _reorderLevel;

        private Nullable<int> _supplierID;

        private Nullable<decimal> _unitPrice;

        private Nullable<short> _unitsInStock;

        private Nullable<short> _unitsOnOrder;

        /// <summary>
        /// Default constructor.
        /// </summary> 
        public Product()
        {
        }

        /// <summary>
        /// No documentation is available.
        /// </summary>
        [Association("Category_Product", "CategoryID", "CategoryID", IsForeignKey=true)]
        [XmlIgnore]
        public Category Category
        {
            get
            {
                if (this._category == null)
                {
                    // The reference is built lazily, and its Entity is found through
                    // FilterCategory, so the value read here follows the current CategoryID.
                    this._category = new EntityRef<Category>(this, "Category", this.FilterCategory);
                }
                return this._category.Entity;
            }
            set
            {
                // Reading through the getter, not the field, makes sure _category exists before
                // this setter writes to it further down.
                Category previous = this.Category;
                // A reference comparison, so assigning the same Category instance again raises
                // nothing.
                if ((previous != value))
                {
                    this.ValidateProperty("Category", value);
                    if ((previous != null))
                    {
                        // The product is unlinked and removed from the old category's Products, so
                        // it is not listed under two categories at once.
                        this._category.Entity = null;
                        previous.Products.Remove(this);
                    }
                    // The key follows the reference: assigning a category whose CategoryID is 3
                    // sets CategoryID to 3, and assigning null sets it to null. The key change
                    // goes through the CategoryID setter and its notifications.
                    if ((value != null))
                    {
                        this.CategoryID = value.CategoryID;
                    }
                    else
                    {
                        this.CategoryID = default(Nullable<int>);
                    }
                    this._category.Entity = value;
                    if ((value != null))
                    {
                        // Adds the product to the new category's Products so both sides of the
                        // association agree.
                        value.Products.Add(this);
                    }
                    // Only a plain property change is raised here, because the tracked data member
                    // is CategoryID, whose setter has already raised its own changing and changed
                    // events.
                    this.RaisePropertyChanged("Category");
                }
            }
        }

        /// <summary>
        /// No documentation is available.
        /// </summary>
        [DataMember()]
        [RoundtripOriginalAttribute()]
        public Nullable<int> CategoryID
        {
            get
            {
                return this._categoryID;
            }
            set
            {
                // Nullable comparison: null against null counts as equal and does nothing, while
                // null against 5 counts as a change.
                if ((this._categoryID != value))
                {
                    // The changing event comes before validation and the store, and the changed
                    // event comes after, so the entity sees both the old and the new value.
                    // RoundtripOriginal also sends the original value back with submitted changes.
                    this.RaiseDataMemberChanging("CategoryID");
                    this.ValidateProperty("CategoryID", value);
                    this._categoryID = value;
                    this.RaiseDataMemberChanged("CategoryID");
                }
            }
        }

        /// <summary>
        /// No documentation is available.
        /// </summary>
        [DataMember()]
        public bool Discontinued
        {
            get
            {
                return this._discontinued;
            }
            set
            {
                if ((this._discontinued != value))
                {
                    this.RaiseDataMemberChanging("Discontinued");
                    this.ValidateProperty("Discontinued", value);
                    this._discontinued = value;
                    this.RaiseDataMemberChanged("Discontinued");
                }
            }
        }

        /// <summary>
        /// No documentation is available.
        /// </summary>
        [XmlIgnore]
        [Association("Product_Order_Detail", "ProductID", "ProductID")]
        public EntityCollection<Order_Detail> Order_Details
        {
            get
            {
                if ((this._order_Details == null))
                {
                    // The attach and detach callbacks set or clear Order_Detail.Product whenever
                    // the collection adds or removes a detail.
                    this._order_Details = new EntityCollection<Order_Detail>(this, "Order_Details", this.FilterOrder_Details, this.AttachOrder_Details, this.DetachOrder_Details);
                }
                return this._order_Details;
            }
        }

        /// <summary>
        /// No documentation is available.
        /// </summary>
        [Editable(false, AllowInitialValue=true)]
        [Key()]
        [DataMember()]
        [RoundtripOriginalAttribute()]
        public int ProductID
        {
            get
            {
                return this._productID;
            }
            set
            {
                // Unlike the other setters, this one raises only PropertyChanged and no
                // data-member change events. The key is marked not editable, but it may still be
                // given an initial value.
                if ((this._productID != value))
                {
                    this.ValidateProperty("ProductID", value);
                    this._productID = value;
                    this.RaisePropertyChanged("ProductID");
                }
            }
        }

        /// <summary>
        /// No documentation is available.
        /// </summary>
        [DataMember()]
        [StringLength(40)]
        [Required()]
        public string ProductName
        {
            get
            {
                return this._productName;
            }
            set
            {
                if ((this._productName != value))
                {
                    this.RaiseDataMemberChanging("ProductName");
                    // ValidateProperty runs the Required and StringLength(40) rules before the
                    // value is stored.
                    this.ValidateProperty("ProductName", value);
                    this._productName = value;
                    this.RaiseDataMemberChanged("ProductName");
                }
            }
        }

        /// <summary>
        /// No documentation is available.
        /// </summary>
        [DataMember()]
        [StringLength(20)]
        public string QuantityPerUnit
        {
            get
            {
                return this._quantityPerUnit;
            }
            set
            {
                if ((this._quantityPerUnit != value))
                {
                    this.RaiseDataMemberChanging("QuantityPerUnit");
                    // The new value is checked against the StringLength(20) rule before it is
                    // stored.
                    this.ValidateProperty("QuantityPerUnit", value);
                    this._quantityPerUnit = value;
                    this.RaiseDataMemberChanged("QuantityPerUnit");
                }
            }
        }

        /// <summary>
        /// No documentation is available.
        /// </summary>
        [DataMember()]
        public Nullable<short> ReorderLevel
        {
            get
            {
                return this._reorderLevel;
            }
            set
            {
                if ((this._reorderLevel != value))
                {
                    this.RaiseDataMemberChanging("ReorderLevel");
                    this.ValidateProperty("ReorderLevel", value);
                    this._reorderLevel = value;
                    this.RaiseDataMemberChanged("ReorderLevel");
                }
            }
        }

        /// <summary>
        /// No documentation is available.
        /// </summary>
        [DataMember()]
        public Nullable<int> SupplierID
        {
            get
            {
                return this._supplierID;
            }
            set
            {
                if ((this._supplierID != value))
                {
                    this.RaiseDataMemberChanging("SupplierID");
                    this.ValidateProperty("SupplierID", value);
                    this._supplierID = value;
                    this.RaiseDataMemberChanged("SupplierID");
                }
            }
        }

        /// <summary>
        /// No documentation is available.
        /// </summary>
        [DataMember()]
        public Nullable<decimal> UnitPrice
        {
            get
            {
                return this._unitPrice;
            }
            set
            {
                if ((this._unitPrice != value))
                {
                    this.RaiseDataMemberChanging("UnitPrice");
                    this.ValidateProperty("UnitPrice", value);
                    this._unitPrice = value;
                    this.RaiseDataMemberChanged("UnitPrice");
                }
            }
        }

        /// <summary>
        /// No documentation is available.
        /// </summary>
        [DataMember()]
        public Nullable<short> UnitsInStock
        {
            get
            {
                return this._unitsInStock;
            }
            set
            {
                if ((this._unitsInStock != value))
                {
                    this.RaiseDataMemberChanging("UnitsInStock");
                    this.ValidateProperty("UnitsInStock", value);
                    this._unitsInStock = value;
                    this.RaiseDataMemberChanged("UnitsInStock");
                }
            }
        }

        /// <summary>
        /// No documentation is available.
        /// </summary>
        [DataMember()]
        public Nullable<short> UnitsOnOrder
        {
            get
            {
                return this._unitsOnOrder;
            }
            set
            {
                if ((this._unitsOnOrder != value))
                {
                    this.RaiseDataMemberChanging("UnitsOnOrder");
                    this.ValidateProperty("UnitsOnOrder", value);
                    this._unitsOnOrder = value;
                    this.RaiseDataMemberChanged("UnitsOnOrder");
                }
            }
        }

        private bool FilterCategory(Category entity)
        {
            // Tells the Category reference which loaded Category belongs to this product, matching
            // on the CategoryID key.
            return (entity.CategoryID == this.CategoryID);
        }

        private void AttachOrder_Details(Order_Detail entity)
        {
            // Called when a detail is added to Order_Details; it points the detail back at this
            // product.
            entity.Product = this;
        }

        private void DetachOrder_Details(Order_Detail entity)
        {
            // Called when a detail is removed from Order_Details; it clears the detail's link to
            // this product.
            entity.Product = null;
        }

        private bool FilterOrder_Details(Order_Detail entity)
        {
            // A detail belongs to this product's collection when its ProductID key equals this
            // product's ProductID.
            return (entity.ProductID == this.ProductID);
        }
        
        /// <summary>
        /// No documentation is available.
        /// </summary>
        public override object GetIdentity()
        {
            // Identity is the ProductID key alone, so two Product instances with the same ID have
            // the same identity.
            return this._productID;
        }
    }
}
