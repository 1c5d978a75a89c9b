using System;
using UnityEngine;
using UnityEngine.Rendering.PostProcessing;

namespace PellaRen.BetterFog.Core
{
    /// <summary>
    /// The renderer that the BetterFog settings name in their PostProcess attribute. Nothing is
    /// drawn here.
    /// </summary>
    public sealed class BetterFogRenderer { }

    public enum HeightFogType { Exponential, ExponentialSquared }

    public enum NoiseAffect { Distance, Height, Both }

    [Serializable]
    public sealed class FogParameter : ParameterOverride<FogMode> { }

    [Serializable]
    public sealed class HeightFogParameter : ParameterOverride<HeightFogType> { }

    [Serializable]
    public sealed class NoiseAffectParameter : ParameterOverride<NoiseAffect> { }
}
