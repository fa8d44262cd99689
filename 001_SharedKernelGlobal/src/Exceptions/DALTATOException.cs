using DALTATO.Exceptions;
using Microsoft.AspNetCore.Mvc;
using System;
using System.Threading.Tasks;

namespace SharedKernel.Global.Exceptions
{
    /// <summary>
    /// Turns an exception caught by a controller into its answer: a broken rule 400, a missing
    /// record 404, a clash 409, anything else 500. A non-empty message replaces the exception's.
    /// </summary>
    public static class DALTATOException
    {
        public static Task<IActionResult> GetException(Exception exception, string message = "")
        {
            var status = exception switch
            {
                CustomException => 400,
                NotExistException => 404,
                ConflictException => 409,
                _ => 500
            };
            var text = string.IsNullOrEmpty(message) ? exception.Message : message;
            return Task.FromResult<IActionResult>(new ObjectResult(text) { StatusCode = status });
        }
    }
}
