namespace Synergy.Connector.Support
{
    /// <summary>
    /// One user-defined field value of one job; the API returns a row per job per field.
    /// </summary>
    public class AbtracJobUDF
    {
        public int JobID { get; set; }
        public string UDFName { get; set; }
        public string UDFValue { get; set; }
    }
}
