/*
 * Holds a single details string and carries no Json.NET attributes.
 */
namespace Drarivio.Orca.Mobile.Data
{
    public class RequestData
    {
        public RequestData()
        {
        }

        public string details { get; set; }
    }
}
