/*
 * Client-side entity for an order: it holds customer, employee, dates, freight and shipping
 * fields, plus a lazily created Order_Details collection. Each data setter ignores an unchanged
 * value; otherwise it raises a changing notification, validates against attributes such as
 * StringLength, stores the value and raises a changed notification. OrderID is handled
 * differently: it validates first and then raises a plain property change. Details belong to the
 * order when their OrderID matches. Adding a detail to the collection, or removing one, sets or
 * clears that detail's Order reference, and the detail's setter in turn rewrites its OrderID. The
 * entity's identity is OrderID.
 */
#pragma warning disable 1591

namespace TreeViewDNDWithRia.Web
{
    using System;
    using System.ComponentModel.DataAnnotations;
    using System.Runtime.Serialization;
    using System.ServiceModel.DomainServices.Client;
    using System.Xml.Serialization;

    /// <summary>
    /// The 'Order' entity.
    /// </summary>
    [DataContract(Namespace="http://schemas.datacontract.org/2004/07/TreeViewDNDWithRia.Web")]
    public sealed class Order : Entity
    {
        /// <summary>
        /// For the Nullable fields, null means no value recorded. _order_Details stays null until
        /// Order_Details is first read.
        /// </summary>
        private string _customerID;
        private Nullable<int> _employeeID;
        private Nullable<decimal> _freight;
        private EntityCollection<Order_Detail> _order_Details;
        private Nullable<DateTime> _orderDate;
        private int _orderID;
        private Nullable<DateTime> _requiredDate;
        private string _shipAddress;
        private string _shipCity;
        private string _shipCountry;
        private string _shipName;
        private Nullable<DateTime> _shippedDate;
        private string _shipPostalCode;
        private string _shipRegion;
        private Nullable<int> _shipVia;

        /// <summary>
        /// Initializes a new instance of the <see cref="Order"/> class.
        /// </summary>
        public Order()
        {
        }

        /// <summary>
        /// Gets or sets the 'CustomerID' value.
        /// </summary>
        [DataMember()]
        [StringLength(5)]
        public string CustomerID
        {
            get
            {
                return this._customerID;
            }
            set
            {
                // StringLength(5) is enforced by ValidateProperty, which throws before the field
                // is written, so a 6-character customer ID leaves the stored value unchanged.
                if ((this._customerID != value))
                {
                    this.RaiseDataMemberChanging("CustomerID");
                    this.ValidateProperty("CustomerID", value);
                    this._customerID = value;
                    this.RaiseDataMemberChanged("CustomerID");
                }
            }
        }

        /// <summary>
        /// Gets or sets the 'EmployeeID' value.
        /// </summary>
        [DataMember()]
        public Nullable<int> EmployeeID
        {
            get
            {
                return this._employeeID;
            }
            set
            {
                // Lifted != on int? treats null and 5 as different but null and null as equal, so
                // assigning null twice raises one change at most.
                if ((this._employeeID != value))
                {
                    this.RaiseDataMemberChanging("EmployeeID");
                    this.ValidateProperty("EmployeeID", value);
                    this._employeeID = value;
                    this.RaiseDataMemberChanged("EmployeeID");
                }
            }
        }

        /// <summary>
        /// Gets or sets the 'Freight' value.
        /// </summary>
        [DataMember()]
        public Nullable<decimal> Freight
        {
            get
            {
                return this._freight;
            }
            set
            {
                // Decimal equality ignores scale: 12.50 and 12.5 compare equal, so that assignment
                // raises no change even though the printed form differs.
                if ((this._freight != value))
                {
                    this.RaiseDataMemberChanging("Freight");
                    this.ValidateProperty("Freight", value);
                    this._freight = value;
                    this.RaiseDataMemberChanged("Freight");
                }
            }
        }

