namespace DALTATO.ApiCoreBase
{
    public static partial class DALTATOConstants
    {
        /// <summary>Form (menu) codes written in the log.</summary>
        public enum FormsNames
        {
            ResignationRequest = 3101,
            ResignationRequestSign = 3108
        }
    }
}
