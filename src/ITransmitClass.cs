/*
 * Single-method contract taking a GUID, table list, database path, start and end integers and a
 * debug byte, returning an int.
 */
namespace BririMex
{
    public interface ITransmitClass
    {
        int CallTransmitTheDataProcedureForm(string sGuid, string sTables2Process, string sAccessDB, string strDLL, int intStrt, int intEnd, string strVisitorTypes, string xmlLocation, byte bDebuggingFlag);
    }
}
