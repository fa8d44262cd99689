/*
 * Bundles a quick-search flag and text, a PagingRequest and an int Status for one search.
 */
using DALTATO.ExtensionMethods.Paging;

namespace SharedKernel.Global.Dto
{
    public class QuickSearchDto
    {
        public bool IsQuickSearch { get; set; }
        public string SrchQuickSearch { get; set; }
        public PagingRequest PagingRequest { get; set; }
        public int Status { get; set; }
    }
}
