/*
 * Contract for a VelroLor.MemberCallerContact list with position lookup and hand-rolled Reset,
 * MoveNext and Current iteration.
 */
using System.Collections;

namespace BririMex
{
    public interface IMemberCallerContactCollection
    {
        void Add(VelroLor.MemberCallerContact obj);
        void Clear();
        int Count();
        object Current { get; }
        ArrayList GetEnumerator();
        VelroLor.MemberCallerContact Item(int intPos);
        bool MoveNext();
        void Reset();
    }
}
