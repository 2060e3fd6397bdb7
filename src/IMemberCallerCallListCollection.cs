/*
 * Contract for a VelroLor.MemberCallerCallList list with position lookup and hand-rolled Reset,
 * MoveNext and Current iteration.
 */
using System.Collections;

namespace BririMex
{
    public interface IMemberCallerCallListCollection
    {
        void Add(VelroLor.MemberCallerCallList obj);
        void Clear();
        int Count();
        object Current { get; }
        ArrayList GetEnumerator();
        VelroLor.MemberCallerCallList Item(int intPos);
        bool MoveNext();
        void Reset();
    }
}
