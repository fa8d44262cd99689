/*
 * Describes one attached file as its raw bytes, its stored and front names, and the codes that tie
 * it to a related row and that row's kind.
 */
using System.ComponentModel.DataAnnotations;

namespace SharedKernel.Global.Dto
{
    public class AttachmentRowDto
    {
        public int AttachmentFileCode { get; set; }
        public long RelatedRowCode { get; set; }
        public string FileName { get; set; }
        public string FrontFileName { get; set; }
        public int AttachmentRelatedRowTypeCode { get; set; }
        /// <summary>
        /// The whole file content is held in memory as one byte array.
        /// </summary>
        public byte[] FileContent { get; set; }
    }
}
