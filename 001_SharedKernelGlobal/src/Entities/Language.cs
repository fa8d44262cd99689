/*
 * Names a language in English and Arabic and carries an audit object.
 */
namespace SharedKernel.Global.Entities
{
    public class Language
    {
        public int LanguageCode { get; set; }

        public string Name { get; set; }

        public string Arabic_Name { get; set; }

        public virtual CreateModify Audit { get; set; }
    }
}
