// Replacement for the WCF RIA Services client's entities: validation, change tracking, identity and associations.
namespace System.ServiceModel.DomainServices.Client
{
    using System.Collections;
    using System.ComponentModel;
    using System.ComponentModel.DataAnnotations;
    using System.Runtime.Serialization;

    [DataContract]
    public abstract class Entity : INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// The set the entity is tracked in; null while detached.
        /// </summary>
        internal EntitySet EntitySet { get; set; }

        /// <summary>
        /// Changed since it was loaded or its last change was submitted.
        /// </summary>
        internal bool IsModified { get; set; }

        public abstract object GetIdentity();

        /// <summary>
        /// The entities of that type in the context this one is tracked in.
        /// </summary>
        internal IEnumerable<T> Tracked<T>() where T : Entity
        {
            return (IEnumerable<T>)this.EntitySet?.EntityContainer.GetEntitySet<T>() ?? Enumerable.Empty<T>();
        }

        /// <summary>
        /// Checks the value against the member's validation attributes; throws ValidationException when it fails.
        /// </summary>
        protected void ValidateProperty(string propertyName, object value)
        {
            Validator.ValidateProperty(value, new ValidationContext(this) { MemberName = propertyName });
        }

        /// <summary>
        /// Nothing is tracked before the write: the change counts once it is made.
        /// </summary>
        protected void RaiseDataMemberChanging(string propertyName)
        {
        }

        /// <summary>
        /// A tracked entity whose data member changed is modified.
        /// </summary>
        protected void RaiseDataMemberChanged(string propertyName)
        {
            this.IsModified |= this.EntitySet != null;
            this.RaisePropertyChanged(propertyName);
        }

        protected void RaisePropertyChanged(string propertyName)
        {
            this.PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }

    public static class EntityKey
    {
        /// <summary>
        /// A key of two parts, equal to any other of equal parts.
        /// </summary>
        public static object Create<TKey1, TKey2>(TKey1 v1, TKey2 v2)
        {
            return Tuple.Create(v1, v2);
        }
    }

    [AttributeUsage(AttributeTargets.Property)]
    public sealed class RoundtripOriginalAttribute : Attribute
    {
    }

    public enum EntitySetOperations
    {
        All,
    }

    public abstract class EntityContainer
    {
        private readonly Dictionary<Type, EntitySet> entitySets = new Dictionary<Type, EntitySet>();

        internal IEnumerable<Entity> ModifiedEntities
        {
            get { return this.entitySets.Values.SelectMany(set => set.Entities.Values).Where(entity => entity.IsModified); }
        }

        public EntitySet<TEntity> GetEntitySet<TEntity>() where TEntity : Entity
        {
            return (EntitySet<TEntity>)this.entitySets[typeof(TEntity)];
        }

        protected void CreateEntitySet<TEntity>(EntitySetOperations supportedOperations) where TEntity : Entity
        {
            this.entitySets[typeof(TEntity)] = new EntitySet<TEntity> { EntityContainer = this };
        }
    }

    public abstract class EntitySet
    {
        /// <summary>
        /// The tracked entities by identity, in the order they were loaded.
        /// </summary>
        internal readonly Dictionary<object, Entity> Entities = new Dictionary<object, Entity>();

        internal EntityContainer EntityContainer { get; init; }

        /// <summary>
        /// Tracks each loaded entity, unless one of its identity is tracked already: that one keeps its place and, when
        /// unmodified, takes the loaded values.
        /// </summary>
        internal void Merge(IEnumerable<Entity> loaded)
        {
            foreach (var entity in loaded)
            {
                if (!this.Entities.TryGetValue(entity.GetIdentity(), out var current))
                {
                    entity.EntitySet = this;
                    this.Entities.Add(entity.GetIdentity(), entity);
                }
                else if (!current.IsModified)
                {
                    foreach (var member in entity.GetType().GetProperties().Where(p => p.IsDefined(typeof(DataMemberAttribute), false)))
                    {
                        member.SetValue(current, member.GetValue(entity));
                    }
                    current.IsModified = false;
                }
            }
        }
    }

    public sealed class EntitySet<TEntity> : EntitySet, IEnumerable<TEntity> where TEntity : Entity
    {
        public IEnumerator<TEntity> GetEnumerator()
        {
            return this.Entities.Values.Cast<TEntity>().GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return this.GetEnumerator();
        }
    }

    /// <summary>
    /// The entities of the parent's context that belong to the parent.
    /// </summary>
    public sealed class EntityCollection<TEntity> : IEnumerable<TEntity> where TEntity : Entity
    {
        private readonly Entity parent;
        private readonly Func<TEntity, bool> entityPredicate;
        private readonly Action<TEntity> attachAction;
        private readonly Action<TEntity> detachAction;

        public EntityCollection(Entity parent, string memberName, Func<TEntity, bool> entityPredicate, Action<TEntity> attachAction, Action<TEntity> detachAction)
        {
            this.parent = parent;
            this.entityPredicate = entityPredicate;
            this.attachAction = attachAction;
            this.detachAction = detachAction;
        }

        public void Add(TEntity entity)
        {
            this.attachAction(entity);
        }

        public void Remove(TEntity entity)
        {
            this.detachAction(entity);
        }

        public IEnumerator<TEntity> GetEnumerator()
        {
            return this.parent.Tracked<TEntity>().Where(this.entityPredicate).GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return this.GetEnumerator();
        }
    }

    /// <summary>
    /// The entity of the parent's context that the parent refers to.
    /// </summary>
    public sealed class EntityRef<TEntity> where TEntity : Entity
    {
        private readonly Entity parent;
        private readonly Func<TEntity, bool> entityPredicate;
        private TEntity entity;
        private bool assigned;

        public EntityRef(Entity parent, string memberName, Func<TEntity, bool> entityPredicate)
        {
            this.parent = parent;
            this.entityPredicate = entityPredicate;
        }

        /// <summary>
        /// The entity last set, null included, while it still fits the parent's key; else the one of the context that
        /// does.
        /// </summary>
        public TEntity Entity
        {
            get
            {
                return this.assigned && (this.entity == null || this.entityPredicate(this.entity))
                    ? this.entity
                    : this.parent.Tracked<TEntity>().FirstOrDefault(this.entityPredicate);
            }
            set
            {
                this.entity = value;
                this.assigned = true;
            }
        }
    }
}
