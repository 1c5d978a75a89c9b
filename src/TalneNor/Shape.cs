/*
 * Serializable pair linking a BlendShapeGameObject with a BlendShapeValue.
 */
using System;

namespace TalneNor
{
    [Serializable]
    public class Shape
    {
        public BlendShapeGameObject obj;
        public BlendShapeValue value;
    }
}
