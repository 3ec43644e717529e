/*
 * Client-side entity for a category: it holds an ID, a name, a description and a picture, and
 * exposes the category's products as a lazily built collection. Validation and change notification
 * come from the Entity base. Each data setter ignores an unchanged value; otherwise it validates,
 * stores the value, notifies listeners and calls partial hooks. Products are matched to the
 * category by CategoryID. Adding a product to, or removing it from, that collection rewrites the
 * product's Category reference through the attach and detach callbacks. The entity's identity is
 * CategoryID alone.
 */
#pragma warning disable 1591

namespace TreeViewDNDWithRia.Web
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.ComponentModel.DataAnnotations;
    using System.Linq;
    using System.Runtime.Serialization;
    using System.ServiceModel.DomainServices.Client;
    using System.ServiceModel.DomainServices.Client.ApplicationServices;
    using System.Xml.Serialization;
    using TreeViewDNDWithRia.Web;
    
    
    /// <summary>
    /// The 'Category' entity.
    /// </summary>
    /// <remarks>
    /// Namespace: TreeViewDNDWithRia.Web.
    /// </remarks>
    [DataContract(Namespace="http://schemas.datacontract.org/2004/07/TreeViewDNDWithRia.Web")]
    public sealed partial class Category : Entity
    {
        /// <summary>
        /// Backing fields start at 0 or null. _products stays null until Products is first read.
        /// </summary>
        private int _categoryID;
        private string _categoryName;
        private string _description;
        private byte[] _picture;
        private EntityCollection<Product> _products;
        #region Extensibility Method Definitions
        /// <summary>
        /// This method is invoked from the constructor once initialization is complete and
        /// can be used for further object setup.
        /// </summary>
        partial void OnCreated();
        /// <summary>
        /// Each Changing hook gets the incoming value before it is stored, and each Changed hook
        /// runs after notification. Partial methods with no implementation are removed by the
        /// compiler, so these calls cost nothing unless another part of the class defines them.
        /// </summary>
        partial void OnCategoryIDChanging(int value);
        partial void OnCategoryIDChanged();
        partial void OnCategoryNameChanging(string value);
        partial void OnCategoryNameChanged();
        partial void OnDescriptionChanging(string value);
        partial void OnDescriptionChanged();
        partial void OnPictureChanging(byte[] value);
        partial void OnPictureChanged();
        #endregion
        
        /// <summary>
        /// Initializes a new instance of the <see cref="Category"/> class.
        /// </summary>
        public Category()
        {
            // OnCreated runs with every field still at its default, so CategoryID is 0 and all
            // references are null at this point.
            OnCreated();
        }
        
        /// <summary>
        /// Gets or sets the 'CategoryID' value.
        /// </summary>
        [DataMember()]
        [Editable(false, AllowInitialValue=true)]
        [Key()]
        [RoundtripOriginal()]
        public int CategoryID
        {
            get
            {
                return this._categoryID;
            }
            set
            {
                // The key setter validates before its Changing hook and raises a plain property
                // change, unlike the data members. Editable(false, AllowInitialValue=true) allows
                // the key to be assigned only as its initial value.
                if ((this._categoryID != value))
                {
                    this.ValidateProperty("CategoryID", value);
                    this.OnCategoryIDChanging(value);
                    this._categoryID = value;
                    this.RaisePropertyChanged("CategoryID");
                    this.OnCategoryIDChanged();
                }
            }
        }
        
        /// <summary>
        /// Gets or sets the 'CategoryName' value.
        /// </summary>
        [DataMember()]
        [Required()]
        [StringLength(15)]
        public string CategoryName
        {
            get
            {
                return this._categoryName;
            }
            set
            {
                // String != compares contents, so assigning an equal string raises nothing.
                // Required and StringLength(15) are checked in ValidateProperty before the field
                // is written; for example, a 16-character name fails and the old name stays.
                if ((this._categoryName != value))
                {
                    this.OnCategoryNameChanging(value);
                    this.RaiseDataMemberChanging("CategoryName");
                    this.ValidateProperty("CategoryName", value);
                    this._categoryName = value;
                    this.RaiseDataMemberChanged("CategoryName");
                    this.OnCategoryNameChanged();
                }
            }
        }
        
        /// <summary>
        /// Gets or sets the 'Description' value.
        /// </summary>
        [DataMember()]
        public string Description
        {
            get
            {
                return this._description;
            }
            set
            {
                // Description has no validation attributes of its own, so ValidateProperty here
                // applies only whatever entity-level rules the base enforces.
                if ((this._description != value))
                {
                    this.OnDescriptionChanging(value);
                    this.RaiseDataMemberChanging("Description");
                    this.ValidateProperty("Description", value);
                    this._description = value;
                    this.RaiseDataMemberChanged("Description");
                    this.OnDescriptionChanged();
                }
            }
        }
        
        /// <summary>
        /// Gets or sets the 'Picture' value.
        /// </summary>
        [DataMember()]
        public byte[] Picture
        {
            get
            {
                return this._picture;
            }
            set
            {
                // For byte[], != compares references. A new array with identical bytes counts as a
                // change, while editing the current array in place raises no notification at all.
                if ((this._picture != value))
                {
                    this.OnPictureChanging(value);
                    this.RaiseDataMemberChanging("Picture");
                    this.ValidateProperty("Picture", value);
                    this._picture = value;
                    this.RaiseDataMemberChanged("Picture");
                    this.OnPictureChanged();
                }
            }
        }
        
        /// <summary>
        /// Gets the 'Products' association.
        /// </summary>
        [Association("Category_Product", "CategoryID", "CategoryID", IsForeignKey=false)]
        [XmlIgnore()]
        public EntityCollection<Product> Products
        {
            get
            {
                // The collection is created on first access with the filter, attach and detach
                // callbacks below, so both ends of the association go through one instance.
                if ((this._products == null))
                {
                    this._products = new EntityCollection<Product>(this, "Products", this.FilterProducts, this.AttachProducts, this.DetachProducts);
                }
                return this._products;
            }
        }
        
        private void AttachProducts(Product entity)
        {
            // Runs when a product joins the collection. It points the product back at this
            // category so both sides of the association agree.
            entity.Category = this;
        }
        
        private void DetachProducts(Product entity)
        {
            // Runs when a product leaves the collection, clearing its reference to this category.
            entity.Category = null;
        }
        
        private bool FilterProducts(Product entity)
        {
            // Membership is a key match: category 3 includes every loaded product whose CategoryID
            // is 3 and skips one with CategoryID 4.
            return (entity.CategoryID == this.CategoryID);
        }
        
        /// <summary>
        /// Computes the value of the entity's unique identifier.
        /// </summary>
        /// <returns>The entity's key.</returns>
        public override object GetIdentity()
        {
            // Returns the boxed key, which is what identifies this category inside its entity set.
            return this._categoryID;
        }
    }
}
#pragma warning restore 1591
