namespace QuataVik.Cloud.Client.Directories
{
    /// <summary>
    /// Reporting period of an accounting report template.
    /// </summary>
    public enum PeriodEnum
    {
        Monthly
    }
}
