/*
 * Groups a template, the employees to mail and the acting user code for one send.
 */
using System.Collections.Generic;
namespace SharedKernel.Global.Dto
{
    public partial class SendCommonMailDto
    {
         public EmailTemplateDto EmailTemplateDto { get; set; }
         /// <summary>
         /// Each EmployeeDto carries its own EMail; the list is null until set.
         /// </summary>
         public List<EmployeeDto> lstMailAddresses { get; set; }
         public int ActionBy { get; set; }

    }
}
