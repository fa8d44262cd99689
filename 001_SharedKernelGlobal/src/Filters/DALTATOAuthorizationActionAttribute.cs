using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Mvc.Filters;
using System;

namespace SharedKernel.Global.Filters
{
    /// <summary>
    /// The action needs a signed-in user: a request without the actionBy user header is refused
    /// with 401.
    /// </summary>
    [AttributeUsage(AttributeTargets.Method | AttributeTargets.Class)]
    public class DALTATOAuthorizationActionAttribute : ActionFilterAttribute
    {
        public override void OnActionExecuting(ActionExecutingContext context)
        {
            int.TryParse(context.HttpContext.Request.Headers["actionBy"].ToString(), out var user);
            if (user <= 0)
                context.Result = new UnauthorizedResult();
        }
    }
}
