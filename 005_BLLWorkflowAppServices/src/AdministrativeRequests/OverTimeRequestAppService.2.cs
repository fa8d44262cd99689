/*
 * Turns uploaded overtime spreadsheet rows into overtime request DTOs and collects upload errors
 * per employee in a keyed dictionary, which is supplied by the caller.
 */
using System;
using System.Collections.Generic;
using BLL.Workflow._IAppServices;
using BLL.Workflow._IAppServices.AdministrativeRequests;
using BLL.Workflow.Helper;
using Models.Workflow.AdministrativeRequests.Dto;
using SharedKernel.Global.Helper;
using SharedKernel.Global.Log;
using SharedKernel.Global.SendEmailSetting;

namespace BLL.Workflow.AppServices.AdministrativeRequests
{
    public partial class OverTimeRequestAppService : WFCommonRequestFunctions, IOverTimeRequestAppService, ILogData, ISendMailData
    {
        /// <summary>
        /// The overtime length is stored as a span starting at midnight, so 90 minutes gives
        /// TimeFrom 00:00 and TimeTo 01:30. A null TrackId becomes 0, and the type code, factor,
        /// dependency and effect code are fixed values.
        /// </summary>
        private OverTimeRequestDto PrepareOverTimeRequestObject(OverTimeRequestTemplateExcelDataUpload excelData, int actionBy)
        {
            return new OverTimeRequestDto
            {
                EmployeeId = excelData.EmployeeId,
                RequestDate = excelData.RequestDate,
                TimeFrom = new TimeSpan(),
                TimeTo = TimeSpan.FromMinutes(excelData.MinutesCount),
                RecordAddDate = excelData.ClientDateTime,
                AddDateHijri = DateUtilities.ConvertDateToHijri(excelData.ClientDateTime, 0),
                RecordAddBy = actionBy,
                TrackCode = excelData.TrackId ?? 0,
                DependOn = 0,
                OvertimeEffectCode = 0,
                CostCenter = excelData.CostCenter,
                RequestDateTo = excelData.RequestDateTo,
                RequestDateHijri = DateUtilities.ConvertDateToHijri(excelData.RequestDate, 0),
                RequestDateToHijri = DateUtilities.ConvertDateToHijri(excelData.RequestDateTo, 0),
                SectionCode = excelData.SectionCode,
                OvertimeTypeCode = 1,
                Factor = 1.5D
            };
        }

        private void AddUploadErrorsForEmp(OverTimeRequestEmployeeErrorDto error, ref Dictionary<string, OverTimeRequestEmployeeErrorDto> OverTimeRequestExcelErrorLst)
        {
            // The key joins employee id and request date, for example "17_" plus the date text.
            // Dictionary.Add throws ArgumentException if a second error arrives for the same
            // employee and date.
            OverTimeRequestExcelErrorLst.Add(error.EmployeeId + "_" + error.RequestDate.ToString(), error);
        }
    }
}
