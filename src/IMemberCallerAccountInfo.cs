/*
 * Contract for one account record: names, postal address, email and phone, each a read-write
 * string, with no format fixed here.
 */
namespace BririMex
{
    public interface IMemberCallerAccountInfo
    {
        string AccountID { get; set; }
        string Address1 { get; set; }
        string Address2 { get; set; }
        string City { get; set; }
        string Email { get; set; }
        string FirstName { get; set; }
        string LastName { get; set; }
        string PhoneNumber { get; set; }
        string State { get; set; }
        string Zip { get; set; }
    }
}
