/*
 * Add signature-search filters to the shared RequestSearchDto: an optional creation-date range, a
 * section, five state booleans and a quick-search switch with its text.
 */
using System;

namespace Models.Workflow
{
    /// <summary>The signature searches' filters: creation dates, section, states wanted, quick text.</summary>
    public partial class RequestSearchDto
    {
        public DateTime? FromCreationDate { get; set; }
        public DateTime? ToCreationDate { get; set; }
        public string SrchSection { get; set; }
        public bool DeptPending { get; set; }
        public bool DeptRefused { get; set; }
        public bool SignaturePending { get; set; }
        public bool SignatureAccepted { get; set; }
        public bool SignatureRefused { get; set; }
        public bool IsQuickSearch { get; set; }
        public string SrchQuickSearch { get; set; }
    }
}
