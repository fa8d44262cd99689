/*
 * Passes time check-in/out attendance reads and updates straight through to the unit of work's
 * ChangeInOutAttendanceRepo, adding no logic of its own.
 */
using AutoMapper;
using BLL.Workflow._IAppServices;
using DAL.Workflow;
using DAL.Workflow.Models;
using SharedKernel.Global.Log;
using System;
using System.Collections.Generic;

namespace BLL.Workflow.AppServices
{
    public class ChangeInOutAttendanceAppService : IChangeInOutAttendanceAppService
    {
        private readonly IMapper _mapper;
        private readonly IUnitOfWork _unitOfWork;
        public LogData LogData { get; set; }
        public ChangeInOutAttendanceAppService(IUnitOfWork unitOfWork, IMapper mapper)
        {
            _unitOfWork = unitOfWork;
            _mapper = mapper;
        }

        /// <summary>
        /// Null employeeCode or dates are handed on unchanged, so the repository decides how they
        /// filter.
        /// </summary>
        public List<TimeCheckPureModel> GetTimeCheckInOutPureData(int actionBy, int? employeeCode, string sectionCode, DateTime? srchFromDate, DateTime? srchToDate)
        {
            return _unitOfWork.ChangeInOutAttendanceRepo.GetTimeCheckInOutPureData(actionBy, employeeCode, sectionCode, srchFromDate, srchToDate);
        }

        /// <summary>
        /// The argument order flips here: the repository takes actionBy first and then the list,
        /// and its bool result is returned as is.
        /// </summary>
        public bool UpdateTimeCheckInOutPureData(List<TimeCheckPureModel> dto, int actionBy)
        {
            return _unitOfWork.ChangeInOutAttendanceRepo.UpdateTimeCheckInOutPureData(actionBy, dto);
        }
    }
}
