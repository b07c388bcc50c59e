namespace DraneRen.Models
{
    /// <summary>
    /// Possible validation errors for a customer.
    /// </summary>
    /// <remarks> Det finns risk för kollision med andra felkoder.
    /// </remarks>
    public enum CustomerErrors
    {
        /// <summary>
        /// The members take implicit values starting at 0. The int value is written out as Felkod,
        /// so reordering them changes exported codes.
        /// </summary>
        UnimplementedError,
        InvalidMemberNo,
        InvalidEmailAddress,
        InvalidEpostfakturaAddress,
        InvalidDeliveryAddress,
        InvalidInvoiceAddress,
        InvalidOrgNoCheckSum,
        InvalidPhoneNo
    }
}
