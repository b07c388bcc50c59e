/*
 * Length limits for the order-line product number and description fields.
 */
namespace BELNOLIO.VismaBusiness.Helpers
{
    public class OrdLnFieldLengthHelper : FieldLengthHelper
    {
        public static readonly int ProdNo = 40;
        public static readonly int Descr = 60;
    }
}
