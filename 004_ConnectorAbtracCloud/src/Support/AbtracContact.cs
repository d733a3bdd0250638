namespace Synergy.Connector.Support
{
    /// <summary>
    /// A client contact row of the Abtrac Cloud API; ClientID names the client it belongs to.
    /// </summary>
    public class AbtracContact
    {
        public int ClientContactID { get; set; }
        public int ClientID { get; set; }
        public long RowVersion { get; set; }
        public string FirstName { get; set; }
        public string SecondName { get; set; }
        public string Email { get; set; }
        public string Title { get; set; }
        public string GreetingName { get; set; }
        public string Phone { get; set; }
        public string Mobile { get; set; }
        public string Role { get; set; }
        public bool ContactIsMainContact { get; set; }
        public bool IsContactForAccounts { get; set; }
        public bool ContactIsCurrent { get; set; }
    }
}
