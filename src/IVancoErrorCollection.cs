/*
 * Internal contract for a VelroLor.VancoError list with position lookup and Reset, MoveNext and
 * Current iteration.
 */
using System.Collections;

namespace BririMex
{
    interface IVancoErrorCollection
    {
        void Add(VelroLor.VancoError obj);
        void Clear();
        int Count();
        object Current { get; }
        ArrayList GetEnumerator();
        VelroLor.VancoError Item(int intPos);
        bool MoveNext();
        void Reset();
    }
}
