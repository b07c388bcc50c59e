namespace DraneRen.Features.Member
{
    /// <summary>
    /// Address types of a business relation, as stored in AddressType: 0 is the delivery address
    /// and 40 the invoice address.
    /// </summary>
    public enum AddressTypeENUM
    {
        Leveransadress = 0,
        Fakturaadress = 40
    }
}
