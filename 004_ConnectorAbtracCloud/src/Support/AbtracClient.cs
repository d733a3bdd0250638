/*
 * Holds one client record from the API's clients list, filled by Newtonsoft.Json from the JSON
 * fields with the same names. Fields missing from the JSON keep 0, false or null.
 */
namespace Synergy.Connector.Support
{
    /// <summary>
    /// A client (company) row of the Abtrac Cloud API. RowVersion rises with every change.
    /// </summary>
    public class AbtracClient
    {
        /// <summary>
        /// Contacts and jobs name their client by this value in their own ClientID.
        /// </summary>
        public int ClientID { get; set; }
        public long RowVersion { get; set; }
        public string ClientName { get; set; }
        public string ClientCode { get; set; }
        public string ClientAbbreviation { get; set; }
        public string ClientOwner1Name { get; set; }
        public string ClientTypeName { get; set; }
        public string ClientRatingName { get; set; }
        public string ClientOfficeName { get; set; }
        public bool CurrentClient { get; set; }
        public bool BillableClient { get; set; }
        public string InvDefaultAddress1 { get; set; }
        public string InvDefaultAddress2 { get; set; }
        public string InvDefaultAddress3 { get; set; }
        public string InvDefaultAddress4 { get; set; }
        public string InvDefaultAddress5 { get; set; }
        public string InvDefaultAddressPostCode { get; set; }
    }
}
