using DALTATO.ExtensionMethods.Paging;
using System;

namespace DAL.Workflow.Models
{
    /// <summary>
    /// Search criteria of the repositories' paged searches.
    /// </summary>
    public partial class RequestSearchModel
    {
        public int? SrchEmployeeId { get; set; }
        public string SrchSection { get; set; }
        public DateTime? FromCreationDate { get; set; }
        public DateTime? ToCreationDate { get; set; }
        public PagingRequest PagingRequest { get; set; }
    }
}
