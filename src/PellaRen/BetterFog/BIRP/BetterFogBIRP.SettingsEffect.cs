/*
 * Declares a Post Processing Stack v2 effect named BetterFog that holds only settings and leaves
 * all drawing to BetterFogRenderer, which the PostProcess attribute binds to it. The fields fall
 * into groups, most led by a Use toggle: depth and offset textures, fog colour or gradient, sun
 * tint, distance fog, skybox height fog, height fog, noise, and an SSMS block. Each field is a
 * ParameterOverride with a default value. Volumes blend a field only when its override state is
 * on, so an unchecked field keeps the default shown here.
 */
using PellaRen.BetterFog.Core;
using UnityEngine;
using UnityEngine.Rendering.PostProcessing;

namespace PellaRen.BetterFog.BIRP
{
    /// <summary>
    /// BeforeStack places the renderer ahead of the stack's built-in effects, and the string is the
    /// name under which the effect appears when added to a profile.
    /// </summary>
    [System.Serializable]
    [PostProcess(typeof(BetterFogRenderer), PostProcessEvent.BeforeStack, "BetterFog")]
    public sealed class BetterFog : PostProcessEffectSettings
    {
        /// <summary>
        /// Both texture flags default to false, so the effect starts without a custom depth texture
        /// or a fog offset texture.
        /// </summary>
        public BoolParameter _UseCustomDepthTexture = new BoolParameter { value = false };
        public BoolParameter _UseFogOffsetTexture = new BoolParameter { value = false };
        [Range(0f, 1f)]
        public FloatParameter _FogIntensity = new FloatParameter { value = 1f };
        [Range(0f, 1f)]
        public FloatParameter _EnergyLoss = new FloatParameter { value = 0f };
        public BoolParameter _UseGradient = new BoolParameter { value = false };
        public ColorParameter _FogColor = new ColorParameter { value = new Color(0.8f, 0.8f, 0.8f, 1.0f) };
        public FloatParameter _GradientStart = new FloatParameter { value = 0f };
        public FloatParameter _GradientEnd = new FloatParameter { value = 100f };
        /// <summary>
        /// A null default means no gradient texture is assigned until one is set in the inspector
        /// or from code.
        /// </summary>
        public TextureParameter _GradientTexture = new TextureParameter { value = null };
        public BoolParameter _UseSunLight = new BoolParameter { value = false };
        public ColorParameter _SunColor = new ColorParameter { value = new Color(0.9f, 0.85f, 0.8f, 1.0f) };
        [Range(0f, 1f)]
        public FloatParameter _SunIntensity = new FloatParameter { value = 0.5f };
        [Range(0.1f, 12f)]
        public FloatParameter _SunPower = new FloatParameter { value = 2f };
        public BoolParameter _UseDistanceFog = new BoolParameter { value = true };
        public BoolParameter _UseRadialDistance = new BoolParameter { value = false };
        /// <summary>
        /// FogMode is Unity's own enum of Linear, Exponential and ExponentialSquared; the two
        /// custom enum parameters below follow the same pattern with their own enum types.
        /// </summary>
        public FogParameter _FogType = new FogParameter { value = FogMode.ExponentialSquared };
        public FloatParameter _DistanceFogOffset = new FloatParameter { value = -20f };
        public FloatParameter _SceneStart = new FloatParameter { value = 10f };
        public FloatParameter _SceneEnd = new FloatParameter { value = 100f };
        /// <summary>
        /// The Range attributes only shape inspector sliders. A value written from code or a script
        /// is not clamped by them, so this density can still exceed 0.1.
        /// </summary>
        [Range(0, 0.1f)]
        public FloatParameter _FogDensity = new FloatParameter { value = 0.001f };
        public BoolParameter _UseSkyboxHeightFog = new BoolParameter { value = false };
        [Range(-0.1f, 0.1f)]
        public FloatParameter _SkyboxFogOffset = new FloatParameter { value = 0f };
        /// <summary>
        /// The upper bound stops at 0.999, so the slider can never reach exactly 1.
        /// </summary>
        [Range(0f, 0.999f)]
        public FloatParameter _SkyboxFogHardness = new FloatParameter { value = 0f };
        [Range(0, 1)]
        public FloatParameter _SkyboxFogIntensity = new FloatParameter { value = 1f };
        [Range(0f, 1f)]
        public FloatParameter _SkyboxFill = new FloatParameter { value = 0f };
        public BoolParameter _UseHeightFog = new BoolParameter { value = false };
        public FloatParameter _Height = new FloatParameter { value = 4f };
        [Range(0f, 0.5f)]
        public FloatParameter _HeightDensity = new FloatParameter { value = 0.35f };
        public HeightFogParameter _HeightFogType = new HeightFogParameter { value = HeightFogType.ExponentialSquared };
        public BoolParameter _UseNoise = new BoolParameter { value = false };
        public NoiseAffectParameter _NoiseAffect = new NoiseAffectParameter { value = NoiseAffect.Both };
        [Range(0f, 1f)]
        public FloatParameter _NoiseIntensity = new FloatParameter { value = 1f };
        public FloatParameter _NoiseDistanceEnd = new FloatParameter { value = 80f };
        [Range(1, 16)]
        public FloatParameter _NoiseEndHardness = new FloatParameter { value = 0.35f };
        [Range(5f, 140f)]
        public FloatParameter _Scale1 = new FloatParameter { value = 40f };
        [Range(0f, 1)]
        public FloatParameter _Lerp1 = new FloatParameter { value = 0.5f };
        /// <summary>
        /// Vector3Parameter blends per component, and the zero default gives no movement until set.
        /// </summary>
        public Vector3Parameter _NoiseSpeed1 = new Vector3Parameter { value = new Vector3(0, 0, 0) };
        [Range(0, 0.5f)]
        public FloatParameter _NoiseTimeScale1 = new FloatParameter { value = 0.1f };
        public BoolParameter _UseSSMS = new BoolParameter { value = false };
        [Range(-1f, 1f)]
        public FloatParameter _Threshold = new FloatParameter { value = 0f };
        public FloatParameter _SoftKnee = new FloatParameter { value = 0.5f };
        /// <summary>
        /// The radius is a FloatParameter, so the 1 to 7 slider also allows fractional values such
        /// as 3.5.
        /// </summary>
        [Range(1, 7)]
        public FloatParameter _Radius = new FloatParameter { value = 7f };
        [Range(0.1f, 100f)]
        public FloatParameter _BlurWeight = new FloatParameter { value = 1f };
        [Range(0f, 1f)]
        public FloatParameter _Intensity = new FloatParameter { value = 1f };
        public BoolParameter _HighQuality = new BoolParameter { value = false };
        public BoolParameter _AntiFlicker = new BoolParameter { value = false };
        /// <summary>
        /// Like the gradient texture, this ramp defaults to null and stays empty until assigned.
        /// </summary>
        public TextureParameter _FadeRamp = new TextureParameter { value = null };
    }
}
