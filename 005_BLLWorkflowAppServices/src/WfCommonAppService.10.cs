/*
 * Reads workflow lookup data and returns it as DTOs. Air ticket conditions and required document
 * types come from the unit of work's repository and are projected field by field. Shift types are
 * queried with Dapper against the branch database, either all of them or only those linked to
 * given sections; the section case runs two queries in turn, the first feeding shift codes into
 * the second.
 */
using BLL.Workflow._IAppServices;
using Dapper;
using DAL.Workflow;
using DAL.Workflow.ApplicationContext;
using DAL.Workflow.Entities;
using DAL.Workflow.Entities.BasicData;
using DAL.Workflow.Entities.OnBoarding;
using DAL.Workflow.Models;
using Microsoft.EntityFrameworkCore;
using Models.Workflow;
using Models.Workflow.AdministrativeRequests.Dto;
using Models.Workflow.AttendanceRequests.Dto;
using Models.Workflow.BasicData.Dto;
using Models.Workflow.RecruitRequests.Dto;
using SharedKernel.Global.Dto;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Dynamic;
using System.Linq;
using System.Text;

namespace BLL.Workflow.AppServices
{
    public partial class WfCommonAppService : WFCommonRequestFunctions, IWfCommonAppService
    {
        public List<AirTicketConditionDto> GetAirTicketConditions()
        {
            return _unitOfWork.WfCommenRepo.GetAirTicketCondition().Select(s => new AirTicketConditionDto()
            {
                AirTicketConditionCode = s.AirTicketConditionCode,
                Name = s.Name,
                Arabic_Name = s.Arabic_Name
            }).ToList();
        }
        public List<ShiftTypeDto> GetShiftTypesBySections(List<string> sectionCodes)
        {
            // Shift codes come first from the ShiftSection link table. A shift tied to several
            // requested sections appears once per link here, but the IN filter below still returns
            // each shift type only once.
            List<int> ShiftCodes = GetShiftCodes(sectionCodes);

            using IDbConnection conn = new SqlConnection(ConnectionManager.BranchConnectionString);
            StringBuilder sqlCmd = new StringBuilder();
            sqlCmd.Append(@"SELECT ShiftCode,Name, Arabic_Name,ShiftColor
            FROM ShiftsTypes 
            WHERE ShiftCode IN @ShiftCodes");


            // Dapper expands the list into one SQL parameter per element, so the ShiftCodes member
            // name must match @ShiftCodes. An empty list matches no rows.
            return conn.Query<ShiftTypeDto>(sqlCmd.ToString(), new { ShiftCodes }).ToList();
        }
        private List<int> GetShiftCodes(List<string> sectionCodes)
        {
            using IDbConnection conn = new SqlConnection(ConnectionManager.BranchConnectionString);
            StringBuilder sqlCmd = new StringBuilder();

            sqlCmd.Append(@"SELECT ShiftCode 
            FROM ShiftSection 
            WHERE SectionCode IN @SectionCodes");


            // The anonymous member is named SectionCodes so it binds to @SectionCodes.
            return conn.Query<int>(sqlCmd.ToString(), new { SectionCodes = sectionCodes }).ToList();
        }
        public List<ShiftTypeDto> GetShiftTypesAttendance()
        {
            using IDbConnection conn = new SqlConnection(ConnectionManager.BranchConnectionString);
            StringBuilder sqlCmd = new StringBuilder();

            // There is no filter, so every row in ShiftsTypes is returned.
            sqlCmd.Append("select ShiftCode,Name, Arabic_Name,ShiftColor FROM ShiftsTypes ");

            return conn.Query<ShiftTypeDto>(sqlCmd.ToString()).ToList();
        }
        public List<LookupDataDto> GetRequiredDocumentType()
        {
            // The type-specific code is copied into the generic LookUpCode so document types fit
            // the shared lookup DTO.
            return _unitOfWork.WfCommenRepo.GetRequiredDocumentType().Select(s => new LookupDataDto()
            {
                LookUpCode = s.RequiredDocumentTypeCode,
                Name = s.Name,
                Arabic_Name = s.Arabic_Name
            }).ToList();
        }
    }
}
