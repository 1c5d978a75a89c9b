using System;

namespace TalneNor
{
    /// <summary>
    /// The object whose blend shape a Shape drives. No member is used by the scripts.
    /// </summary>
    [Serializable]
    public class BlendShapeGameObject { }

    /// <summary>
    /// The blend shape value that a Shape sets. No member is used by the scripts.
    /// </summary>
    [Serializable]
    public class BlendShapeValue { }
}
