/*
 * One flat row for a signature step of any request type, built so that a single listing can show
 * every kind. Besides the shared step data (turn, users, comments, request type), it holds the
 * fields that different request kinds show: ticket dates and airlines, resignation, event, loan
 * and promotion data. Nearly all of these type-specific members are nullable or strings.
 */
using System;

namespace Models.Workflow
{
    /// <summary>A signature step of a request of any type, with what the listing shows of its request.</summary>
    public class ChangeRequestsSignaturesDto
    {
        public int? EmployeeCode { get; set; }
        public string EmployeeName { get; set; }
        public DateTime? RequestDate { get; set; }
        public DateTime? CreationDate { get; set; }
        public byte? MainType { get; set; }
        /// <summary>
        /// An int here, while PermissionRequestSignatureDto.Turn is a byte.
        /// </summary>
        public int Turn { get; set; }
        /// <summary>
        /// Can be compared with the values of EnumWFRequestTypes.
        /// </summary>
        public int RequestTypeCode { get; set; }
        public string PendingUserName { get; set; }
        public string UserName { get; set; }
        public string PermissionStatus { get; set; }
        public string PermissionType { get; set; }
        public DateTime? TimeFrom { get; set; }
        public DateTime? TimeTo { get; set; }
        /// <summary>
        /// A long, the same width as PermissionRequestSignatureDto.SignatureId.
        /// </summary>
        public long RequestSignatureCode { get; set; }
        public int OldUserCode { get; set; }
        public string Notes { get; set; }
        public string Comment { get; set; }
        public string TrackName { get; set; }
        public string DepartmentCode { get; set; }
        public int? GeneralTypeCode { get; set; }
        public DateTime? TicketFromDate { get; set; }
        public DateTime? TicketToDate { get; set; }
        public string AirTicketConditionName { get; set; }
        public string GoingAirlineName { get; set; }
        public string BackAirlineName { get; set; }
        public byte? Direction { get; set; }
        public DateTime? RequestTime { get; set; }
        public DateTime? PostingDate { get; set; }
        public string ResignationName { get; set; }
        public DateTime? EventDateFrom { get; set; }
        public DateTime? EventDateTo { get; set; }
        public string EventLocation { get; set; }
        public int? AttendeesCount { get; set; }
        public string LoanType { get; set; }
        /// <summary>
        /// Decimal, unlike the double amounts in the lookup DTOs, so mixing the two needs a
        /// conversion.
        /// </summary>
        public decimal? LoanAmount { get; set; }
        public int? NumberOfInstallments { get; set; }
        public DateTime? EffectDate { get; set; }
        public string PromotionReasonName { get; set; }
    }
}
