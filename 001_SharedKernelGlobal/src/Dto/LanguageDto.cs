/*
 * Carries a language's nullable code and names, a CreateModifyDto audit and a Discriminator
 * string.
 */
using System.ComponentModel.DataAnnotations;

namespace SharedKernel.Global.Dto
{
    public class LanguageDto
    {

        public int? LanguageCode { get; set; }
        public string Name { get; set; }
        public string Arabic_Name { get; set; }

        public virtual CreateModifyDto Audit { get; set; }
        public string Discriminator { get; set; }
    }
}
