/*
 * A plain settings container for the integration connection and its default identifiers. Nothing
 * here reads or checks the values.
 */
using System;

namespace BELNOLIO.VismaBusiness.Settings
{
    public class VBSConnectionSettings
    {
        public VBSConnectionSettings()
        {
            FiguratorHostUrl = string.Empty;
            CompanyId = string.Empty;
            IntegrationUsername = "";
            IntegrationPassword = "";

        }

        public string FiguratorHostUrl { get; set; }

        public string CompanyId { get; set; }

        public string IntegrationUsername { get; set; }

        public string IntegrationPassword { get; set; }

        public string PaymentTermId { get; set; } = "30";

        public string TaxContextId { get; set; } = "Svensk";

        public string PostingCodeId { get; set; } = "SE";

        public string CustomerReminderSettingID { get; set; } = "7193523D-892B-4762-8E41-AB34F6952832";

        public string PostingProfileID { get; set; } = "Kund";

        /// <summary>
        /// CountryId, LanguageId and CurrencyId have no default and stay null until assigned,
        /// unlike the empty-string defaults of the other strings.
        /// </summary>
        public string CountryId { get; set; }

        public string LanguageId { get; set; }

        public string CurrencyId { get; set; }

        public string TaxRateId { get; set; } = "";

        public string PaymentMethodId { get; set; } = "BG";

        /// <summary>
        /// Guid.Empty until assigned.
        /// </summary>
        public Guid EmailCommunicationId { get; set; }

        public Guid MobileCommunicationId { get; set; }


        public string StandardDeliveryEmail { get; set; } = "";
    }
}
