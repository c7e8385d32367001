/*
 * Provides one shared comparer for 64-bit edge keys. Equality is plain value equality, and the
 * hash mixes the high bits into the low ones before keeping the low 32 bits.
 */
using System.Collections.Generic;

namespace PolyhedraCommon.Geometry.Conway
{
  /// <summary>Equality comparer for long-packed edge keys.</summary>
  internal sealed class EdgeKeyComparer : IEqualityComparer<long>
  {
    public static readonly EdgeKeyComparer Instance = new EdgeKeyComparer();

    public bool Equals(long x, long y) => x == y;

    public int GetHashCode(long key)
    {
      // simple bit mix
      unchecked
      {
        ulong z = (ulong)key;
        z = (z ^ (z >> 33)) * 0xff51afd7ed558ccdUL;
        z = (z ^ (z >> 33)) * 0xc4ceb9fe1a85ec53UL;
        z = z ^ (z >> 33);
        return (int)z;
      }
    }
  }
}
