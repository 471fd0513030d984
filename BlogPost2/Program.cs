/*
 * Configures a Blazor server app with interactive server components and a scoped data access
 * layer, and copies the AdventureWorks connection string into GlobalConfig before building.
 */
using DataAccessLayer.Data;

var builder = WebApplication.CreateBuilder(args);
builder.WebHost.UseStaticWebAssets();
builder.Services.AddRazorComponents().AddInteractiveServerComponents();
builder.Services.AddScoped<IDataAccessLayer, DataAccessLayer.Data.DataAccessLayer>();
GlobalConfig.ConnectionString = builder.Configuration.GetConnectionString("AdventureWorks");

var app = builder.Build();
app.UseAntiforgery();
app.MapStaticAssets();
app.MapRazorComponents<BlogPost2.Pages.App>().AddInteractiveServerRenderMode();
app.Run();
