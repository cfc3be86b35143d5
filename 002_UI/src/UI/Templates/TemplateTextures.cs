/*
 * Shared static map from file path to texture. GetTexture asks the factory dictionary, whose
 * factory loads the file with TextureUtil.LoadTexture(path, false).
 */
using Mokup.Scripts.Video;
using Mokus2D.Collections;
using UnityEngine;

namespace UI.Templates
{
    public static class TemplateTextures
    {
        private static readonly FactoryDictionary<string, Texture2D> Textures =
            new FactoryDictionary<string, Texture2D>(path => TextureUtil.LoadTexture(path, false));

        public static Texture2D GetTexture(string path)
        {
            return Textures.GetOrCreate(path);
        }
    }
}
