/*
 * Internal contract for one error as a code and message, both strings.
 */
namespace BririMex
{
    interface IVancoError
    {
        string ErrorCode { get; set; }
        string ErrorMessage { get; set; }
    }
}
