namespace Belnolio.Figurator.Libs.Shared.Features.Journal.Common.OrderLine
{
    /// <summary>
    /// Five dimension references, each a nullable string.
    /// </summary>
    public class BelnolioDimension
    {
        public string FK_Dimension1 { get; set; }

        public string FK_Dimension2 { get; set; }

        public string FK_Dimension3 { get; set; }

        public string FK_Dimension4 { get; set; }

        public string FK_Dimension5 { get; set; }
    }
}
