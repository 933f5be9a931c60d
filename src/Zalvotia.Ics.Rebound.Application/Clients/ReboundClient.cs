/*
 * Client entity holding a name and nullable tenant id under a Guid key, and a repository contract
 * that adds nothing to IRepository.
 */
using System;
using Volo.Abp.Domain.Entities;
using Volo.Abp.Domain.Repositories;
using Volo.Abp.MultiTenancy;

namespace Zalvotia.Ics.Rebound.Clients;

public class ReboundClient : Entity<Guid>, IMultiTenant
{
    public Guid? TenantId { get; set; }
    public string Name { get; set; }
}

public interface IReboundClientRepository : IRepository<ReboundClient, Guid>;
