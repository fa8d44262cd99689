/*
 * Models a new-hire request and its four child collections: signatures, handed-in documents,
 * checked conditions and custody items. Each child row points back only by NewHireRequestCode and
 * has no navigation to the parent. Unlike NewEmployeesRequest, no signature here links to a
 * SecurityUser.
 */
using System;
using System.Collections.Generic;

namespace DAL.Workflow.Entities.RecruitRequests
{
    /// <summary>
    /// A candidate to hire on a new-employees request, with the documents handed in, the
    /// position's conditions met and the custody to prepare; EmployeeCode is set on onboarding.
    /// </summary>
    public partial class NewHireRequest
    {
        public int NewHireRequestCode { get; set; }
        public int TrackCode { get; set; }
        /// <summary>
        /// Nullable, so a hire can be recorded without a new-employees request behind it.
        /// </summary>
        public int? NewEmployeesRequestCode { get; set; }
        public int? EmployeeCode { get; set; }
        public string Name { get; set; }
        public string Arabic_Name { get; set; }
        public string PositionCode { get; set; }
        public string SectionCode { get; set; }
        /// <summary>
        /// A byte, unlike CountryCode below, which is a string and differs from the int CountryCode
        /// of the Country entity.
        /// </summary>
        public byte LocationCode { get; set; }
        public string CountryCode { get; set; }
        public DateTime? JoiningDate { get; set; }
        public byte MainType { get; set; }
        public int CreatedBy { get; set; }
        public DateTime CreationDate { get; set; }
        public int? ModifiedBy { get; set; }
        public DateTime? ModificationDate { get; set; }

        /// <summary>
        /// All four collections start as empty lists, so a new request can be filled before it is
        /// saved without null checks.
        /// </summary>
        public virtual ICollection<NewHireRequestSignature> NewHireRequestSignatures { get; set; } = new List<NewHireRequestSignature>();
        public virtual ICollection<NewHireRequestDocument> NewHireRequestDocuments { get; set; } = new List<NewHireRequestDocument>();
        public virtual ICollection<NewHireRequestCondition> NewHireRequestConditions { get; set; } = new List<NewHireRequestCondition>();
        public virtual ICollection<NewHireRequestKeeping> NewHireRequestKeepings { get; set; } = new List<NewHireRequestKeeping>();
    }

    public partial class NewHireRequestSignature
    {
        /// <summary>
        /// Same columns as NewEmployeesRequestSignature but with no navigation properties, so
        /// loading the signer takes a separate lookup by UserCode.
        /// </summary>
        public int NewHireRequestSignatureCode { get; set; }
        public int NewHireRequestCode { get; set; }
        public int UserCode { get; set; }
        public int UserTypeCode { get; set; }
        public int StepNumber { get; set; }
        public int Turn { get; set; }
        public byte Approved { get; set; }
        public DateTime? SignatureDate { get; set; }
        public string SignatureComment { get; set; }
    }

    /// <summary>
    /// One row for each file handed in; DocumentTypeCode names the kind of document and FileName
    /// the file.
    /// </summary>
    public class NewHireRequestDocument
    {
        public int NewHireRequestDocumentCode { get; set; }
        public int NewHireRequestCode { get; set; }
        public int DocumentTypeCode { get; set; }
        public string FileName { get; set; }
    }

    /// <summary>
    /// One row for each condition code, with IsAvailable recording whether the candidate meets it.
    /// </summary>
    public class NewHireRequestCondition
    {
        public int NewHireRequestConditionCode { get; set; }
        public int NewHireRequestCode { get; set; }
        public int ConditionCode { get; set; }
        public bool IsAvailable { get; set; }
    }

    /// <summary>
    /// One row for each custody type to prepare for the hire.
    /// </summary>
    public class NewHireRequestKeeping
    {
        public int NewHireRequestKeepingCode { get; set; }
        public int NewHireRequestCode { get; set; }
        public int KeepingTypeCode { get; set; }
    }
}
