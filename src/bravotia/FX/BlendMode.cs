/*
 * Three blend modes; Multiply comes first, so it is the zero default.
 */
using UnityEngine;

namespace bravotia.FX
{
    public enum BlendMode { Multiply, Overlay, Screen }
}
