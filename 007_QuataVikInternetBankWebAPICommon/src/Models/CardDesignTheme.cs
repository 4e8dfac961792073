namespace QuataVik.InternetBank.Web.API.Common.Models
{
    /// <summary>
    /// A theme that card designs belong to through CardDesign.ThemeId.
    /// </summary>
    public class CardDesignTheme
    {
        public int Id { get; set; }

        public string Title { get; set; }
    }
}
