/*
 * Builds the host from ABP modules and initializes them, which creates the database, then serves
 * the controllers behind an error handler and the bearer sign-in.
 */
using QuaviNia.XTime.UserRelation;
using Volo.Abp;

var builder = WebApplication.CreateBuilder(args);
var abpApplication = await builder.Services.AddApplicationAsync<UserRelationHttpApiHostModule>();
var app = builder.Build();
await abpApplication.InitializeAsync(app.Services);

// A BusinessException reaches the client as ABP answers it.
app.Use(async (context, next) =>
{
    // Added before the sign-in and the controllers, so it catches what they throw.
    try
    {
        await next();
    }
    catch (BusinessException exception)
    {
        // Each BusinessException becomes 403 with a JSON body holding its code and message.
        context.Response.StatusCode = StatusCodes.Status403Forbidden;
        await context.Response.WriteAsJsonAsync(new { error = new { code = exception.Code, message = exception.Message } });
    }
});
app.UseBearerUserIdSignIn();
app.MapControllers();
await app.RunAsync();
