/*
 * Model a new-hire request for one person. It has optional links to a new-employees request and an
 * existing employee, plus names, position, section, location, country, joining date and audit
 * fields. Four lists hang off it. Signatures record user, step, turn, Approved byte, date and
 * comment. Document types record whether each is mandatory and the file name handed in. Position
 * conditions record whether the candidate meets them. Custody types record whether each is
 * selected.
 */
using System;
using System.Collections.Generic;

namespace Models.Workflow.RecruitRequests.Dto
{
    public class NewHireRequestDto : BaseDto
    {
        public int NewHireRequestCode { get; set; }
        public int TrackCode { get; set; }
        /// <summary>
        /// Both links are nullable, so a new-hire request can stand without a new-employees request
        /// or an existing employee.
        /// </summary>
        public int? NewEmployeesRequestCode { get; set; }
        public int? EmployeeCode { get; set; }
        public string Name { get; set; }
        public string Arabic_Name { get; set; }
        public string PositionCode { get; set; }
        public string SectionCode { get; set; }
        /// <summary>
        /// A non-nullable byte, so it always has a value from 0 to 255 and is 0 when never set.
        /// </summary>
        public byte LocationCode { get; set; }
        public string CountryCode { get; set; }
        public DateTime? JoiningDate { get; set; }
        public byte MainType { get; set; }
        public int CreatedBy { get; set; }
        public DateTime CreationDate { get; set; }
        public int? ModifiedBy { get; set; }
        public DateTime? ModificationDate { get; set; }
        public List<NewHireRequestSignatureDto> NewHireRequestSignatures { get; set; }
        public List<NewHireRequestDocumentDto> NewHireRequestDocuments { get; set; }
        public List<NewHireRequestConditionDto> NewHireRequestConditions { get; set; }
        public List<NewHireRequestKeepingDto> NewHireRequestKeepings { get; set; }
    }

    public class NewHireRequestSignatureDto
    {
        public int NewHireRequestSignatureCode { get; set; }
        public int NewHireRequestCode { get; set; }
        public int UserCode { get; set; }
        public int StepNumber { get; set; }
        public int Turn { get; set; }
        public byte Approved { get; set; }
        public DateTime? SignatureDate { get; set; }
        public string SignatureComment { get; set; }
        /// <summary>
        /// The request lists its signatures and each signature points back at its request, so when
        /// both sides are filled the objects form a cycle that a JSON serializer following
        /// references must handle or reject.
        /// </summary>
        public NewHireRequestDto NewHireRequest { get; set; }
    }

    /// <summary>A document type shown on new-hire requests and the file handed in for it.</summary>
    public class NewHireRequestDocumentDto
    {
        public int DocumentTypeCode { get; set; }
        public string Name { get; set; }
        public string Arabic_Name { get; set; }
        public bool MandatoryInNewHireRequest { get; set; }
        public string FileName { get; set; }
    }

    /// <summary>A condition of the position and whether the candidate meets it.</summary>
    public class NewHireRequestConditionDto
    {
        public int ConditionCode { get; set; }
        public string Name { get; set; }
        public string Arabic_Name { get; set; }
        public bool IsAvailable { get; set; }
    }

    /// <summary>A custody type and whether it is to be handed to the new hire.</summary>
    public class NewHireRequestKeepingDto
    {
        public int KeepingTypeCode { get; set; }
        public string Name { get; set; }
        public string Arabic_Name { get; set; }
        public bool Selected { get; set; }
    }
}
