/*
 * Base for domain entities: a fresh Guid id per instance, plus tenant, soft-delete and update
 * fields. It also keeps a private event list that subclasses append to and callers see only
 * through a live read-only view.
 */
using System;
using System.Collections.Generic;
using GymApp.Domain.Events;

namespace GymApp.Domain.Entities
{
    public abstract class BaseEntity
    {
        private readonly List<IDomainEvent> _domainEvents = new();

        public Guid Id { get; set; } = Guid.NewGuid();
        public Guid TenantId { get; set; }
        public bool IsDeleted { get; set; }
        public DateTime? UpdatedAt { get; set; }

        public IReadOnlyCollection<IDomainEvent> DomainEvents => _domainEvents.AsReadOnly();

        protected void AddDomainEvent(IDomainEvent domainEvent)
        {
            _domainEvents.Add(domainEvent);
        }
    }
}
