/*
 * Saves the player's x, y and z as JSON in saves/save.sv under Application.dataPath and loads them
 * back from there.
 */
using UnityEngine;
using System.IO;

public class Saver : MonoBehaviour
{
    public GameObject player;
    /// <summary>
    /// Serializable so JsonUtility can write and read its three public fields.
    /// </summary>
    [System.Serializable]
    public class Position
    {
        public float x;
        public float y;
        public float z;
    }

    public void Save()
    {
        Position position = new Position();
        position.x = player.transform.position.x;
        position.y = player.transform.position.y;
        position.z = player.transform.position.z;

        // The folder is created on first save, and FileMode.Create replaces any earlier save file.
        if (!Directory.Exists(Application.dataPath + "/saves"))
            Directory.CreateDirectory(Application.dataPath + "/saves");

        FileStream fs = new FileStream(Application.dataPath + "/saves/save.sv", FileMode.Create);
        StreamWriter writer = new StreamWriter(fs);
        writer.Write(JsonUtility.ToJson(position));
        writer.Close();
    }

    public void Load()
    {
        if (File.Exists(Application.dataPath + "/saves/save.sv"))
        {
            FileStream fs = new FileStream(Application.dataPath + "/saves/save.sv", FileMode.Open);
            StreamReader reader = new StreamReader(fs);

            // A malformed file is only logged and leaves the player in place; the reader is closed
            // either way.
            try
            {
                Position position = JsonUtility.FromJson<Position>(reader.ReadToEnd());
                player.transform.position = new Vector3(position.x, position.y, position.z);
            }
            catch (System.Exception exception)
            {
                Debug.Log(exception.Message);
            }
            finally
            {
                reader.Close();
            }
        }
        else
        {
            // With no save file, Load quits the application.
            Application.Quit();
        }

    }
}
