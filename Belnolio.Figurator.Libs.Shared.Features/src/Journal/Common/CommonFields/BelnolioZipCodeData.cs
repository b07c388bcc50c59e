/*
 * Location details for a zip code. There are no JsonProperty attributes, so names such as
 * StateLongname and Cityname serialize exactly as written.
 */
using Newtonsoft.Json;

namespace Belnolio.Figurator.Libs.Shared.Features.Journal.Common.CommonFields
{
    public class BelnolioZipCodeData
    {

        public string StateShortName { get; set; }


        public string StateLongname { get; set; }


        public string CountyName { get; set; }


        public string Zipname { get; set; }


        public string Cityname { get; set; }


        public string FK_CountryID { get; set; }


    }
}
