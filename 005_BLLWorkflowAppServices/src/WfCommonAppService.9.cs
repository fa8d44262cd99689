/*
 * Assembles the approval signature history of a workflow request into one shared DTO shape, and
 * serves lookup lists for screens to bind to. GetCommonRequestSignatureState branches on a numeric
 * request type and awaits the loader for that type. It then copies each returned row, field by
 * field, into CommonRequestSignatureStateDto, so callers handle every request kind with one model.
 * The lookup methods read through the shared _unitOfWork field. They either project repository
 * entities into small DTOs by hand, map them with the _mapper AutoMapper instance, or return the
 * entities as they are.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using AutoMapper;
using BLL.Workflow._IAppServices;
using DAL.Workflow;
using DAL.Workflow.Entities;
using Models.Workflow;
using Models.Workflow.AdministrativeRequests.Dto;
using Models.Workflow.AttendanceRequests.Dto;
using Models.Workflow.BasicData.Dto;
using Models.Workflow.FinancialRequests.Dto;
using Models.Workflow.RecruitRequests.Dto;
using DALTATO.ArchitectureBase;
using DALTATO.Dapper;
using BLL.Workflow.Helper;
using DAL.Workflow.Entities.BasicData;
using DALTATO.Exceptions;
using AirlinesCompany = DAL.Workflow.Entities.AdministrativeRequests.AirlinesCompany;
using TimePermissionsKind = DAL.Workflow.Entities.BasicData.TimePermissionsKind;
using RelativeType = DAL.Workflow.Entities.BasicData.RelativeType;
using System.Threading.Tasks;
using SharedKernel.Global.Dto;
namespace BLL.Workflow.AppServices
{
    public partial class WfCommonAppService : WFCommonRequestFunctions, IWfCommonAppService
    {
        #region Signatures

        /// <summary>
        /// Returns the signature trail of request id for the given request type. The type picks
        /// which loader runs, and only type 11 reads actionBy. Rows keep the order their loader
        /// returns, except for type 6, which is sorted here by StepNumber. ApprovalName from every
        /// loader becomes RequestStatusName in the common DTO.
        /// </summary>
        public async Task<List<CommonRequestSignatureStateDto>> GetCommonRequestSignatureState(long id,int requestType, int? actionBy)
        {
            // Starts as an empty list, and every case below, including default, replaces it with a
            // newly projected list.
            var result = new List<CommonRequestSignatureStateDto>();
            // A type value with no case of its own does not fail; it falls through to the default
            // branch and gets the master signature lookup.
            switch (requestType)
            {
                //طلب البصمة
                case 6:
                    // Only this branch sorts before projecting. For example, loader rows with
                    // steps 3, 1, 2 come back in the order 1, 2, 3.
                    result = (await GetFingerPrintRequestSignature(id)).OrderBy(p => p.StepNumber).Select(p => new CommonRequestSignatureStateDto
                    {
                        UserName = p.UserName,
                        PositionName = p.PositionName,
                        EmployeeName = p.EmployeeName,
                        SignatureDate = p.SignatureDate,
                        SignatureDateHijri = p.SignatureDateHijri,
                        SignatureTime = p.SignatureTime,
                        SignatureComment = p.SignatureComment,
                        SignatureCommentInverse = p.SignatureCommentInverse,
                        RequestStatusName = p.ApprovalName,
                        RequestStatusId = p.RequestStatusId,
                        ImagePath = p.ImagePath
                    })
                        .ToList();
                    break;
                //اجازة دمجت مع شهر راحة
                case 11:
                    // actionBy is passed as the first argument, and a null actionBy becomes 0
                    // through GetValueOrDefault. The id goes in second, unlike the other loaders,
                    // and the third argument is fixed to false.
                    result = (await GetCombinedVacationsRequestSignature(actionBy.GetValueOrDefault(), id, false)).Select(p => new CommonRequestSignatureStateDto
                    {
                        UserName = p.UserName,
                        PositionName = p.PositionName,
                        EmployeeName = p.EmployeeName,
                        SignatureDate = p.SignatureDate,
                        SignatureDateHijri = p.SignatureDateHijri,
                        SignatureTime = p.SignatureTime,
                        SignatureComment = p.SignatureComment,
                        SignatureCommentInverse = p.SignatureCommentInverse,
                        RequestStatusName = p.ApprovalName,
                        RequestStatusId = p.RequestStatusId,
                        ImagePath = p.ImagePath
                    }).ToList();
                    break;
                //تغيير يوم راحة
                case 18:
                    // The full long id is passed without narrowing here, as for types 6, 11, 21,
                    // 22, 2, 20 and 3. The remaining cases and default cast it to int.
                    result = (await GetChangeDayOffRequestSignatures(id)).Select(p => new CommonRequestSignatureStateDto
                    {
                        UserName = p.UserName,
                        PositionName = p.PositionName,
                        EmployeeName = p.EmployeeName,
                        SignatureDate = p.SignatureDate,
                        SignatureDateHijri = p.SignatureDateHijri,
                        SignatureTime = p.SignatureTime,
                        SignatureComment = p.SignatureComment,
                        SignatureCommentInverse = p.SignatureCommentInverse,
                        RequestStatusName = p.ApprovalName,
                        RequestStatusId = p.RequestStatusId,
                        ImagePath = p.ImagePath
                    }).ToList();
                    break;
                //تعويض يوم مراجعة
                case 21:
                    // Copies the same eleven properties as types 6, 11 and 18, including
                    // SignatureCommentInverse. Compare type 22 below, which leaves that property
                    // out.
                    result = (await GetCompensationRequestsSignatures(id)).Select(p => new CommonRequestSignatureStateDto
                    {
                        UserName = p.UserName,
                        PositionName = p.PositionName,
                        EmployeeName = p.EmployeeName,
                        SignatureDate = p.SignatureDate,
                        SignatureDateHijri = p.SignatureDateHijri,
                        SignatureTime = p.SignatureTime,
                        SignatureComment = p.SignatureComment,
                        SignatureCommentInverse = p.SignatureCommentInverse,
                        RequestStatusName = p.ApprovalName,
                        RequestStatusId = p.RequestStatusId,
                        ImagePath = p.ImagePath
                    }).ToList();
                    break;
                // يوم مراجعة النهائي
                case 22:
                    // This projection does not set SignatureCommentInverse, so that property keeps
                    // its default value on every row returned for type 22. Type 20 behaves the
                    // same way.
                    result = (await GetCompensationRequestsFinalSignatures(id)).Select(p => new CommonRequestSignatureStateDto
                    {
                        UserName = p.UserName,
                        PositionName = p.PositionName,
                        EmployeeName = p.EmployeeName,
                        SignatureDate = p.SignatureDate,
                        SignatureDateHijri = p.SignatureDateHijri,
                        SignatureTime = p.SignatureTime,
                        SignatureComment = p.SignatureComment,
                        RequestStatusName = p.ApprovalName,
                        RequestStatusId = p.RequestStatusId,
                        ImagePath = p.ImagePath
                    }).ToList();
                    break;
                //الأذونات الزمنية
                case 2:
                    // The properties are listed in a different order than in earlier branches, but
                    // the same eleven are copied, so the output matches the type 21 shape.
                    result = (await GetPermissionRequestsSignatures(id)).Select(p => new CommonRequestSignatureStateDto
                    {
                        UserName = p.UserName,
                        PositionName = p.PositionName,
                        EmployeeName = p.EmployeeName,
                        SignatureDate = p.SignatureDate,
                        SignatureDateHijri = p.SignatureDateHijri,
                        SignatureTime = p.SignatureTime,
                        SignatureComment = p.SignatureComment,
                        RequestStatusName = p.ApprovalName,
                        SignatureCommentInverse = p.SignatureCommentInverse,
                        RequestStatusId = p.RequestStatusId,
                        ImagePath = p.ImagePath
                    }).ToList();
                    break;
                //طلب تذاكر المنازل
                case 4:
                    // This loader takes an int, so the long id is narrowed with an explicit cast.
                    // The id must lie within the int range for the lookup to reach the intended
                    // request.
                    result = (await GetAirTicketRequestsSignatures((int)id)).Select(p => new CommonRequestSignatureStateDto
                        {
                            UserName = p.UserName,
                            PositionName = p.PositionName,
                            EmployeeName = p.EmployeeName,
                            SignatureDate = p.SignatureDate,
                            SignatureDateHijri = p.SignatureDateHijri,
                            SignatureTime = p.SignatureTime,
                            SignatureComment = p.SignatureComment,
                            RequestStatusName = p.ApprovalName,
                            SignatureCommentInverse = p.SignatureCommentInverse,
                            RequestStatusId = p.RequestStatusId,
                            ImagePath = p.ImagePath
                        })
                        .ToList();
                    break;
                //الساعات الاضافية
                case 20:
                    // As with type 22, SignatureCommentInverse is left unset here. This branch
                    // always calls the final-signatures loader, whereas type 3 below chooses its
                    // loader from configuration.
                    result = (await GetOverTimeRequestsFinalSignatures(id)).Select(p => new CommonRequestSignatureStateDto
                    {
                        UserName = p.UserName,
                        PositionName = p.PositionName,
                        EmployeeName = p.EmployeeName,
                        SignatureDate = p.SignatureDate,
                        SignatureDateHijri = p.SignatureDateHijri,
                        SignatureTime = p.SignatureTime,
                        SignatureComment = p.SignatureComment,
                        RequestStatusName = p.ApprovalName,
                        RequestStatusId = p.RequestStatusId,
                        ImagePath = p.ImagePath
                    }).ToList();
                    break;
                //الساعات الاضافيه
                case 3:
                    // The loader for type 3 depends on the WFOvertimeTable configuration
                    // parameter, looked up by the enum member's name as a string. A value that
                    // converts to 1 selects GetOverTimeRequestsSignatures. Any other number, such
                    // as 0 or 2, selects GetAllSignaturesByOverTimeRequestId. A null value
                    // converts to 0 and also lands in the second branch, while text that is not a
                    // whole number makes Convert.ToInt32 throw. Both branches project the same
                    // eleven properties.
                    if (Convert.ToInt32(_unitOfWork.ConfigParametersRepo.GetConfigParameterValueByKey(
                        Convert.ToString(ConfigParametersKeys.WFOvertimeTable))) == 1)
                        result = (await GetOverTimeRequestsSignatures(id)).Select(p => new CommonRequestSignatureStateDto
                        {
                            UserName = p.UserName,
                            PositionName = p.PositionName,
                            EmployeeName = p.EmployeeName,
                            SignatureDate = p.SignatureDate,
                            SignatureDateHijri = p.SignatureDateHijri,
                            SignatureTime = p.SignatureTime,
                            SignatureComment = p.SignatureComment,
                            RequestStatusName = p.ApprovalName,
                            SignatureCommentInverse = p.SignatureCommentInverse,
                            RequestStatusId = p.RequestStatusId,
                            ImagePath = p.ImagePath
                        }).ToList();
                    else
                        result = (await GetAllSignaturesByOverTimeRequestId(id)).Select(p => new CommonRequestSignatureStateDto
                        {
                            UserName = p.UserName,
                            PositionName = p.PositionName,
                            EmployeeName = p.EmployeeName,
                            SignatureDate = p.SignatureDate,
                            SignatureDateHijri = p.SignatureDateHijri,
                            SignatureTime = p.SignatureTime,
                            SignatureComment = p.SignatureComment,
                            RequestStatusName = p.ApprovalName,
                            SignatureCommentInverse = p.SignatureCommentInverse,
                            RequestStatusId = p.RequestStatusId,
                            ImagePath = p.ImagePath
                        }).ToList();
                    break;
                //الحسم
                case 13:
                    // From here to the end of the switch, each loader takes an int id, so the long
                    // id is cast before every call.
                    result = (await GetPenaltyRequestSignature((int) id)).Select(p => new CommonRequestSignatureStateDto
                    {
                        UserName = p.UserName,
                        PositionName = p.PositionName,
                        EmployeeName = p.EmployeeName,
                        SignatureDate = p.SignatureDate,
                        SignatureDateHijri = p.SignatureDateHijri,
                        SignatureTime = p.SignatureTime,
                        SignatureComment = p.SignatureComment,
                        RequestStatusName = p.ApprovalName,
                        RequestStatusId = p.RequestStatusId,
                        SignatureCommentInverse = p.SignatureCommentInverse,
                        ImagePath = p.ImagePath
                    })
                        .ToList();
                    break;
                //طلب استقالة
                case 7:
                    // Projects all eleven properties. The row order is whatever the loader
                    // returns; nothing is sorted here.
                    result = (await GetResignationRequestsSignatures((int) id)).Select(p => new CommonRequestSignatureStateDto
                        {
                            UserName = p.UserName,
                            PositionName = p.PositionName,
                            EmployeeName = p.EmployeeName,
                            SignatureDate = p.SignatureDate,
                            SignatureDateHijri = p.SignatureDateHijri,
                            SignatureTime = p.SignatureTime,
                            SignatureComment = p.SignatureComment,
                            RequestStatusName = p.ApprovalName,
                            RequestStatusId = p.RequestStatusId,
                            SignatureCommentInverse = p.SignatureCommentInverse,
                            ImagePath = p.ImagePath
                        })
                        .ToList();
                    break;
                //طلب سلفة
                case 9:
                    // Same projection as type 7; only the loader differs.
                    result = (await GetLoanRequestsSignatures((int) id)).Select(p => new CommonRequestSignatureStateDto
                        {
                            UserName = p.UserName,
                            PositionName = p.PositionName,
                            EmployeeName = p.EmployeeName,
                            SignatureDate = p.SignatureDate,
                            SignatureDateHijri = p.SignatureDateHijri,
                            SignatureTime = p.SignatureTime,
                            SignatureComment = p.SignatureComment,
                            RequestStatusName = p.ApprovalName,
                            RequestStatusId = p.RequestStatusId,
                            SignatureCommentInverse = p.SignatureCommentInverse,
                            ImagePath = p.ImagePath
                        })
                        .ToList();
                    break;
                // طلب ترفيع
                case 10:
                    // Same eleven-property projection, with the id narrowed to int for the loader.
                    result = (await GetPromotionRequestSignatures((int) id)).Select(p => new CommonRequestSignatureStateDto
                        {
                            UserName = p.UserName,
                            PositionName = p.PositionName,
                            EmployeeName = p.EmployeeName,
                            SignatureDate = p.SignatureDate,
                            SignatureDateHijri = p.SignatureDateHijri,
                            SignatureTime = p.SignatureTime,
                            SignatureComment = p.SignatureComment,
                            RequestStatusName = p.ApprovalName,
                            RequestStatusId = p.RequestStatusId,
                            SignatureCommentInverse = p.SignatureCommentInverse,
                            ImagePath = p.ImagePath
                        })
                        .ToList();
                    break;
                // طلب إخلاء طرف
                case 17:
                    // Also projects all eleven properties, including SignatureCommentInverse, with
                    // the id cast to int.
                    result = (await GetCommonDisclaimerRequestSignatures((int)id)).Select(p => new CommonRequestSignatureStateDto
                    {
                        UserName = p.UserName,
                        PositionName = p.PositionName,
                        EmployeeName = p.EmployeeName,
                        SignatureDate = p.SignatureDate,
                        SignatureDateHijri = p.SignatureDateHijri,
                        SignatureTime = p.SignatureTime,
                        SignatureComment = p.SignatureComment,
                        RequestStatusName = p.ApprovalName,
                        RequestStatusId = p.RequestStatusId,
                        SignatureCommentInverse = p.SignatureCommentInverse,
                        ImagePath = p.ImagePath
                    })
                    .ToList();
                    break;
                // طلب موظفين جدد
                case 14:
                    // EmployeeName is not copied for this type, nor for types 5 and 8, so those
                    // rows carry its default value. The other ten properties are mapped as usual.
                    result = (await GetNewEmployeesRequestSignature((int)id)).Select(p => new CommonRequestSignatureStateDto
                    {
                        UserName = p.UserName,
                        PositionName = p.PositionName,
                        SignatureDate = p.SignatureDate,
                        SignatureDateHijri = p.SignatureDateHijri,
                        SignatureTime = p.SignatureTime,
                        SignatureComment = p.SignatureComment,
                        RequestStatusName = p.ApprovalName,
                        RequestStatusId = p.RequestStatusId,
                        SignatureCommentInverse = p.SignatureCommentInverse,
                        ImagePath = p.ImagePath
                    })
                    .ToList();
                    break;
                // طلب موظفين جدد
                case 5:
                    // Unlike every other branch, this loader is called without await, and its
                    // result is projected directly into the common DTO.
                    result = GetNewHireRequestSignature((int)id).Select(p => new CommonRequestSignatureStateDto
                    {
                        UserName = p.UserName,
                        PositionName = p.PositionName,
                        SignatureDate = p.SignatureDate,
                        SignatureDateHijri = p.SignatureDateHijri,
                        SignatureTime = p.SignatureTime,
                        SignatureComment = p.SignatureComment,
                        RequestStatusName = p.ApprovalName,
                        RequestStatusId = p.RequestStatusId,
                        SignatureCommentInverse = p.SignatureCommentInverse,
                        ImagePath = p.ImagePath
                    })
                    .ToList();
                    break;
                // طلب بدائل
                case 8:
                    // EmployeeName is again not copied, matching types 14 and 5. The other ten
                    // properties follow the usual mapping.
                    result = (await GetCasualRequestSignature((int)id)).Select(p => new CommonRequestSignatureStateDto
                    {
                        UserName = p.UserName,
                        PositionName = p.PositionName,
                        SignatureDate = p.SignatureDate,
                        SignatureDateHijri = p.SignatureDateHijri,
                        SignatureTime = p.SignatureTime,
                        SignatureComment = p.SignatureComment,
                        RequestStatusName = p.ApprovalName,
                        RequestStatusId = p.RequestStatusId,
                        SignatureCommentInverse = p.SignatureCommentInverse,
                        ImagePath = p.ImagePath
                    })
                        .ToList();
                    break;
                // Any request type not listed above ends up here. Within 1 to 22 that means 1, 12,
                // 15, 16 and 19, and it also covers zero, negative and larger values.
                default:
                    // The second argument is fixed to false, and id is narrowed to int as with the
                    // other int-based loaders.
                    result = (await GetMasterRequestsSignatures((int) id, false)).Select(p => new CommonRequestSignatureStateDto
                        {
                            UserName = p.UserName,
                            PositionName = p.PositionName,
                            EmployeeName = p.EmployeeName,
                            SignatureDate = p.SignatureDate,
                            SignatureDateHijri = p.SignatureDateHijri,
                            SignatureTime = p.SignatureTime,
                            SignatureComment = p.SignatureComment,
                            RequestStatusName = p.ApprovalName,
                            RequestStatusId = p.RequestStatusId,
                            SignatureCommentInverse = p.SignatureCommentInverse,
                            ImagePath = p.ImagePath
                        })
                        .ToList();
                    break;
            }

            // Callers always receive a list object, empty when the chosen loader yields no rows,
            // so they can iterate without a null check.
            return result ?? new List<CommonRequestSignatureStateDto>();
        }

        #endregion

        #region Onboarding

        /// <summary>
        /// get Statuses onboarding 
        /// </summary>
        public List<LookupDto> GetOnboardingStatuses()
        {
            // The statuses come from the static LookupResources helper rather than from a
            // repository, so this method makes no unit of work call.
            return LookupResources.GetOnboardingStatuses();
        }

        #endregion



        /// <summary>
        /// Reads the positions of one section within one branch, with the section identified by its
        /// central code. The entities are then mapped to PositionDto with AutoMapper, so the
        /// mapping profile decides which fields are filled.
        /// </summary>
        public List<PositionDto> GetBranchPostionsbySection(int branchId, string sectionCentralCode)
        {
            var positions = _unitOfWork.WfCommenRepo.GetPositionsForSectionByBranch(branchId, sectionCentralCode);
            return _mapper.Map<List<PositionDto>>(positions);
        }

        /// <summary>
        /// Projects relative types by hand so that RelativeTypeCode is exposed as LookUpCode, next
        /// to the English and Arabic names.
        /// </summary>
        public List<LookupDataDto> GetRelativeTypes()
        {
            return _unitOfWork.WfCommenRepo.GetRelativeType().Select(s => new LookupDataDto
            {
                LookUpCode = s.RelativeTypeCode,
                Name = s.Name,
                Arabic_Name = s.Arabic_Name
            }).ToList();
        }

        /// <summary>
        /// haveDifferentTrack defaults to false and is passed straight to the repository, which
        /// applies the filter. The resulting entities are mapped to TimePermissionsTypeDto with
        /// AutoMapper.
        /// </summary>
        public List<TimePermissionsTypeDto> GetPermissionTypesHaveDifferentTrack(bool haveDifferentTrack = false)
        {
            var permissionTypes = _unitOfWork.TimePermissionsTypeRepo.GetPermissionTypes(haveDifferentTrack);
            return _mapper.Map<List<TimePermissionsTypeDto>>(permissionTypes);
        }

      


        #region Lintings

        /// <summary>
        /// This accessor and the GetOrg5 and GetOrg6 ones below return repository entities as they
        /// are, with no DTO projection, so callers work with the entity types directly.
        /// </summary>
        public List<Org4> GetOrg4()
        {
            return _unitOfWork.WfCommenRepo.GetOrg4();
        }

        public List<Org5> GetOrg5()
        {
            return _unitOfWork.WfCommenRepo.GetOrg5();
        }

        public List<Org6> GetOrg6()
        {
            return _unitOfWork.WfCommenRepo.GetOrg6();
        }

        #endregion

    

        /// <summary>
        /// Projects only the airline code and the two names; the DTO carries no other fields of the
        /// airline entity.
        /// </summary>
        public List<AirlineDto> GetAirlines()
        {
            return _unitOfWork.WfCommenRepo.GetAirline().Select(s => new AirlineDto
            {
                AirlineCode = s.AirlineCode,
                Name = s.Name,
                Arabic_Name = s.Arabic_Name
            }).ToList();
        }

        /// <summary>
        /// Time permission kinds are projected to PermissionStatusDto, carrying the
        /// ComeLateOrOutEarly value along with the English and Arabic names.
        /// </summary>
        public List<PermissionStatusDto> GetPermissionStatuses()
        {
            return _unitOfWork.WfCommenRepo.GetTimePermissionsKind().Select(s => new PermissionStatusDto
            {
                ComeLateOrOutEarly = s.ComeLateOrOutEarly,
                Name = s.Name,
                Arabic_Name = s.Arabic_Name
            }).ToList();
        }

        /// <summary>
        /// Airline companies are read through AirTicketRequestSignatureRepo, not WfCommenRepo,
        /// which GetAirlines uses. Both methods return a code plus English and Arabic names.
        /// </summary>
        public List<AirlinesCompanyDto> GetAirlinesCompanies()
        {
            return _unitOfWork.AirTicketRequestSignatureRepo.GetAirlinesCompanies().Select(s => new AirlinesCompanyDto
            {
                AirlinesCompanyCode = s.AirlinesCompanyCode,
                Name = s.Name,
                Arabic_Name = s.Arabic_Name
            }).ToList();
        }


    }
}
