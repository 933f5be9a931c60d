/*
 * Boots the web host: registers the application module and a SQLite ReboundDbContext from the
 * Default connection string, creates the schema, maps conventional api routes, then serves
 * requests.
 */
using Microsoft.AspNetCore.Builder;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;
using Volo.Abp.Modularity;
using Zalvotia.Ics.Rebound;
using Zalvotia.Ics.Rebound.EntityFrameworkCore;

var builder = WebApplication.CreateBuilder(args);
builder.Services.AddApplication<ReboundApplicationModule>();
builder.Services.AddDbContext<ReboundDbContext>(o => o.UseSqlite(builder.Configuration.GetConnectionString("Default")));
var app = builder.Build();
// A scope is needed because AddDbContext registers the context as scoped; the tables must exist
// before the first request.
using (var scope = app.Services.CreateScope())
    scope.ServiceProvider.GetRequiredService<ReboundDbContext>().Database.EnsureCreated();
app.MapControllerRoute("api", "api/{controller}/{action}/{id?}");
app.Run();
