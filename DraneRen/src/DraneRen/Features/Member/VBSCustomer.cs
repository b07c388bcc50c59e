/*
 * Holds customer data in length-limited form. Each string property with a backing field stores
 * whatever FieldLengthHelper.TrimToSize returns for a limit taken from ActorFieldLengthHelper.
 * Reading the property back gives that result, not the raw input. CustNo, both addresses and the
 * numeric properties are plain auto-properties with no such step, and VBSAddress applies none
 * either.
 */
using BELNOLIO.VismaBusiness.Helpers;

namespace DraneRen.Features.Member
{
    public class VBSCustomer
    {
        private string orgno;
        public long? CustNo { get; set; }
        public VBSAddress InvoiceAddress { get; set; }
        public VBSAddress DeliveryAddress { get; set; }
        private string email;
        private string title;
        private string phone;
        private string nm;
        private string fax;
        private string info1;
        private string info2;
        private string info7;
        private string mobile;
        private string saljare;

        /// <summary>
        /// Limited by ActorFieldLengthHelper.BsNo, with no format or checksum check.
        /// </summary>
        public string OrgNo
        {
            get
            {
                return orgno;
            }
            set
            {
                orgno = FieldLengthHelper.TrimToSize(value, ActorFieldLengthHelper.BsNo);
            }
        }
        /// <summary>
        /// Limited by MailAd with no check for an @; CustomerValidator does that check on the
        /// member model.
        /// </summary>
        public string Email
        {
            get
            {
                return email;
            }
            set
            {
                email = FieldLengthHelper.TrimToSize(value, ActorFieldLengthHelper.MailAd);
            }
        }
        /// <summary>
        /// Trimmed to the Title length, not an e-mail length.
        /// </summary>
        public string Title
        {
            get
            {
                return title;
            }
            set
            {
                title = FieldLengthHelper.TrimToSize(value, ActorFieldLengthHelper.Title);
            }
        }
        /// <summary>
        /// Phone and Mobile use separate limits, Phone and MobPh.
        /// </summary>
        public string Phone
        {
            get
            {
                return phone;
            }
            set
            {
                phone = FieldLengthHelper.TrimToSize(value, ActorFieldLengthHelper.Phone);
            }
        }
        public string Mobile
        {
            get
            {
                return mobile;
            }
            set
            {
                mobile = FieldLengthHelper.TrimToSize(value, ActorFieldLengthHelper.MobPh);
            }
        }
        /// <summary>
        /// The setter passes the value with the ActorFieldLengthHelper.Nm limit.
        /// </summary>
        public string Nm
        {
            get
            {
                return nm;
            }
            set
            {
                nm = FieldLengthHelper.TrimToSize(value, ActorFieldLengthHelper.Nm);
            }
        }
        /// <summary>
        /// Information1, Information2 and Information7 each use their own limit.
        /// </summary>
        public string Information1
        {
            get
            {
                return info1;
            }
            set
            {
                info1 = FieldLengthHelper.TrimToSize(value, ActorFieldLengthHelper.Information1);
            }
        }
        public string Information2
        {
            get
            {
                return info2;
            }
            set
            {
                info2 = FieldLengthHelper.TrimToSize(value, ActorFieldLengthHelper.Information2);
            }
        }
        public string Information7
        {
            get
            {
                return info7;
            }
            set
            {
                info7 = FieldLengthHelper.TrimToSize(value, ActorFieldLengthHelper.Information7);
            }
        }
        /// <summary>
        /// Stored unchanged: a null Gr2, Gr3 or Gr4 stays null, while the non-nullable TemplateNo
        /// defaults to 0.
        /// </summary>
        public int? Gr2 { get; set; }
        public int? Gr4 { get; set; }
        public long TemplateNo { get; set; }
        public long? Gr3 { get; set; }
    }

    /// <summary>
    /// No setter here limits length, unlike the string properties of VBSCustomer, and Ctry is
    /// nullable.
    /// </summary>
    public class VBSAddress
    {
        public string Ad1 { get; set; }
        public string Ad2 { get; set; }
        public string PostalArea { get; set; }
        public string PNo { get; set; }
        public long? Ctry { get; set; }
    }
}
