namespace CancerCDAValidationTool
{
    /// <summary>
    /// Whether a document could be read and validated.
    /// </summary>
    public enum EnumValidationStatus
    {
        Processed,
        Unprocessed
    }
}
