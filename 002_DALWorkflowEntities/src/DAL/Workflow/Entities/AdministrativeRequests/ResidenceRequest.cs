namespace DAL.Workflow.Entities.AdministrativeRequests
{
    /// <summary>The residence detail of a master request: the residence type, its fee type and the fee's payment number.</summary>
    public class ResidenceRequest
    {
        public int MasterRequestCode { get; set; }
        public int ResidenceTypeCode { get; set; }
        public int? TypeResidencyFeeCode { get; set; }
        public string PaymentNo { get; set; }

        public virtual ResidenceType ResidenceTypeCodeNavigation { get; set; }
        public virtual TypeResidencyFee TypeResidencyFeeCodeNavigation { get; set; }
    }

    public partial class ResidenceType
    {
        public int ResidenceTypeCode { get; set; }
        public string Name { get; set; }
        public string Arabic_Name { get; set; }
    }

    public partial class TypeResidencyFee
    {
        public int TypeResidencyFeeCode { get; set; }
        public string Name { get; set; }
        public string Arabic_Name { get; set; }
        public decimal Fee { get; set; }
    }

    /// <summary>The residency fee the establishment pays for employees of a nationality.</summary>
    public class ResidencyFeesNationality
    {
        public int ResidencyFeesNationalityCode { get; set; }
        public int CountryCode { get; set; }
        public decimal Fee { get; set; }
    }
}
