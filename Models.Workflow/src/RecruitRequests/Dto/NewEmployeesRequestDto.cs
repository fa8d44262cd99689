/*
 * Model a request for new employees: a section, a position, a count and an optional replaced
 * employee, with audit fields and a list of signatures. Each signature names a user, the step and
 * turn at which that user signs, an Approved byte, and an optional date and comment.
 */
using System;
using System.Collections.Generic;

namespace Models.Workflow.RecruitRequests.Dto
{
    public class NewEmployeesRequestDto : BaseDto
    {
        public int NewEmployeesRequestCode { get; set; }
        public int NewEmployeesRequestNo { get; set; }
        public int TrackCode { get; set; }
        public string SectionCode { get; set; }
        public string PositionCode { get; set; }
        public int NumberOfEmployees { get; set; }
        /// <summary>
        /// Nullable, so a request need not name an employee to replace.
        /// </summary>
        public int? ReplacedEmployeeCode { get; set; }
        public DateTime RequestDate { get; set; }
        public string Notes { get; set; }
        public byte MainType { get; set; }
        public int CreatedBy { get; set; }
        public DateTime CreationDate { get; set; }
        public int? ModifiedBy { get; set; }
        public DateTime? ModificationDate { get; set; }
        public List<NewEmployeesRequestSignatureDto> NewEmployeesRequestSignatures { get; set; }
    }

    public class NewEmployeesRequestSignatureDto
    {
        public int NewEmployeesRequestSignatureCode { get; set; }
        public int NewEmployeesRequestCode { get; set; }
        public int UserCode { get; set; }
        public string UserName { get; set; }
        public int StepNumber { get; set; }
        public int Turn { get; set; }
        /// <summary>
        /// A byte rather than a bool, so it can hold more than two states.
        /// </summary>
        public byte Approved { get; set; }
        public DateTime? SignatureDate { get; set; }
        public string SignatureComment { get; set; }
    }
}
