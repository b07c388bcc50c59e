/*
 * Describes a product batch: expiry, days left, description, product and country references, four
 * user-defined text fields and change tracking. No JSON attributes are set, so keys default to the
 * property names.
 */
using System;
using Belnolio.Figurator.Libs.Shared.Features.Common.Models;

namespace Belnolio.Figurator.Libs.Shared.Features.Journal.Stock.Product.Models
{
    public class ProductBatch
    {
        /// <summary>
        /// DaysLeft is a stored int, not computed from ExpiryDate here, so the two values come from
        /// the JSON as given.
        /// </summary>
        public int DaysLeft { get; set; }

        public DateTime ExpiryDate { get; set; }

        public string BatchId { get; set; }
        
        public string Description { get; set; }
        
        public string FK_ProductId { get; set; }
        
        public string Id { get; set; }

        public string FK_CountryId { get; set; }

        public string UserDefinedField1 { get; set; }

        public string UserDefinedField2 { get; set; }

        public string UserDefinedField3 { get; set; }

        public string UserDefinedField4 { get; set; }
        
        public ChangeTracking ChangeTracking { get; set; }
    }
}
