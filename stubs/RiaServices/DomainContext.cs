// Replacement for the WCF RIA Services client's domain context and its HTTP client, and the service contract
// attributes that the generated code carries.
namespace System.ServiceModel.DomainServices.Client
{
    using System.ComponentModel.DataAnnotations;
    using System.Net.Http.Headers;
    using System.Reflection;
    using System.Runtime.ExceptionServices;
    using System.Runtime.Serialization;
    using System.Runtime.Serialization.Json;
    using System.Windows;

    public abstract class DomainContext
    {
        private readonly DomainClient domainClient;

        protected DomainContext(DomainClient domainClient)
        {
            this.domainClient = domainClient;
            this.EntityContainer = this.CreateEntityContainer();
        }

        public EntityContainer EntityContainer { get; }

        /// <summary>
        /// Loads the query's entities into this context, then calls back.
        /// </summary>
        public void Load<TEntity>(EntityQuery<TEntity> query, Action<LoadOperation<TEntity>> callback, object userState) where TEntity : Entity
        {
            this.Complete(this.domainClient.Query<TEntity>(query.QueryName), loaded =>
            {
                this.EntityContainer.GetEntitySet<TEntity>().Merge(loaded ?? []);
                callback?.Invoke(new LoadOperation<TEntity>());
            });
        }

        /// <summary>
        /// Sends the modified entities to the service; they are unmodified once it has stored them.
        /// </summary>
        public void SubmitChanges()
        {
            var changes = this.EntityContainer.ModifiedEntities.ToList();
            var changeSet = changes.Select(entity => new ChangeSetEntry { Operation = "Update", Entity = entity });
            this.Complete(this.domainClient.Submit(changeSet), submitted => changes.ForEach(entity => entity.IsModified &= !submitted));
        }

        protected abstract EntityContainer CreateEntityContainer();

        /// <summary>
        /// Checks each given parameter against the validation attributes of the method's parameter of that name.
        /// </summary>
        protected void ValidateMethod(string methodName, IDictionary<string, object> parameters)
        {
            foreach (var parameter in this.GetType().GetMethod(methodName).GetParameters())
            {
                Validator.ValidateValue(parameters[parameter.Name], new ValidationContext(this) { MemberName = parameter.Name }, parameter.GetCustomAttributes<ValidationAttribute>());
            }
        }

        protected EntityQuery<TEntity> CreateQuery<TEntity>(string queryName, IDictionary<string, object> parameters, bool hasSideEffects, bool isComposable) where TEntity : Entity
        {
            return new EntityQuery<TEntity>(queryName);
        }

        /// <summary>
        /// The operation completes on the caller's SynchronizationContext, the dispatcher in the app. Its error, which no
        /// callback here handles, is then thrown there.
        /// </summary>
        private void Complete<TResult>(Task<TResult> operation, Action<TResult> completed)
        {
            var context = SynchronizationContext.Current ?? new SynchronizationContext();
            context.OperationStarted();
            operation.ContinueWith(task =>
            {
                context.Post(_ =>
                {
                    completed(task.IsFaulted ? default : task.Result);
                    if (task.IsFaulted)
                    {
                        ExceptionDispatchInfo.Throw(task.Exception.InnerException);
                    }
                }, null);
                context.OperationCompleted();
            });
        }
    }

    public sealed class EntityQuery<TEntity> where TEntity : Entity
    {
        internal EntityQuery(string queryName)
        {
            this.QueryName = queryName;
        }

        internal string QueryName { get; }
    }

    public sealed class LoadOperation<TEntity> where TEntity : Entity
    {
    }

    public abstract class DomainClient
    {
        internal abstract Task<IEnumerable<Entity>> Query<TEntity>(string queryName) where TEntity : Entity;

        internal abstract Task<bool> Submit(IEnumerable<ChangeSetEntry> changeSet);
    }

    /// <summary>
    /// Calls the service over HTTP: GET of a query's name answers {"RootResults":[...]}, POST of SubmitChanges takes
    /// the change set. Entities travel as their data contracts in JSON.
    /// </summary>
    public sealed class WebDomainClient<TContract> : DomainClient where TContract : class
    {
        private static readonly HttpClient Http = new HttpClient();
        private static readonly DateTimeFormat Dates = new DateTimeFormat("s");
        private readonly Uri serviceUri;

        /// <summary>
        /// A relative address is the service's beside the address the app was loaded from.
        /// </summary>
        public WebDomainClient(Uri serviceUri)
        {
            this.serviceUri = serviceUri.IsAbsoluteUri ? serviceUri : new Uri(Application.Current.Host.Source, serviceUri);
        }

        internal override async Task<IEnumerable<Entity>> Query<TEntity>(string queryName)
        {
            using var response = await Http.GetAsync(this.serviceUri + "/" + queryName).ConfigureAwait(false);
            var serializer = new DataContractJsonSerializer(typeof(QueryResult<TEntity>), new DataContractJsonSerializerSettings { DateTimeFormat = Dates });
            return ((QueryResult<TEntity>)serializer.ReadObject(await response.EnsureSuccessStatusCode().Content.ReadAsStreamAsync().ConfigureAwait(false))).RootResults;
        }

        internal override async Task<bool> Submit(IEnumerable<ChangeSetEntry> changeSet)
        {
            var entries = changeSet.ToList();
            var body = new MemoryStream();
            new DataContractJsonSerializer(entries.GetType(), new DataContractJsonSerializerSettings { DateTimeFormat = Dates, KnownTypes = entries.Select(entry => entry.Entity.GetType()).Distinct() }).WriteObject(body, entries);
            var content = new ByteArrayContent(body.ToArray()) { Headers = { ContentType = new MediaTypeHeaderValue("application/json") } };
            using var response = await Http.PostAsync(this.serviceUri + "/SubmitChanges", content).ConfigureAwait(false);
            response.EnsureSuccessStatusCode();
            return true;
        }
    }

    [DataContract]
    public sealed class QueryResult<T>
    {
        [DataMember]
        public IEnumerable<T> RootResults { get; set; }
    }

    /// <summary>
    /// One change of a change set: the operation and the entity as it is now.
    /// </summary>
    [DataContract]
    public sealed class ChangeSetEntry
    {
        [DataMember]
        public string Operation { get; set; }

        [DataMember]
        public Entity Entity { get; set; }
    }

    public sealed class DomainServiceFault
    {
    }
}

namespace System.ServiceModel.DomainServices.Client.ApplicationServices
{
    public abstract class WebContextBase
    {
        protected WebContextBase()
        {
            Current = this;
        }

        /// <summary>
        /// The context created last.
        /// </summary>
        public static WebContextBase Current { get; private set; }
    }
}

namespace System.ServiceModel.Web
{
    [AttributeUsage(AttributeTargets.Method)]
    public sealed class WebGetAttribute : Attribute
    {
    }
}
