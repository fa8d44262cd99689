using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
namespace DAL.Workflow.Entities.BasicData
{
    /// <summary>
    /// Type of a general request; an inactive type is not offered for new requests, and a type
    /// with a track sends its requests along that track.
    /// </summary>
    public class GeneralRequestType
    {
        [Key, DatabaseGenerated(DatabaseGeneratedOption.Identity)]
        public byte GeneralRequestTypeCode { get; set; }
        public string Name { get; set; }
        public string Arabic_Name { get; set; }
        public bool IsActive { get; set; }
        public int? TrackCode { get; set; }
    }
}
