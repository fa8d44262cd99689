using Microsoft.AspNetCore.Http;
using System.Threading.Tasks;

namespace SharedKernel.Global.Middleware
{
    /// <summary>
    /// Stand-in for the sign-in token check: the token service is not part of this program, so
    /// the request passes on unchanged; the user comes from the actionBy header.
    /// </summary>
    public class JWTMiddleware
    {
        private readonly RequestDelegate _next;

        public JWTMiddleware(RequestDelegate next)
        {
            _next = next;
        }

        public Task Invoke(HttpContext context) => _next(context);
    }
}
