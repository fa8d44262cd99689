/*
 * Models a section's request for new employees and its signature chain. One NewEmployeesRequest
 * owns many NewEmployeesRequestSignature rows, linked by NewEmployeesRequestCode and reachable
 * both ways through navigation properties. Each signature row keeps the signer, the user type, the
 * step, the Turn and the outcome.
 */
using System;
using System.Collections.Generic;

namespace DAL.Workflow.Entities.RecruitRequests
{
    /// <summary>
    /// A section's request for new employees in a position, signed along its track.
    /// MainType: 1 pending, 2 approved, 3 rejected, 4 cancelled.
    /// </summary>
    public partial class NewEmployeesRequest
    {
        public int NewEmployeesRequestCode { get; set; }
        public int NewEmployeesRequestNo { get; set; }
        public int TrackCode { get; set; }
        public string SectionCode { get; set; }
        public string PositionCode { get; set; }
        public int NumberOfEmployees { get; set; }
        /// <summary>
        /// Nullable, so a request need not name an employee being replaced.
        /// </summary>
        public int? ReplacedEmployeeCode { get; set; }
        public DateTime RequestDate { get; set; }
        public string Notes { get; set; }
        public byte MainType { get; set; }
        public int CreatedBy { get; set; }
        public DateTime CreationDate { get; set; }
        /// <summary>
        /// ModifiedBy and ModificationDate are nullable, unlike CreatedBy and CreationDate, so a
        /// row can hold no modification.
        /// </summary>
        public int? ModifiedBy { get; set; }
        public DateTime? ModificationDate { get; set; }

        /// <summary>
        /// Starts as an empty list, so signatures can be added to a new request without a null
        /// check.
        /// </summary>
        public virtual ICollection<NewEmployeesRequestSignature> NewEmployeesRequestSignatures { get; set; } = new List<NewEmployeesRequestSignature>();
    }

    /// <summary>A step of a new-employees request: Turn 0 has the turn, 1 signed, 2 waits.</summary>
    public class NewEmployeesRequestSignature
    {
        public int NewEmployeesRequestSignatureCode { get; set; }
        /// <summary>
        /// Foreign key to the owning request; it should carry the same value as the key of
        /// NewEmployeesRequestCodeNavigation.
        /// </summary>
        public int NewEmployeesRequestCode { get; set; }
        public int UserCode { get; set; }
        public int UserTypeCode { get; set; }
        public int StepNumber { get; set; }
        public int Turn { get; set; }
        public byte Approved { get; set; }
        public DateTime? SignatureDate { get; set; }
        public string SignatureComment { get; set; }

        public virtual NewEmployeesRequest NewEmployeesRequestCodeNavigation { get; set; }
        /// <summary>
        /// Links the signer's UserCode to its SecurityUser row.
        /// </summary>
        public virtual SecurityUser UserCodeNavigation { get; set; }
    }
}
