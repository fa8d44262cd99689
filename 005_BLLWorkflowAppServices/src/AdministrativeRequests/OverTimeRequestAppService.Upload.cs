/*
 * Bulk-loads overtime requests from an Excel upload. Each data row of the first worksheet is read
 * into a template object, turned into a request by PrepareOverTimeRequestObject and saved through
 * SaveRequest. Config parameters are read once and shared by every row. Save failures are
 * collected per employee rather than stopping the upload.
 */
using Logging;
using DAL.Workflow;
using DAL.Workflow.Models;
using Models.Workflow.AdministrativeRequests.Dto;
using OfficeOpenXml;
using SharedKernel.Global.Dto;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace BLL.Workflow.AppServices.AdministrativeRequests
{
    public partial class OverTimeRequestAppService
    {
        /// <summary>
        /// Saves an overtime request for each row of the first sheet, from row 2: employee, date,
        /// to-date, minutes, track, cost centre, section. A row that fails is returned as its
        /// employee's error for its date; the other rows are still saved.
        /// </summary>
        public List<OverTimeRequestEmployeeErrorDto> UploadOverTimeRequests(PostedFileDataDto file, int actionBy, DateTime clientDateTime)
        {
            // Errors go through AddUploadErrorsForEmp by ref, which decides how entries are keyed
            // and merged. Only the collected values are returned, and an empty list means every
            // row was saved.
            var errors = new Dictionary<string, OverTimeRequestEmployeeErrorDto>();
            // Read once before the loop, so all rows of one upload are checked against the same
            // settings.
            var config = GetOverTimeRequestConfigParameter();
            // The whole file is already in memory. The using declaration disposes the package when
            // the method returns, including on an exception.
            using var package = new ExcelPackage(new MemoryStream(file.FileContent));
            // First() throws InvalidOperationException for a workbook with no sheets, and only the
            // first sheet is ever read.
            var sheet = package.Workbook.Worksheets.First();
            // Row 1 is skipped as the header. An empty sheet has a null Dimension, giving 0 rows,
            // so the loop does not run. For example, data ending at row 5 gives rows 2 to 5, four
            // requests.
            for (int row = 2; row <= (sheet.Dimension?.End.Row ?? 0); row++)
            {
                // Parsing runs outside the try. An unparsable date or number therefore ends the
                // upload with an exception, and rows before it have already gone through
                // SaveRequest. An empty employee or minutes cell converts to 0, and an empty track
                // cell becomes null.
                var excelData = new OverTimeRequestTemplateExcelDataUpload
                {
                    EmployeeId = Convert.ToInt32(sheet.Cells[row, 1].Value),
                    RequestDate = DateTime.Parse(sheet.Cells[row, 2].Text),
                    RequestDateTo = DateTime.Parse(sheet.Cells[row, 3].Text),
                    MinutesCount = Convert.ToDouble(sheet.Cells[row, 4].Value),
                    TrackId = string.IsNullOrEmpty(sheet.Cells[row, 5].Text) ? (int?)null : Convert.ToInt32(sheet.Cells[row, 5].Value),
                    CostCenter = sheet.Cells[row, 6].Text,
                    SectionCode = sheet.Cells[row, 7].Text,
                    ClientDateTime = clientDateTime
                };
                try
                {
                    // Fresh empty lists are passed for each row, so nothing gathered in those
                    // lists carries over from one row to the next.
                    SaveRequest(PrepareOverTimeRequestObject(excelData, actionBy), new List<EmployeeDto>(), new List<AuditDataModel>(), config, new List<long>());
                }
                catch (Exception ex)
                {
                    // Only the exception message is kept, tagged with the row's employee and date.
                    AddUploadErrorsForEmp(new OverTimeRequestEmployeeErrorDto { EmployeeId = excelData.EmployeeId, RequestDate = excelData.RequestDate, Message = ex.Message }, ref errors);
                }
            }
            return errors.Values.ToList();
        }

        /// <summary>The overtime settings of ConfigParameters (a missing one is 0 or false).</summary>
        private OverTimeRequestConfigParameter GetOverTimeRequestConfigParameter()
        {
            // The local function reads one key at a time. A missing value is null, and Convert
            // turns null into 0 or false. Text that does not parse throws FormatException; for the
            // booleans only "True"/"False" are accepted, so "1" throws.
            string Value(string key) => _unitOfWork.ConfigParametersRepo.GetConfigParameterValueByKey(key);
            // Keys come from nameof, so renaming a property of OverTimeRequestConfigParameter
            // changes which config key is read.
            return new OverTimeRequestConfigParameter
            {
                WFMinOverTimeHoursCount = Convert.ToInt32(Value(nameof(OverTimeRequestConfigParameter.WFMinOverTimeHoursCount))),
                WFMaxOverTimeHoursCount = Convert.ToDouble(Value(nameof(OverTimeRequestConfigParameter.WFMaxOverTimeHoursCount))),
                WFMethodOFCalculateOvertime = Convert.ToInt32(Value(nameof(OverTimeRequestConfigParameter.WFMethodOFCalculateOvertime))),
                WFChangeOvertimeTrack = Convert.ToBoolean(Value(nameof(OverTimeRequestConfigParameter.WFChangeOvertimeTrack))),
                WFOverTimeHoursCountForChangeTrack = Convert.ToDouble(Value(nameof(OverTimeRequestConfigParameter.WFOverTimeHoursCountForChangeTrack))),
                WFRequstOverTimeBeforeToday = Convert.ToBoolean(Value(nameof(OverTimeRequestConfigParameter.WFRequstOverTimeBeforeToday))),
                WFDisplayOverTimeRequestToDate = Convert.ToBoolean(Value(nameof(OverTimeRequestConfigParameter.WFDisplayOverTimeRequestToDate))),
                WFOverTimeNumberShiftHours = Convert.ToDouble(Value(nameof(OverTimeRequestConfigParameter.WFOverTimeNumberShiftHours))),
                NotAcceptOverTimeInDayOff = Convert.ToBoolean(Value(nameof(OverTimeRequestConfigParameter.NotAcceptOverTimeInDayOff))),
                NotAcceptOverTimeInHoliday = Convert.ToBoolean(Value(nameof(OverTimeRequestConfigParameter.NotAcceptOverTimeInHoliday))),
                WFOvertimeFinalFromTimeAttandanceOnly = Convert.ToBoolean(Value(nameof(OverTimeRequestConfigParameter.WFOvertimeFinalFromTimeAttandanceOnly)))
            };
        }
    }
}
