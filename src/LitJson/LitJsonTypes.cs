/*
 * Shared types for a JSON library: the tokens a reader reports, the kinds of value a JSON node can
 * hold, parser grammar symbols, reflected member metadata, and the delegate shapes for custom
 * import, export and wrapper creation. Each import and export delegate comes in an untyped
 * internal form and a typed public form.
 */
using System;
using System.Collections;
using System.Collections.Specialized;
using System.Reflection;

namespace LitJson
{
    internal enum Condition
    {
        InArray = 0,
        InObject = 1,
        NotAProperty = 2,
        Property = 3,
        Value = 4,
    }

    internal delegate void ExporterFunc(object obj, JsonWriter writer);

    public delegate void ExporterFunc<T>(T obj, JsonWriter writer);

    /// <summary>
    /// One wrapper can stand for any JSON value: the collection interfaces serve objects and
    /// arrays, and the Is, Get and Set members cover the scalar kinds plus the JsonType itself.
    /// </summary>
    public interface IJsonWrapper : IList, ICollection, IDictionary, IEnumerable, IOrderedDictionary
    {
        bool IsArray { get; }
        bool IsBoolean { get; }
        bool IsDouble { get; }
        bool IsInt { get; }
        bool IsLong { get; }
        bool IsObject { get; }
        bool IsString { get; }

        bool GetBoolean();
        double GetDouble();
        int GetInt();
        JsonType GetJsonType();
        long GetLong();
        string GetString();

        void SetBoolean(bool val);
        void SetDouble(double val);
        void SetInt(int val);
        void SetJsonType(JsonType type);
        void SetLong(long val);
        void SetString(string val);

        string ToJson();
        void ToJson(JsonWriter writer);
    }

    internal delegate object ImporterFunc(object input);

    public delegate TValue ImporterFunc<TJson, TValue>(TJson input);

    /// <summary>
    /// Unlike JsonType, tokens mark structure as it is read: the start and end of objects and
    /// arrays, property names, and null.
    /// </summary>
    public enum JsonToken
    {
        None = 0,
        ObjectStart = 1,
        PropertyName = 2,
        ObjectEnd = 3,
        ArrayStart = 4,
        ArrayEnd = 5,
        Int = 6,
        Long = 7,
        Double = 8,
        String = 9,
        Boolean = 10,
        Null = 11,
    }

    public enum JsonType
    {
        None = 0,
        Object = 1,
        Array = 2,
        String = 3,
        Int = 4,
        Long = 5,
        Double = 6,
        Boolean = 7,
    }

    internal enum ParserToken
    {
        /// <summary>
        /// Values begin at 65536, so they never overlap JsonToken's 0 to 11.
        /// </summary>
        None = 65536,
        Number = 65537,
        True = 65538,
        False = 65539,
        Null = 65540,
        CharSeq = 65541,
        Char = 65542,
        Text = 65543,
        Object = 65544,
        ObjectPrime = 65545,
        Pair = 65546,
        PairRest = 65547,
        Array = 65548,
        ArrayPrime = 65549,
        Value = 65550,
        ValueRest = 65551,
        String = 65552,
        End = 65553,
        Epsilon = 65554,
    }

    internal struct PropertyMetadata
    {
        public MemberInfo Info;
        public bool IsField;
        public Type Type;
    }

    public delegate IJsonWrapper WrapperFactory();
}
