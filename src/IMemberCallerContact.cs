/*
 * Contract for one contact: a description and a phone number, both strings.
 */
namespace BririMex
{
    public interface IMemberCallerContact
    {
        string Description { get; set; }
        string PhoneNumber { get; set; }
    }
}
