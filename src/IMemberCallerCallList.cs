/*
 * Contract for a call list's ID, name and description, plus its size, which is also a string.
 */
namespace BririMex
{
    public interface IMemberCallerCallList
    {
        string ListDescription { get; set; }
        string ListID { get; set; }
        string ListName { get; set; }
        string ListSize { get; set; }
    }
}
