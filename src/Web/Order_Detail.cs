/*
 * Client-side entity for one order line, linking one Order and one Product and carrying discount,
 * quantity and unit price. Its identity is the composite key of OrderID and ProductID. The Order
 * and Product references are lazily created EntityRefs, resolved by matching IDs. Their setters
 * keep the foreign key and both parents' collections consistent. A setter first detaches the line
 * from the previous parent's collection, then copies the new parent's key (or 0 for null), then
 * stores the reference, and finally adds the line to the new parent's collection.
 */
#pragma warning disable 1591

namespace TreeViewDNDWithRia.Web
{
    using System.ComponentModel.DataAnnotations;
    using System.Runtime.Serialization;
    using System.ServiceModel.DomainServices.Client;
    using System.Xml.Serialization;

    /// <summary>
    /// The 'Order_Detail' entity.
    /// </summary>
    [DataContract(Namespace="http://schemas.datacontract.org/2004/07/TreeViewDNDWithRia.Web")]
    public sealed class Order_Detail : Entity
    {
        /// <summary>
        /// The EntityRef fields stay null until the matching navigation property is first read.
        /// </summary>
        private float _discount;
        private EntityRef<Order> _order;
        private int _orderID;
        private EntityRef<Product> _product;
        private int _productID;
        private short _quantity;
        private decimal _unitPrice;

        /// <summary>
        /// Initializes a new instance of the <see cref="Order_Detail"/> class.
        /// </summary>
        public Order_Detail()
        {
        }

        /// <summary>
        /// Gets or sets the 'Discount' value.
        /// </summary>
        [DataMember()]
        public float Discount
        {
            get
            {
                return this._discount;
            }
            set
            {
                // Float != is true for NaN against NaN, so assigning NaN again still raises a
                // change each time.
                if ((this._discount != value))
                {
                    this.RaiseDataMemberChanging("Discount");
                    this.ValidateProperty("Discount", value);
                    this._discount = value;
                    this.RaiseDataMemberChanged("Discount");
                }
            }
        }

        /// <summary>
        /// Gets or sets the associated <see cref="Order"/> entity.
        /// </summary>
        [Association("Order_Order_Detail", "OrderID", "OrderID", IsForeignKey=true)]
        [XmlIgnore()]
        public Order Order
        {
            get
            {
                // The reference is created on first read and resolves the Order whose OrderID
                // matches this line's OrderID.
                if ((this._order == null))
                {
                    this._order = new EntityRef<Order>(this, "Order", this.FilterOrder);
                }
                return this._order.Entity;
            }
            set
            {
                // Reading through the getter also guarantees _order exists before _order.Entity is
                // written further down.
                Order previous = this.Order;
                if ((previous != value))
                {
                    this.ValidateProperty("Order", value);
                    if ((previous != null))
                    {
                        // The reference is cleared before the old collection's Remove.
                        // Order.DetachOrder_Details then sets Order to null, and because previous
                        // and value are both null in that nested call, it does nothing.
                        this._order.Entity = null;
                        previous.Order_Details.Remove(this);
                    }
                    if ((value != null))
                    {
                        // The foreign key is copied before the reference is stored. Assigning
                        // order 7 makes OrderID 7 so FilterOrder matches; assigning null resets it
                        // to 0.
                        this.OrderID = value.OrderID;
                    }
                    else
                    {
                        this.OrderID = default(int);
                    }
                    this._order.Entity = value;
                    if ((value != null))
                    {
                        // Add calls Order.AttachOrder_Details, which sets Order to this same
                        // value. The nested setter sees previous equal to value and returns, so
                        // there is no recursion.
                        value.Order_Details.Add(this);
                    }
                    this.RaisePropertyChanged("Order");
                }
            }
        }

        /// <summary>
        /// Gets or sets the 'OrderID' value.
        /// </summary>
        [DataMember()]
        [Key()]
        [RoundtripOriginal()]
        public int OrderID
        {
            get
            {
                return this._orderID;
            }
            set
            {
                // OrderID is half of the composite key. Unlike Order.OrderID it has no Editable
                // attribute, and it is written by the Order setter as well as directly.
                if ((this._orderID != value))
                {
                    this.RaiseDataMemberChanging("OrderID");
                    this.ValidateProperty("OrderID", value);
                    this._orderID = value;
                    this.RaiseDataMemberChanged("OrderID");
                }
            }
        }

        /// <summary>
        /// Gets or sets the associated <see cref="Product"/> entity.
        /// </summary>
        [Association("Product_Order_Detail", "ProductID", "ProductID", IsForeignKey=true)]
        [XmlIgnore()]
        public Product Product
        {
            get
            {
                if ((this._product == null))
                {
                    this._product = new EntityRef<Product>(this, "Product", this.FilterProduct);
                }
                return this._product.Entity;
            }
            set
            {
                // This follows the same order of steps as the Order setter, using ProductID and
                // the product's Order_Details collection.
                Product previous = this.Product;
                if ((previous != value))
                {
                    this.ValidateProperty("Product", value);
                    if ((previous != null))
                    {
                        this._product.Entity = null;
                        previous.Order_Details.Remove(this);
                    }
                    if ((value != null))
                    {
                        // Assigning a product copies its ProductID here; assigning null resets the
                        // key part to 0.
                        this.ProductID = value.ProductID;
                    }
                    else
                    {
                        this.ProductID = default(int);
                    }
                    this._product.Entity = value;
                    if ((value != null))
                    {
                        value.Order_Details.Add(this);
                    }
                    this.RaisePropertyChanged("Product");
                }
            }
        }

        /// <summary>
        /// Gets or sets the 'ProductID' value.
        /// </summary>
        [DataMember()]
        [Key()]
        [RoundtripOriginal()]
        public int ProductID
        {
            get
            {
                return this._productID;
            }
            set
            {
                if ((this._productID != value))
                {
                    // ProductID is the other half of the key and raises data-member notifications
                    // like ordinary fields.
                    this.RaiseDataMemberChanging("ProductID");
                    this.ValidateProperty("ProductID", value);
                    this._productID = value;
                    this.RaiseDataMemberChanged("ProductID");
                }
            }
        }

        /// <summary>
        /// Gets or sets the 'Quantity' value.
        /// </summary>
        [DataMember()]
        public short Quantity
        {
            get
            {
                return this._quantity;
            }
            set
            {
                if ((this._quantity != value))
                {
                    this.RaiseDataMemberChanging("Quantity");
                    this.ValidateProperty("Quantity", value);
                    this._quantity = value;
                    this.RaiseDataMemberChanged("Quantity");
                }
            }
        }

        /// <summary>
        /// Gets or sets the 'UnitPrice' value.
        /// </summary>
        [DataMember()]
        public decimal UnitPrice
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
        /// Resolves the Order reference by matching OrderID.
        /// </summary>
        private bool FilterOrder(Order entity)
        {
            return (entity.OrderID == this.OrderID);
        }

        /// <summary>
        /// Resolves the Product reference by matching ProductID.
        /// </summary>
        private bool FilterProduct(Product entity)
        {
            return (entity.ProductID == this.ProductID);
        }

        /// <summary>
        /// Computes the value of the entity's unique identifier.
        /// </summary>
        /// <returns>The entity's key.</returns>
        public override object GetIdentity()
        {
            // The identity combines both key parts, so order 7 with product 11 and order 7 with
            // product 12 are distinct lines.
            return EntityKey.Create(this._orderID, this._productID);
        }
    }
}
#pragma warning restore 1591
