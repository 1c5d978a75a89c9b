// Stand-in for Unity's post-processing stack (UnityEngine.Rendering.PostProcessing): settings
// objects whose parameter values the scripts set; no effect is rendered.
using System;
using System.Collections.Generic;

namespace UnityEngine.Rendering.PostProcessing
{
    public abstract class ParameterOverride { }

    public class ParameterOverride<T> : ParameterOverride
    {
        public T value;
    }

    public sealed class BoolParameter : ParameterOverride<bool> { }
    public sealed class FloatParameter : ParameterOverride<float> { }
    public sealed class ColorParameter : ParameterOverride<Color> { }
    public sealed class TextureParameter : ParameterOverride<Texture> { }
    public sealed class Vector3Parameter : ParameterOverride<Vector3> { }

    public class PostProcessEffectSettings : ScriptableObject { }

    public sealed class Bloom : PostProcessEffectSettings
    {
        public FloatParameter intensity = new FloatParameter();
    }

    public sealed class Grain : PostProcessEffectSettings
    {
        public FloatParameter intensity = new FloatParameter();
    }

    public enum PostProcessEvent { BeforeTransparent, BeforeStack, AfterStack }

    [AttributeUsage(AttributeTargets.Class)]
    public sealed class PostProcessAttribute : Attribute
    {
        public PostProcessAttribute(Type renderer, PostProcessEvent eventType, string menuItem, bool allowInSceneView = true) { }
    }

    /// <summary>A profile holding one of each effect the scripts ask for, as the scene's profile did.</summary>
    public sealed class PostProcessProfile : ScriptableObject
    {
        public readonly List<PostProcessEffectSettings> settings = new List<PostProcessEffectSettings> { new Bloom(), new Grain() };

        public bool TryGetSettings<T>(out T outSetting) where T : PostProcessEffectSettings
        {
            outSetting = settings.Find(s => s is T) as T;
            return outSetting != null;
        }
    }

    public sealed class PostProcessVolume : MonoBehaviour
    {
        public PostProcessProfile profile = new PostProcessProfile();
    }
}
