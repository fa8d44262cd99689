namespace DALTATO.ApiCoreBase
{
    public static partial class DALTATOConstants
    {
        /// <summary>Form (menu) codes the controllers write in the log.</summary>
        public enum FormsNames
        {
            ReimbursementReq = 1095,
            ScholarshipReq = 1096,
            ResignationRequest = 3101,
            ResignationRequestSign = 3108
        }
    }
}
