/*
 * Writes the game state to a binary file under Unity's persistent data path and reads it back at
 * startup, limiting which types deserialization may create. SaveData wraps GameStatus in a
 * GameData and overwrites the file. LoadGame returns the stored GameData, or null when no file
 * exists.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using System.IO;
using UnityEngine;
using System;

public class SaveSystem : MonoBehaviour
{
    void Start()
    {
        // With no save file, LoadGame returns null, so LoadData is handed null on a first run.
        FindObjectOfType<GameStatus>().LoadData(LoadGame());
    }
    public static void SaveData(GameStatus status)
    {
        BinaryFormatter formatter = new BinaryFormatter();
        string path = Application.persistentDataPath + "/GameData.dk";
        // FileMode.Create replaces any earlier save file in full.
        FileStream stream = new FileStream(path, FileMode.Create);

        GameData data = new GameData(status);

        formatter.Serialize(stream, data);
        stream.Close();
    }

    public static GameData LoadGame()
    {
        string path = Application.persistentDataPath + "/GameData.dk";
        if (File.Exists(path))
        {
            BinaryFormatter formatter = new BinaryFormatter();
            // Setting the binder before Deserialize makes every type named in the stream pass
            // through GameDataBinder first.
            formatter.Binder = new GameDataBinder();
            FileStream stream = new FileStream(path, FileMode.Open);

            GameData data = formatter.Deserialize(stream) as GameData;
            stream.Close();

            return data;
        } else
        {
            Debug.LogError("Save file not found in " + path);
            return null;
        }
    }

    //Only lets the save file's own data types be created when loading.
    private sealed class GameDataBinder : SerializationBinder
    {
        public override Type BindToType(string assemblyName, string typeName)
        {
            // Joins the two names into an assembly-qualified name, so the lookup uses the assembly
            // recorded in the stream.
            Type type = Type.GetType(typeName + ", " + assemblyName);
            if (type == null || !IsAllowed(type))
            {
                throw new SerializationException("Type not allowed in save file: " + typeName);
            }
            return type;
        }

        /// <summary>
        /// Arrays and List&lt;&gt; are judged by their element types, recursively. Primitives,
        /// enums, string, decimal and DateTime pass, as do types from GameData's own assembly that
        /// are not UnityEngine.Object. An int[] passes; a Dictionary does not.
        /// </summary>
        private static bool IsAllowed(Type type)
        {
            if (type.IsArray)
            {
                return IsAllowed(type.GetElementType());
            }
            if (type.IsPrimitive || type.IsEnum || type == typeof(string) || type == typeof(decimal) || type == typeof(DateTime))
            {
                return true;
            }
            if (type.IsGenericType && type.GetGenericTypeDefinition() == typeof(List<>))
            {
                foreach (Type argument in type.GetGenericArguments())
                {
                    if (!IsAllowed(argument))
                    {
                        return false;
                    }
                }
                return true;
            }
            return type.Assembly == typeof(GameData).Assembly && !typeof(UnityEngine.Object).IsAssignableFrom(type);
        }
    }
}
