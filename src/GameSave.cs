/*
 * Holds the saved game, level and car data in one shared instance, which GetInstance creates on
 * its first call. The constructor loads all three files from the persistent data folder; a missing
 * file gives a new default object. Each Save method writes one object back to its own file as
 * bytes produced by ObjToByteTest.
 */
using System.IO;
using UnityEngine;

/// <summary>
/// The player's saved data, loaded once from persistentDataPath; each Save writes one file.
/// </summary>
public class GameSave
{
    public GameInfo _gameInfo;
    public LevelInfo _levelInfo;
    public CarInfo _carInfo;

    private const string gameInfoFile = "GameInfo.xml";
    private const string levelInfoFile = "LevelInfo.xml";
    private const string carInfoFile = "CarInfo.xml";

    /// <summary>
    /// Built only on the first GetInstance call, so the files are read once per run.
    /// </summary>
    private static GameSave _instance = null;

    GameSave()
    {
        _gameInfo = Load<GameInfo>(gameInfoFile);
        _levelInfo = Load<LevelInfo>(levelInfoFile);
        _carInfo = Load<CarInfo>(carInfoFile);
    }

    public static GameSave GetInstance()
    {
        if (_instance == null)
        {
            _instance = new GameSave();
        }
        return _instance;
    }

    public void SaveGameInfo()
    {
        Save<GameInfo>(_gameInfo, gameInfoFile);
    }

    public void SaveLevelInfo()
    {
        Save<LevelInfo>(_levelInfo, levelInfoFile);
    }

    public void SaveCarInfo()
    {
        Save<CarInfo>(_carInfo, carInfoFile);
    }

    public bool ReadMusicOpen()
    {
        return _gameInfo._isMusicOpen;
    }

    public bool ReadSoundOpen()
    {
        return _gameInfo._isSoundOpen;
    }

    private static string GetPath(string fileName)
    {
        return Path.Combine(Application.persistentDataPath, fileName);
    }

    // A missing file gives the class's defaults.
    private static T Load<T>(string fileName) where T : new()
    {
        string path = GetPath(fileName);
        if (File.Exists(path))
        {
            // An existing file is read in full and turned back into a T by ObjToByteTest.
            return ObjToByteTest.BytesTo<T>(File.ReadAllBytes(path));
        }
        return new T();
    }

    private static void Save<T>(T obj, string fileName)
    {
        // Creates the folder first, since File.WriteAllBytes fails when the directory does not
        // exist.
        if (!Directory.Exists(Application.persistentDataPath))
        {
            Directory.CreateDirectory(Application.persistentDataPath);
        }
        File.WriteAllBytes(GetPath(fileName), ObjToByteTest.ToBytes<T>(obj));
    }
}
