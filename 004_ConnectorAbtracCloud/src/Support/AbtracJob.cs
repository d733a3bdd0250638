/*
 * Holds one job record from the API's jobs list, filled by Newtonsoft.Json from the JSON fields
 * with the same names. Fields missing from the JSON keep 0, false or null. System is imported only
 * for DateTime.
 */
using System;

namespace Synergy.Connector.Support
{
    /// <summary>
    /// A job row of the Abtrac Cloud API; ClientID names the client it is for.
    /// </summary>
    public class AbtracJob
    {
        public int JobID { get; set; }
        /// <summary>
        /// Matches AbtracClient.ClientID, and job custom field rows point back here through JobID.
        /// </summary>
        public int ClientID { get; set; }
        public long RowVersion { get; set; }
        public string JobCode { get; set; }
        public string Description { get; set; }
        public string Comment { get; set; }
        /// <summary>
        /// Carried on the job alongside ClientID, so the client's name is at hand without a lookup.
        /// </summary>
        public string ClientName { get; set; }
        public bool JobCurrent { get; set; }
        public bool BillableJob { get; set; }
        public bool AtWorkJob { get; set; }
        public bool TaskRequired { get; set; }
        public bool ActivityRequired { get; set; }
        public string ProposalNumber { get; set; }
        public string ReferredFromName { get; set; }
        /// <summary>
        /// The dates are nullable, so a JSON null or a missing date leaves null rather than
        /// DateTime.MinValue.
        /// </summary>
        public DateTime? DateCreated { get; set; }
        public DateTime? ConfirmedDate { get; set; }
        public DateTime? JobCommencementDate { get; set; }
        public DateTime? ExpectedCompletionDate { get; set; }
        public DateTime? DateCompleted { get; set; }
        public string JobTypeName { get; set; }
        public string JobStatusName { get; set; }
        public string TeamName { get; set; }
        public string DepartmentName { get; set; }
        public string OfficeName { get; set; }
        public string JobOwner1Name { get; set; }
        public string JobOwner2Name { get; set; }
        public string PurchaseOrderNo { get; set; }
        public string ClientJobNumber { get; set; }
        public string BillRecipient { get; set; }
        public string RecipientRole { get; set; }
        public string BillCompanyName { get; set; }
        public string BillingAddressEmail { get; set; }
        /// <summary>
        /// The billing address is kept in its own five lines and post code, separate from the job
        /// address below.
        /// </summary>
        public string BillingAddress1 { get; set; }
        public string BillingAddress2 { get; set; }
        public string BillingAddress3 { get; set; }
        public string BillingAddress4 { get; set; }
        public string BillingAddress5 { get; set; }
        public string BillingAddressPostCode { get; set; }
        public string WorkSourceName { get; set; }
        public string WorkSourceDetailName { get; set; }
        /// <summary>
        /// The job address uses the same five-lines-plus-post-code shape as the billing address and
        /// the client addresses.
        /// </summary>
        public string JobAddress1 { get; set; }
        public string JobAddress2 { get; set; }
        public string JobAddress3 { get; set; }
        public string JobAddress4 { get; set; }
        public string JobAddress5 { get; set; }
        public string JobAddressPostCode { get; set; }
    }
}
