/*
 * Holds the customer id read from the lowercase customerId key of a response body.
 */
using Belnolio.Figurator.Libs.Sdk.Helpers;
using Newtonsoft.Json;

namespace Belnolio.Figurator.Libs.Sdk.Features.Customer.Models
{
    public class CustomerResponse
    {
        [JsonProperty("customerId")] public string CustomerId { get; set; }

        public CustomerResponse()
        {
        }
    }
}
