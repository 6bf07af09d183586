/*
 * Supporting types for text rendering: caret side, distance-transform progress events, saved font
 * atlas creation settings, style flags, weight steps, and the interface text elements expose for
 * rebuilding with a shared material.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

namespace TMPro
{
    public enum CaretPosition
    {
        None = 0,
        Left = 1,
        Right = 2,
    }

    public enum Compute_DistanceTransform_EventTypes
    {
        Processing = 0,
        Completed = 1,
    }

    [Serializable]
    public struct FontCreationSetting
    {
        public string fontSourcePath;
        public int fontSizingMode;
        public int fontSize;
        public int fontPadding;
        public int fontPackingMode;
        public int fontAtlasWidth;
        public int fontAtlasHeight;
        public int fontCharacterSet;
        public int fontStyle;
        public float fontStlyeModifier;
        public int fontRenderMode;
        public bool fontKerning;
    }

    /// <summary>
    /// Values are distinct powers of two, so styles combine bitwise; Bold with Italic is 3, and
    /// Normal 0 means none is set.
    /// </summary>
    public enum FontStyles
    {
        Normal = 0,
        Bold = 1,
        Italic = 2,
        Underline = 4,
        LowerCase = 8,
        UpperCase = 16,
        SmallCaps = 32,
        Strikethrough = 64,
        Superscript = 128,
        Subscript = 256,
    }

    /// <summary>
    /// Weights step by 100 from 100 to 900.
    /// </summary>
    public enum FontWeights
    {
        Thin = 100,
        ExtraLight = 200,
        Light = 300,
        Normal = 400,
        Medium = 500,
        SemiBold = 600,
        Bold = 700,
        Heavy = 800,
        Black = 900,
    }

    public interface ITextElement
    {
        Material sharedMaterial { get; }

        void Rebuild(CanvasUpdate update);

        int GetInstanceID();
    }
}
