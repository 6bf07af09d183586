/*
 * Parses every asset under Resources/Config with LitJson into a static dictionary keyed by asset
 * name, loading them on the first read of self. FindData then returns table[id][attribute] as a
 * string.
 */
using UnityEngine;
using LitJson;
using System.Collections.Generic;

public class gameconfigreader
{
    private static gameconfigreader _self;
    public static gameconfigreader self
    {
        set
        {
            _self = value;
        }
        get
        {
            if (!isInit)
            {
                init();
            }
            return _self;
        }
    }
    static bool isInit = false;


    public static Dictionary<string, JsonData> ConfigDatabase = null;
    /// <summary>
    /// Every Config asset must be a TextAsset or the cast throws, and two assets with the same name
    /// make Add throw.
    /// </summary>
    public static void init()
    {
        ConfigDatabase = new Dictionary<string, JsonData>();

        Object[] array = Resources.LoadAll("Config");
        for (int i = 0; i < array.Length; i++)
        {
            TextAsset ta = (TextAsset)array[i];
            JsonData jd = JsonMapper.ToObject(ta.text);
            ConfigDatabase.Add(array[i].name, jd);
        }
        isInit = true;
        _self = new gameconfigreader();
    }
    public string FindData(string tableName, string id, string attribute)
    {
        JsonData table = ConfigDatabase[tableName];
        return table[id][attribute].ToString();
    }
}
