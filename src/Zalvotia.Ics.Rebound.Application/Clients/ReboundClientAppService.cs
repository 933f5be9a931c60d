/*
 * Serves create, read, update, delete and paged listing of ReboundClient entities through ABP's
 * CrudAppService, mapping entities to ReboundClientDto and input from CreateUpdateReboundClientDto
 * with the maps in ReboundApplicationAutoMapperProfile. Each operation is gated by one of the
 * permission policy names set below.
 */
using System;
using Zalvotia.Ics.Rebound.Clients.Dtos;
using Volo.Abp.Application.Dtos;
using Volo.Abp.Application.Services;

namespace Zalvotia.Ics.Rebound.Clients;

public class ReboundClientAppService: 
    CrudAppService<ReboundClient, ReboundClientDto, Guid, 
        PagedAndSortedResultRequestDto, CreateUpdateReboundClientDto>, IReboundClientAppService
{
    private readonly IReboundClientRepository _repository;
    
    /// <summary>
    /// Fetching one client and paging the list need the same base policy; create, update and delete
    /// each need their own suffixed one.
    /// </summary>
    protected override string GetPolicyName { get; set; } = "Rebound.ReboundClient";
    protected override string GetListPolicyName { get; set; } = "Rebound.ReboundClient";
    protected override string CreatePolicyName { get; set; } = "Rebound.ReboundClient.Create";
    protected override string UpdatePolicyName { get; set; } = "Rebound.ReboundClient.Update";
    protected override string DeletePolicyName { get; set; } = "Rebound.ReboundClient.Delete";

    public ReboundClientAppService(IReboundClientRepository repository) : base(repository)
    {
        _repository = repository;
    }
}
