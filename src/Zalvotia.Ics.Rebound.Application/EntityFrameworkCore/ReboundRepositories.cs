/*
 * EF Core repositories, one per Rebound entity, each handing the injected ReboundDbContext to the
 * generic EfCoreRepository base, which does all inserts, reads, updates and deletes. Only the bill
 * repository adds a method of its own, and it saves through the same context the base uses.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using Volo.Abp.EntityFrameworkCore;
using Zalvotia.Ics.Rebound.Bills;
using Zalvotia.Ics.Rebound.Clients;
using Zalvotia.Ics.Rebound.Records;

namespace Zalvotia.Ics.Rebound.EntityFrameworkCore;

public class EfCoreReboundBillRepository(ReboundDbContext dbContext)
    : EfCoreRepository<ReboundDbContext, ReboundBill, Guid>(dbContext), IReboundBillRepository
{
    /// <summary>
    /// Enumerating the set runs one query for every bill with this number, sets the flag on each
    /// tracked row, then saves them all in a single SaveChangesAsync; for example two rows numbered
    /// B1 both change, and with no match the save still runs but writes nothing.
    /// </summary>
    public async Task SetIsUploadedAsync(string billNo, bool isUploaded)
    {
        foreach (var bill in (await GetDbSetAsync()).Where(x => x.BillNo == billNo))
            bill.IsUploaded = isUploaded;
        await dbContext.SaveChangesAsync();
    }
}

public class EfCoreReboundClientRepository(ReboundDbContext dbContext)
    : EfCoreRepository<ReboundDbContext, ReboundClient, Guid>(dbContext), IReboundClientRepository;

public class EfCoreReboundRecordRepository(ReboundDbContext dbContext)
    : EfCoreRepository<ReboundDbContext, ReboundRecord, Guid>(dbContext), IReboundRecordRepository;

public class EfCoreReboundRecordDetailRepository(ReboundDbContext dbContext)
    : EfCoreRepository<ReboundDbContext, ReboundRecordDetail, Guid>(dbContext), IReboundRecordDetailRepository;

public class EfCoreReboundRecordImageRepository(ReboundDbContext dbContext)
    : EfCoreRepository<ReboundDbContext, ReboundRecordImage, Guid>(dbContext), IReboundRecordImageRepository;
