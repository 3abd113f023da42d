/*
 * Reads an XML file into an object of a given type, and writes objects as XML under Unity's
 * persistent data folder.
 */
using System;
using System.IO;
using System.Xml.Serialization;
using UnityEngine;

public static class StorageManager
{
    public static string PersistentDataPath
    {
        get { return Application.persistentDataPath; }
    }

    public static object ReadXmlFromLocation(string path, Type type)
    {
        using (var stream = File.OpenRead(path))
        {
            return new XmlSerializer(type).Deserialize(stream);
        }
    }

    public static void WriteXml(string fileName, object data)
    {
        // The folder is made first because File.Create needs it to exist; an existing file of that
        // name is overwritten.
        Directory.CreateDirectory(PersistentDataPath);
        using (var stream = File.Create(Path.Combine(PersistentDataPath, fileName)))
        {
            // The object is serialized by its runtime type, so reading it back needs that same
            // type.
            new XmlSerializer(data.GetType()).Serialize(stream, data);
        }
    }
}
