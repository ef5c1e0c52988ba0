/*
 * Plain holder for a response's user name, status, message and value, all strings, with no
 * Json.NET attributes.
 */
namespace Drarivio.Orca.Mobile.Data
{
    public class ResponseData
    {
        public ResponseData()
        {
        }

        public string Username { get; set; }
        public string Status { get; set; }
        public string ResponseMessage { get; set; }
        public string ResponseValue { get; set; }
    }
}
