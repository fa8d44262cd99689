/*
 * Extends the employee-track, employee and common repositories with attendance look-ups: an
 * employee's track, worked minutes on a day, vacation track, collection code and type, request
 * types, e-mail templates, and the employees or clients a user covers.
 */
using SharedKernel.Global;
using DAL.Workflow.Entities;
using DAL.Workflow.Entities.AttendanceRequests;
using DAL.Workflow.Models;
using System;
using System.Collections.Generic;

namespace DAL.Workflow.IRepositories
{
    public partial interface IWfEmployeeTrackRepo
    {
        WfEmployeeTrack GetEmployeeTrackReturnTrack(int employeeCode, short requestTypeId);
    }

    public partial interface IEmployeeRepo
    {
        /// <summary>
        /// Returns the minutes as int, and the first and last times as strings through out
        /// parameters.
        /// </summary>
        int GetEmployeeWorkMinutes(int employeeCode, DateTime day, int startPeriodTransaction, out string firstTime, out string lastTime);
    }

    public partial interface IWfCommenRepo
    {
        bool CheckIsValidTrack(int employeeCode, short requestTypeId, int trackCode);
        WfEmployeeTrack GetEmployeeTrack(int employeeCode, int requestTypeId);
        int GetVacationEmployeeTrackCode(int employeeCode, short requestTypeId, int vacationTypeId);
        bool GetOutAutoWeekendDay(int employeeCode);
        byte GetVacationCollectCode(int vacationTypeId);
        VacationType GetVacationTypeById(int vacationTypeId);
        /// <summary>
        /// A short overload beside the byte one, so literal ids pick the byte version and short
        /// variables pick this one.
        /// </summary>
        WfRequestType GetRequestType(short requestTypeId);
        EmailTemplate GetEmailTemplate(int emailTemplateTypeCode, int levelCode, byte? generalTypeCode, int jobTypeCode, int mainType);
        EmailTemplate GetEmailTemplateByCode(int emailTemplateCode);
        List<int> GetUserEmployees(int userCode, int privilegeType);
        List<int> GetClientUserCodes(int userCode);
    }
}
