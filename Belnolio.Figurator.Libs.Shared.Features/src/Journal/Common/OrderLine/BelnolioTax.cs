namespace Belnolio.Figurator.Libs.Shared.Features.Journal.Common.OrderLine
{
    /// <summary>
    /// Tax references for a line. BelnolioTaxDirection uses default enum handling.
    /// </summary>
    public class BelnolioTax
    {
        public BelnolioTaxDirection BelnolioTaxDirection { get; set; }

        public string FK_TaxContextId { get; set; }

        public string FK_TaxItemId { get; set; }

        public string FK_TaxRateId { get; set; }
    }
}
