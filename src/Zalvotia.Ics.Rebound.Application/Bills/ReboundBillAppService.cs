/*
 * Serves create, read, update, delete and paged listing of ReboundBill entities through ABP's
 * CrudAppService, which maps entities to ReboundBillDto and input from CreateUpdateReboundBillDto
 * using the maps in ReboundApplicationAutoMapperProfile. Each operation is gated by one of the
 * permission policy names set below.
 */
using System;
using Zalvotia.Ics.Rebound.Bills.Dtos;
using Volo.Abp.Application.Dtos;
using Volo.Abp.Application.Services;

namespace Zalvotia.Ics.Rebound.Bills;

public class ReboundBillAppService: 
    CrudAppService<ReboundBill, ReboundBillDto, Guid, 
        PagedAndSortedResultRequestDto, CreateUpdateReboundBillDto>, IReboundBillAppService
{
    private readonly IReboundBillRepository _repository;
    
    /// <summary>
    /// Single reads and list reads share one policy, so granting it allows both, while each write
    /// needs its own suffixed policy.
    /// </summary>
    protected override string GetPolicyName { get; set; } = "Rebound.ReboundBill";
    protected override string GetListPolicyName { get; set; } = "Rebound.ReboundBill";
    protected override string CreatePolicyName { get; set; } = "Rebound.ReboundBill.Create";
    protected override string UpdatePolicyName { get; set; } = "Rebound.ReboundBill.Update";
    protected override string DeletePolicyName { get; set; } = "Rebound.ReboundBill.Delete";
    

    public ReboundBillAppService(IReboundBillRepository repository) : base(repository)
    {
        _repository = repository;
    }
}
