/*
 * Startup scene script. Awake shows one logo, touches the GameSave and XQSystem instances, and
 * sets the localization language from the saved setting. After 2 seconds it sets the static
 * LoadingManager and GameUIManager targets and loads LoadingScene.
 */
using System.IO;
using UnityEngine;
using UnityEngine.SceneManagement;
using XQPlugins;

public class SystemInit : MonoBehaviour {
    public Texture2D texture;
    private string filespath = string.Empty;
    private string folderpath = string.Empty;
    public GameObject DefaultLogo;
    public GameObject MISATRALogo;

    private void DoPicture() {
        folderpath = Application.persistentDataPath;
        filespath = Application.persistentDataPath + "/Icon.png";
        // The PNG is written only when the file does not exist yet, so an existing icon is never
        // overwritten.
        if (!File.Exists(filespath)) {
            if (!Directory.Exists(folderpath)) {
                Directory.CreateDirectory(folderpath);
            }
            File.WriteAllBytes(filespath, texture.EncodeToPNG());
        }
    }

    void Awake() {
        MISATRALogo.SetActive(true);
        DefaultLogo.SetActive(false);
        Init();
        initPlugins();
    }

    private void Init() {
        GameSaveInit();
        LanguageInit();
    }

    private void LanguageInit() {
        var gameSave = GameSave.GetInstance();

        // Chinese maps to "CN", and every other saved language falls back to "EN".
        if (gameSave._gameInfo._language == CountryLanguage.Chinese) {
            Localization.language = "CN";
        } else {
            Localization.language = "EN";
        }
    }

    private void BuyInit() {
    }

    private void GameSaveInit() {
        //save
        var gameSave = GameSave.GetInstance();
    }

    void Start() {
        // Invoke finds the method by its string name, so renaming startGame stops the scene change
        // without a compile error.
        Invoke("startGame", 2.0f);
    }

    void startGame() {
        // These statics are set before the scene load so the loading scene can read its
        // destination, MainScene, and the UI to show.
        LoadingManager.levelIndex = -1;

        LoadingManager.currentSceneName = "MainScene";

        GameUIManager.showSceneUI = ShowSceneUI.MainScene;

        SceneManager.LoadScene("LoadingScene");
    }


    private void initPlugins() {
        XQSystem system = XQSystem.instance;
    }
}
