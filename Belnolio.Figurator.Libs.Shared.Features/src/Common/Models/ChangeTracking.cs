/*
 * Records who created and last changed a record, and when. The dates are not nullable DateTime, so
 * unset ones hold DateTime.MinValue.
 */
using System;

namespace Belnolio.Figurator.Libs.Shared.Features.Common.Models
{
    public class ChangeTracking
    {
        public string ChangedBy { get; set; }


        public DateTime ChangedDate { get; set; }


        public string CreatedBy { get; set; }


        public DateTime CreatedDate { get; set; }


    }
}
