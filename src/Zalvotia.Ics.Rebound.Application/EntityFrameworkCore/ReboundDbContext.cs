/*
 * EF Core context with one set per Rebound entity and no model configuration, so conventions
 * decide the schema; repositories reach the sets through Set<T>(), and Program creates the SQLite
 * tables from it at startup.
 */
using Microsoft.EntityFrameworkCore;
using Zalvotia.Ics.Rebound.Bills;
using Zalvotia.Ics.Rebound.Clients;
using Zalvotia.Ics.Rebound.Records;

namespace Zalvotia.Ics.Rebound.EntityFrameworkCore;

public class ReboundDbContext(DbContextOptions<ReboundDbContext> options) : DbContext(options)
{
    public DbSet<ReboundBill> ReboundBills { get; set; }
    public DbSet<ReboundClient> ReboundClients { get; set; }
    public DbSet<ReboundRecord> ReboundRecords { get; set; }
    public DbSet<ReboundRecordDetail> ReboundRecordDetails { get; set; }
    public DbSet<ReboundRecordImage> ReboundRecordImages { get; set; }
}
