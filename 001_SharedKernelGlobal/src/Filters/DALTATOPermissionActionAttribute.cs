using Microsoft.AspNetCore.Mvc.Filters;
using System;

namespace SharedKernel.Global.Filters
{
    /// <summary>
    /// Stand-in: the privilege codes an action needs are checked by the sign-in and privilege
    /// service, which is not part of this program; here the codes are kept and the request passes.
    /// </summary>
    [AttributeUsage(AttributeTargets.Method | AttributeTargets.Class)]
    public class DALTATOPermissionActionAttribute : ActionFilterAttribute
    {
        public int[] Privileges { get; }

        public DALTATOPermissionActionAttribute(int[] privileges)
        {
            Privileges = privileges;
        }
    }
}
