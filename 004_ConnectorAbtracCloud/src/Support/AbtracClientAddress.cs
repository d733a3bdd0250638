namespace Synergy.Connector.Support
{
    /// <summary>
    /// A client's address row of the Abtrac Cloud API: physical and postal address, web site,
    /// phone and fax.
    /// </summary>
    public class AbtracClientAddress
    {
        public int ClientID { get; set; }
        public long RowVersion { get; set; }
        public string Address1 { get; set; }
        public string Address2 { get; set; }
        public string Address3 { get; set; }
        public string Address4 { get; set; }
        public string Address5 { get; set; }
        public string AddressPostCode { get; set; }
        public string Post1 { get; set; }
        public string Post2 { get; set; }
        public string Post3 { get; set; }
        public string Post4 { get; set; }
        public string Post5 { get; set; }
        public string PostPostCode { get; set; }
        public string Website { get; set; }
        public string Phone { get; set; }
        public string Fax { get; set; }
    }
}
