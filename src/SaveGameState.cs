/*
 * Saves and loads single objects as BinaryFormatter files named by a key under a folder in
 * Application.persistentDataPath, through one lazily created shared instance. Loading installs a
 * binder that lets only the save data classes and simple types be rebuilt.
 */
using UnityEngine;
using System.Collections;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using System.IO;

public class SaveGameState {

    private static SaveGameState SGS;

    private string PATH = Application.persistentDataPath + "Saves/";

    public static SaveGameState Instance()
    {

        if (SGS == null) {

            SGS = new SaveGameState();
        }

        return SGS;
    }


    public void SaveStateData<T>(string key,object obj) {

        // If obj is not a T, an error is logged and no file is written or changed.
        if (obj is T)
        {

            if (!Directory.Exists(PATH))
            {

                Directory.CreateDirectory(PATH);
            }


            BinaryFormatter bf = new BinaryFormatter();

            // File.Create overwrites any existing save for the same key.
            using (FileStream fs = File.Create(PATH + key + ".binary"))
            {
                bf.Serialize(fs, obj);
            }
        }
        else 
        {

            Debug.Log("ERROR - Data Type MisMatch");
        }
    }
    public T LoadSavedStateData<T>(string key) {

        T result;

        BinaryFormatter bf = new BinaryFormatter();
        //only the save data types may be read back
        bf.Binder = new SaveDataBinder(typeof(T));

        object obj;
        // FileMode.Open throws when no file exists for the key; callers can use hasData to check
        // first.
        using (FileStream fs = System.IO.File.Open(PATH +key+".binary", System.IO.FileMode.Open))
        {
            obj = bf.Deserialize(fs);
        }

        // A mismatch is logged, and the cast below then throws InvalidCastException.
        if (!(obj is T))
        {

            Debug.Log("ERROR - Data Type MisMatch");
        }


        return (T)obj;
    }


    public void DeleteData(string key) {

        if (hasData(key))
            System.IO.File.Delete(PATH+ key +".binary");
    }

    public bool hasData(string key) {

        return System.IO.File.Exists(PATH + key + ".binary");
    }

    private sealed class SaveDataBinder : SerializationBinder
    {
        private readonly System.Type expectedType;

        public SaveDataBinder(System.Type expected)
        {
            expectedType = expected;
        }

        public override System.Type BindToType(string assemblyName, string typeName)
        {
            System.Type type = System.Type.GetType(typeName + ", " + assemblyName);

            // Accepts the requested type, the three save classes, the playerState enum, the
            // collections PlayerDataSER uses, strings, and primitive types such as the boxed ints
            // in the property lists.
            if (type != null && (type == expectedType
                || type == typeof(PlayerDataSER)
                || type == typeof(PropertyDataSER)
                || type == typeof(CompanyDataSER)
                || type == typeof(playerState)
                || type == typeof(ArrayList)
                || type == typeof(object[])
                || type == typeof(string)
                || type.IsPrimitive))
            {
                return type;
            }

            // Throwing here aborts Deserialize, so a file that names any other type cannot be
            // loaded.
            throw new SerializationException("Unexpected type in save data: " + typeName);
        }
    }
}

public class TestSavingData : MonoBehaviour
{

	// Use this for initialization
    void Start()
    {

    }

}
