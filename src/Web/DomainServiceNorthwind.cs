#pragma warning disable 1591

namespace TreeViewDNDWithRia.Web
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.ComponentModel.DataAnnotations;
    using System.Linq;
    using System.ServiceModel;
    using System.ServiceModel.DomainServices.Client;
    using System.ServiceModel.DomainServices.Client.ApplicationServices;
    using System.ServiceModel.Web;
    using TreeViewDNDWithRia.Web;
    
    
    /// <summary>
    /// The <see cref="DomainContext"/> for the 'DomainServiceNorthwind' service.
    /// </summary>
    public sealed partial class DomainServiceNorthwind : DomainContext
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="DomainServiceNorthwind"/> class.
        /// </summary>
        public DomainServiceNorthwind() : 
                this(new WebDomainClient<IDomainServiceNorthwindContract>(new Uri("TreeViewDNDWithRia-Web-DomainServiceNorthwind.svc", UriKind.Relative)))
        {
        }
        
        /// <summary>
        /// Initializes a new instance of the <see cref="DomainServiceNorthwind"/> class with the specified service URI.
        /// </summary>
        /// <param name="serviceUri">The DomainServiceNorthwind service URI.</param>
        public DomainServiceNorthwind(Uri serviceUri) : 
                this(new WebDomainClient<IDomainServiceNorthwindContract>(serviceUri))
        {
        }
        
        /// <summary>
        /// Initializes a new instance of the <see cref="DomainServiceNorthwind"/> class with the specified <paramref name="domainClient"/>.
        /// </summary>
        /// <param name="domainClient">The DomainClient instance to use for this DomainContext.</param>
        public DomainServiceNorthwind(DomainClient domainClient) : 
                base(domainClient)
        {
        }
        
        #region Client EntitySet Properties
        /// <summary>
        /// Gets the 'Categories' <see cref="EntitySet"/>.
        /// </summary>
        public EntitySet<Category> Categories
        {
            get
            {
                return this.EntityContainer.GetEntitySet<Category>();
            }
        }
        
        /// <summary>
        /// Gets the 'Order_Details' <see cref="EntitySet"/>.
        /// </summary>
        public EntitySet<Order_Detail> Order_Details
        {
            get
            {
                return this.EntityContainer.GetEntitySet<Order_Detail>();
            }
        }
        
        /// <summary>
        /// Gets the 'Orders' <see cref="EntitySet"/>.
        /// </summary>
        public EntitySet<Order> Orders
        {
            get
            {
                return this.EntityContainer.GetEntitySet<Order>();
            }
        }
        
        /// <summary>
        /// Gets the 'Products' <see cref="EntitySet"/>.
        /// </summary>
        public EntitySet<Product> Products
        {
            get
            {
                return this.EntityContainer.GetEntitySet<Product>();
            }
        }
        #endregion
        #region Client Method Invocation
        /// <summary>
        /// Invokes the GetCategories operation.
        /// </summary>
        /// <returns>An <see cref="EntityQuery{T}"/> instance that may be used to execute this query.</returns>
        public EntityQuery<Category> GetCategoriesQuery()
        {
            // Checks the operation name and its (empty) parameter list before the query is built.
            this.ValidateMethod("GetCategoriesQuery", null);
            // The false and true arguments are the query's side-effect and composable flags, so
            // callers may add Where or OrderBy clauses before the query is loaded.
            return base.CreateQuery<Category>("GetCategories", null, false, true);
        }
        
        /// <summary>
        /// Invokes the GetOrder_Details operation.
        /// </summary>
        /// <returns>An <see cref="EntityQuery{T}"/> instance that may be used to execute this query.</returns>
        public EntityQuery<Order_Detail> GetOrder_DetailsQuery()
        {
            // Checks the operation name and its empty parameter list before the query is built.
            this.ValidateMethod("GetOrder_DetailsQuery", null);
            // Same flags as the other queries: no side effects, and the query may be composed
            // further before loading.
            return base.CreateQuery<Order_Detail>("GetOrder_Details", null, false, true);
        }
        
        /// <summary>
        /// Invokes the GetOrders operation.
        /// </summary>
        /// <returns>An <see cref="EntityQuery{T}"/> instance that may be used to execute this query.</returns>
        public EntityQuery<Order> GetOrdersQuery()
        {
            // Checks the operation name and its empty parameter list before the query is built.
            this.ValidateMethod("GetOrdersQuery", null);
            // Same flags as the other queries: no side effects, and the query may be composed
            // further before loading.
            return base.CreateQuery<Order>("GetOrders", null, false, true);
        }
        
        /// <summary>
        /// Invokes the GetProducts operation.
        /// </summary>
        /// <returns>An <see cref="EntityQuery{T}"/> instance that may be used to execute this query.</returns>
        public EntityQuery<Product> GetProductsQuery()
        {
            // Checks the operation name and its empty parameter list before the query is built.
            this.ValidateMethod("GetProductsQuery", null);
            // The tree's products come from this query; since it is composable, callers can narrow
            // it before loading.
            return base.CreateQuery<Product>("GetProducts", null, false, true);
        }
        #endregion
        /// <summary>
        /// Creates the <see cref="DomainServiceNorthwindEntityContainer"/>.
        /// </summary>
        /// <returns>The new parent <see cref="EntityContainer"/> instance.</returns>
        protected override EntityContainer CreateEntityContainer()
        {
            // The base context calls this to build its container, so every entity set must be
            // registered in the container's constructor.
            return new DomainServiceNorthwindEntityContainer();
        }
        
        /// <summary>
        /// Represents the container for all <see cref="EntitySet"/> instances.
        /// </summary>
        internal sealed partial class DomainServiceNorthwindEntityContainer : EntityContainer
        {
            /// <summary>
            /// Initializes a new instance of the <see cref="DomainServiceNorthwindEntityContainer"/> class.
            /// </summary>
            public DomainServiceNorthwindEntityContainer()
            {
                // EntitySetOperations.All allows add, edit and remove on categories; the sets
                // registered here are the only types the Categories, Orders, Order_Details and
                // Products properties can return.
                this.CreateEntitySet<Category>(EntitySetOperations.All);
                this.CreateEntitySet<Order>(EntitySetOperations.All);
                this.CreateEntitySet<Order_Detail>(EntitySetOperations.All);
                // Products need edit rights so that a product moved to another category can be
                // submitted back to the service.
                this.CreateEntitySet<Product>(EntitySetOperations.All);
            }
        }
        
        /// <summary>
        /// Defines the client side contract for the DomainServiceNorthwind service.
        /// </summary>
        [ServiceContract()]
        public interface IDomainServiceNorthwindContract
        {
            /// <summary>
            /// Starts an asynchronous call to the GetCategories operation.
            /// </summary>
            /// <param name="callback">The optional asynchronous callback.</param>
            /// <param name="asyncState">The optional asynchronous state.</param>
            /// <returns>An <see cref="IAsyncResult"/> instance that represents the status of the operation.</returns>
            [OperationContract(Action="http://tempuri.org/DomainServiceNorthwind/GetCategories", ReplyAction="http://tempuri.org/DomainServiceNorthwind/GetCategoriesResponse", AsyncPattern=true)]
            [FaultContract(typeof(DomainServiceFault), Action="http://tempuri.org/DomainServiceNorthwind/GetCategoriesDomainServiceFault", Name="DomainServiceFault", Namespace="DomainServices")]
            [WebGet()]
            IAsyncResult BeginGetCategories(AsyncCallback callback, object asyncState);
            
            /// <summary>
            /// Completes the asynchronous call to the GetCategories operation.
            /// </summary>
            /// <param name="result">The asynchronous result.</param>
            /// <returns>The query result value.</returns>
            QueryResult<Category> EndGetCategories(IAsyncResult result);
            
            /// <summary>
            /// Starts an asynchronous call to the GetOrder_Details operation.
            /// </summary>
            /// <param name="callback">The optional asynchronous callback.</param>
            /// <param name="asyncState">The optional asynchronous state.</param>
            /// <returns>An <see cref="IAsyncResult"/> instance that represents the status of the operation.</returns>
            [OperationContract(Action="http://tempuri.org/DomainServiceNorthwind/GetOrder_Details", ReplyAction="http://tempuri.org/DomainServiceNorthwind/GetOrder_DetailsResponse", AsyncPattern=true)]
            [FaultContract(typeof(DomainServiceFault), Action="http://tempuri.org/DomainServiceNorthwind/GetOrder_DetailsDomainServiceFault", Name="DomainServiceFault", Namespace="DomainServices")]
            [WebGet()]
            IAsyncResult BeginGetOrder_Details(AsyncCallback callback, object asyncState);
            
            /// <summary>
            /// Completes the asynchronous call to the GetOrder_Details operation.
            /// </summary>
            /// <param name="result">The asynchronous result.</param>
            /// <returns>The query result value.</returns>
            QueryResult<Order_Detail> EndGetOrder_Details(IAsyncResult result);
            
            /// <summary>
            /// Starts an asynchronous call to the GetOrders operation.
            /// </summary>
            /// <param name="callback">The optional asynchronous callback.</param>
            /// <param name="asyncState">The optional asynchronous state.</param>
            /// <returns>An <see cref="IAsyncResult"/> instance that represents the status of the operation.</returns>
            [OperationContract(Action="http://tempuri.org/DomainServiceNorthwind/GetOrders", ReplyAction="http://tempuri.org/DomainServiceNorthwind/GetOrdersResponse", AsyncPattern=true)]
            [FaultContract(typeof(DomainServiceFault), Action="http://tempuri.org/DomainServiceNorthwind/GetOrdersDomainServiceFault", Name="DomainServiceFault", Namespace="DomainServices")]
            [WebGet()]
            IAsyncResult BeginGetOrders(AsyncCallback callback, object asyncState);
            
            /// <summary>
            /// Completes the asynchronous call to the GetOrders operation.
            /// </summary>
            /// <param name="result">The asynchronous result.</param>
            /// <returns>The query result value.</returns>
            QueryResult<Order> EndGetOrders(IAsyncResult result);
            
            /// <summary>
            /// Starts an asynchronous call to the GetProducts operation.
            /// </summary>
            /// <param name="callback">The optional asynchronous callback.</param>
            /// <param name="asyncState">The optional asynchronous state.</param>
            /// <returns>An <see cref="IAsyncResult"/> instance that represents the status of the operation.</returns>
            [OperationContract(Action="http://tempuri.org/DomainServiceNorthwind/GetProducts", ReplyAction="http://tempuri.org/DomainServiceNorthwind/GetProductsResponse", AsyncPattern=true)]
            [FaultContract(typeof(DomainServiceFault), Action="http://tempuri.org/DomainServiceNorthwind/GetProductsDomainServiceFault", Name="DomainServiceFault", Namespace="DomainServices")]
            [WebGet()]
            IAsyncResult BeginGetProducts(AsyncCallback callback, object asyncState);
            
            /// <summary>
            /// Completes the asynchronous call to the GetProducts operation.
            /// </summary>
            /// <param name="result">The asynchronous result.</param>
            /// <returns>The query result value.</returns>
            QueryResult<Product> EndGetProducts(IAsyncResult result);
            
            /// <summary>
            /// Starts an asynchronous call to the SubmitChanges operation.
            /// </summary>
            /// <param name="changeSet">The change set to apply.</param>
            /// <param name="callback">The optional asynchronous callback.</param>
            /// <param name="asyncState">The optional asynchronous state.</param>
            /// <returns>An <see cref="IAsyncResult"/> instance that represents the status of the operation.</returns>
            [OperationContract(Action="http://tempuri.org/DomainServiceNorthwind/SubmitChanges", ReplyAction="http://tempuri.org/DomainServiceNorthwind/SubmitChangesResponse", AsyncPattern=true)]
            [FaultContract(typeof(DomainServiceFault), Action="http://tempuri.org/DomainServiceNorthwind/SubmitChangesDomainServiceFault", Name="DomainServiceFault", Namespace="DomainServices")]
            IAsyncResult BeginSubmitChanges(IEnumerable<ChangeSetEntry> changeSet, AsyncCallback callback, object asyncState);
            
            /// <summary>
            /// Completes the asynchronous call to the SubmitChanges operation.
            /// </summary>
            /// <param name="result">The asynchronous result.</param>
            /// <returns>The collection of the resulting <see cref="ChangeSetEntry"/> objects.</returns>
            IEnumerable<ChangeSetEntry> EndSubmitChanges(IAsyncResult result);
        }
    }
}
#pragma warning restore 1591
