namespace SharedKernel.Workflow
{
    /// <summary>
    /// Column lengths shared by the entity mappings.
    /// </summary>
    public static class PropertiesLengthFields
    {
        public const int NameMaxLength = 100;
        public const int Arabic_NameMaxLength = 100;
    }

    /// <summary>
    /// SQL column types shared by the entity mappings.
    /// </summary>
    public static class PropertiesDataTypeSQL
    {
        public const string DataTypeDateTime = "datetime";
    }
}
