/*
 * Five nullable dimension slots, FK_Dimension1 to FK_Dimension5, which have no JsonProperty
 * attributes and so serialize under these exact names.
 */
using Newtonsoft.Json;

namespace Belnolio.Figurator.Libs.Shared.Features.Journal.Common.CommonFields

{
    public class BelnolioDimension
    {


        public string? FK_Dimension1 { get; set; }


        public string? FK_Dimension2 { get; set; }


        public string? FK_Dimension3 { get; set; }


        public string? FK_Dimension4 { get; set; }


        public string? FK_Dimension5 { get; set; }


    }
}