        /// <summary>
        /// Gets the 'Order_Details' association.
        /// </summary>
        [Association("Order_Order_Detail", "OrderID", "OrderID")]
        [XmlIgnore()]
        public EntityCollection<Order_Detail> Order_Details
        {
            get
            {
                // The collection is built on first read with this order's filter, attach and
                // detach callbacks.
                if ((this._order_Details == null))
                {
                    this._order_Details = new EntityCollection<Order_Detail>(this, "Order_Details", this.FilterOrder_Details, this.AttachOrder_Details, this.DetachOrder_Details);
                }
                return this._order_Details;
            }
        }

        /// <summary>
        /// Gets or sets the 'OrderDate' value.
        /// </summary>
        [DataMember()]
        public Nullable<DateTime> OrderDate
        {
            get
            {
                return this._orderDate;
            }
            set
            {
                // DateTime equality compares ticks only and ignores Kind, so an equal instant with
                // a different Kind is treated as unchanged.
                if ((this._orderDate != value))
                {
                    this.RaiseDataMemberChanging("OrderDate");
                    this.ValidateProperty("OrderDate", value);
                    this._orderDate = value;
                    this.RaiseDataMemberChanged("OrderDate");
                }
            }
        }

        /// <summary>
        /// Gets or sets the 'OrderID' value.
        /// </summary>
        [DataMember()]
        [Editable(false, AllowInitialValue=true)]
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
                // The key skips RaiseDataMemberChanging/Changed and raises only PropertyChanged.
                // Editable(false, AllowInitialValue=true) allows only its initial assignment.
                if ((this._orderID != value))
                {
                    this.ValidateProperty("OrderID", value);
                    this._orderID = value;
                    this.RaisePropertyChanged("OrderID");
                }
            }
        }

        /// <summary>
        /// Gets or sets the 'RequiredDate' value.
        /// </summary>
        [DataMember()]
        public Nullable<DateTime> RequiredDate
        {
            get
            {
                return this._requiredDate;
            }
            set
            {
                if ((this._requiredDate != value))
                {
                    // The changing notification is raised before validation, so listeners hear of
                    // the pending change even when ValidateProperty then rejects the value.
                    this.RaiseDataMemberChanging("RequiredDate");
                    this.ValidateProperty("RequiredDate", value);
                    this._requiredDate = value;
                    this.RaiseDataMemberChanged("RequiredDate");
                }
            }
        }

        /// <summary>
        /// Gets or sets the 'ShipAddress' value.
        /// </summary>
        [DataMember()]
        [StringLength(60)]
        public string ShipAddress
        {
            get
            {
                return this._shipAddress;
            }
            set
            {
                if ((this._shipAddress != value))
                {
                    // StringLength(60) applies here; a 61-character address fails validation and
                    // the old value is kept.
                    this.RaiseDataMemberChanging("ShipAddress");
                    this.ValidateProperty("ShipAddress", value);
                    this._shipAddress = value;
                    this.RaiseDataMemberChanged("ShipAddress");
                }
            }
        }

        /// <summary>
        /// Gets or sets the 'ShipCity' value.
        /// </summary>
        [DataMember()]
        [StringLength(15)]
        public string ShipCity
        {
            get
            {
                return this._shipCity;
            }
            set
            {
                if ((this._shipCity != value))
                {
                    // ShipCity has a limit of 15 characters, the same as ShipCountry and
                    // ShipRegion.
                    this.RaiseDataMemberChanging("ShipCity");
                    this.ValidateProperty("ShipCity", value);
                    this._shipCity = value;
                    this.RaiseDataMemberChanged("ShipCity");
                }
            }
        }

        /// <summary>
        /// Gets or sets the 'ShipCountry' value.
        /// </summary>
        [DataMember()]
        [StringLength(15)]
        public string ShipCountry
        {
            get
            {
                return this._shipCountry;
            }
            set
            {
                if ((this._shipCountry != value))
                {
                    this.RaiseDataMemberChanging("ShipCountry");
                    this.ValidateProperty("ShipCountry", value);
                    this._shipCountry = value;
                    this.RaiseDataMemberChanged("ShipCountry");
                }
            }
        }

        /// <summary>
        /// Gets or sets the 'ShipName' value.
        /// </summary>
        [DataMember()]
        [StringLength(40)]
        public string ShipName
        {
            get
            {
                return this._shipName;
            }
            set
            {
                if ((this._shipName != value))
                {
                    // ShipName allows up to 40 characters.
                    this.RaiseDataMemberChanging("ShipName");
                    this.ValidateProperty("ShipName", value);
                    this._shipName = value;
                    this.RaiseDataMemberChanged("ShipName");
                }
            }
        }

        /// <summary>
        /// Gets or sets the 'ShippedDate' value.
        /// </summary>
        [DataMember()]
        public Nullable<DateTime> ShippedDate
        {
            get
            {
                return this._shippedDate;
            }
            set
            {
                if ((this._shippedDate != value))
                {
                    // The null handling is the same as for the other nullable dates: null to null
                    // is no change, and null to a date is one change.
                    this.RaiseDataMemberChanging("ShippedDate");
                    this.ValidateProperty("ShippedDate", value);
                    this._shippedDate = value;
                    this.RaiseDataMemberChanged("ShippedDate");
                }
            }
        }

        /// <summary>
        /// Gets or sets the 'ShipPostalCode' value.
        /// </summary>
        [DataMember()]
        [StringLength(10)]
        public string ShipPostalCode
        {
            get
            {
                return this._shipPostalCode;
            }
            set
            {
                if ((this._shipPostalCode != value))
                {
                    // ShipPostalCode is capped at 10 characters and is stored as a string, so
                    // leading zeros are kept.
                    this.RaiseDataMemberChanging("ShipPostalCode");
                    this.ValidateProperty("ShipPostalCode", value);
                    this._shipPostalCode = value;
                    this.RaiseDataMemberChanged("ShipPostalCode");
                }
            }
        }

        /// <summary>
        /// Gets or sets the 'ShipRegion' value.
        /// </summary>
        [DataMember()]
        [StringLength(15)]
        public string ShipRegion
        {
            get
            {
                return this._shipRegion;
            }
            set
            {
                if ((this._shipRegion != value))
                {
                    this.RaiseDataMemberChanging("ShipRegion");
                    this.ValidateProperty("ShipRegion", value);
                    this._shipRegion = value;
                    this.RaiseDataMemberChanged("ShipRegion");
                }
            }
        }

        /// <summary>
        /// Gets or sets the 'ShipVia' value.
        /// </summary>
        [DataMember()]
        public Nullable<int> ShipVia
        {
            get
            {
                return this._shipVia;
            }
            set
            {
                if ((this._shipVia != value))
                {
                    // ShipVia is a nullable int with no range attribute, so any int or null passes
                    // the attribute checks.
                    this.RaiseDataMemberChanging("ShipVia");
                    this.ValidateProperty("ShipVia", value);
                    this._shipVia = value;
                    this.RaiseDataMemberChanged("ShipVia");
                }
            }
        }

        /// <summary>
        /// Runs when a detail is added to the collection. Setting the detail's Order also copies
        /// this OrderID into the detail through its setter.
        /// </summary>
        private void AttachOrder_Details(Order_Detail entity)
        {
            entity.Order = this;
        }

        /// <summary>
        /// Runs when a detail is removed. The detail's Order setter then resets its OrderID to 0.
        /// </summary>
        private void DetachOrder_Details(Order_Detail entity)
        {
            entity.Order = null;
        }

        private bool FilterOrder_Details(Order_Detail entity)
        {
            // A detail with OrderID 7 belongs to order 7. After the detach callback the detail's
            // OrderID becomes 0, so it no longer matches.
            return (entity.OrderID == this.OrderID);
        }

        /// <summary>
        /// Computes the value of the entity's unique identifier.
        /// </summary>
        /// <returns>The entity's key.</returns>
        public override object GetIdentity()
        {
            // Returns the boxed OrderID as the entity's identity within its set.
            return this._orderID;
        }
    }
}
#pragma warning restore 1591
