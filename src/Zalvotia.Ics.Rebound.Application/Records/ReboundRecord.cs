/*
 * A measurement record entity with child detail and image entities, plus one repository contract
 * per entity that adds nothing to IRepository. All three carry a nullable tenant id, and children
 * point to their record only through RecordId.
 */
using System;
using Volo.Abp.Domain.Entities;
using Volo.Abp.Domain.Repositories;
using Volo.Abp.MultiTenancy;

namespace Zalvotia.Ics.Rebound.Records;

public class ReboundRecord : Entity<Guid>, IMultiTenant
{
    public Guid? TenantId { get; set; }
    public string BillNo { get; set; }
    public double PresumptiveValue { get; set; }
    public DateTime ServerTime { get; set; }
    public bool IsQualified { get; set; }
    public bool IsClosed { get; set; }
    public string Closer { get; set; }
    public DateTime? CloseTime { get; set; }
    public string ClosedContent { get; set; }
    public DateTime? SmsSendTime { get; set; }
    public string SmsPhoneNumbers { get; set; }
}

public class ReboundRecordDetail : Entity<Guid>, IMultiTenant
{
    public Guid? TenantId { get; set; }
    /// <summary>
    /// Plain Guid holding the parent ReboundRecord.Id; with no navigation property, EF Core
    /// conventions declare no relationship for it.
    /// </summary>
    public Guid RecordId { get; set; }
    /// <summary>
    /// Position within the parent record; the tests upload children out of order and expect them
    /// read back sorted by this value.
    /// </summary>
    public int Index { get; set; }
    public double Value { get; set; }
}

public class ReboundRecordImage : Entity<Guid>, IMultiTenant
{
    public Guid? TenantId { get; set; }
    public Guid RecordId { get; set; }
    public int Index { get; set; }
    public string Url { get; set; }
}

public interface IReboundRecordRepository : IRepository<ReboundRecord, Guid>;

public interface IReboundRecordDetailRepository : IRepository<ReboundRecordDetail, Guid>;

public interface IReboundRecordImageRepository : IRepository<ReboundRecordImage, Guid>;
