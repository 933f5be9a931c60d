/*
 * Bill entity with a Guid key, nullable tenant id and upload flag, plus a repository contract for
 * it.
 */
using System;
using System.Threading.Tasks;
using Volo.Abp.Domain.Entities;
using Volo.Abp.Domain.Repositories;
using Volo.Abp.MultiTenancy;

namespace Zalvotia.Ics.Rebound.Bills;

public class ReboundBill : Entity<Guid>, IMultiTenant
{
    public Guid? TenantId { get; set; }
    public string BillNo { get; set; }
    public bool IsUploaded { get; set; }
}

public interface IReboundBillRepository : IRepository<ReboundBill, Guid>
{
    /// <summary>
    /// The EF Core implementation updates every bill with this number, not one row by key.
    /// </summary>
    Task SetIsUploadedAsync(string billNo, bool isUploaded);
}
