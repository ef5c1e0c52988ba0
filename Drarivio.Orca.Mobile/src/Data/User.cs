/*
 * Plain holder for a user's name, department name, position name and a Reserved1 string.
 */
namespace Drarivio.Orca.Mobile.Data
{
    public class User
    {
        public User()
        {
        }

        public string UserName { get; set; }
        public string DepartmentName { get; set; }
        public string PositionName { get; set; }
        public string Reserved1 { get; set; }
    }
}
