using DALTATO.ExtensionMethods.Paging;

namespace Models.Workflow
{
    /// <summary>A search of requests: whose, of which main type and approval state, and which page.</summary>
    public partial class RequestSearchDto
    {
        public int SrchUserId { get; set; }
        public int? SrchEmployeeId { get; set; }
        public byte? SrchMainType { get; set; }
        public bool? DeptAccepted { get; set; }
        public bool? HRAccepted { get; set; }
        public byte? SrchAirTicketRequired { get; set; }
        public PagingRequest PagingRequest { get; set; }
    }
}
