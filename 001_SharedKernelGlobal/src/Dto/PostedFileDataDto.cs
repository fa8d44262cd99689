/*
 * Holds an uploaded file's raw bytes and extension with CreationDto audit data.
 */
using System.ComponentModel.DataAnnotations;

namespace SharedKernel.Global.Dto
{
    public class PostedFileDataDto
    {
        public byte[] FileContent { get; set; }
        public string FileExtension { get; set; }

        public CreationDto Audit { get; set; }
    }
}
