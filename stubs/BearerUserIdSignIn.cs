// Stand-in for the sign-in service, which is not part of this back end:
// "Authorization: Bearer <user id>" signs that user in; no header means nobody is signed in.
using System.Security.Claims;

namespace Microsoft.AspNetCore.Builder;

public static class BearerUserIdSignInExtensions
{
    public static IApplicationBuilder UseBearerUserIdSignIn(this IApplicationBuilder app)
    {
        return app.Use(async (context, next) =>
        {
            var header = context.Request.Headers.Authorization.ToString();
            if (header.StartsWith("Bearer ") && Guid.TryParse(header["Bearer ".Length..], out var userId))
            {
                context.User = new ClaimsPrincipal(new ClaimsIdentity(
                    new[] { new Claim(ClaimTypes.NameIdentifier, userId.ToString()) }, "Bearer"));
            }
            await next();
        });
    }
}
