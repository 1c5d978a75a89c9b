/*
 * Implementers create, reload or return a Texture2D through these three calls.
 */
namespace PellaRen.BetterFog.Runtime
{
    public interface IGradientTextureForEditor
    {
        void CreateTexture();
        UnityEngine.Texture2D GetTexture();
        void LoadExisitingTexture();
    }
}
