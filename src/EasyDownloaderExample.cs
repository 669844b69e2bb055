using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using System.IO;
using Mono.Data.Sqlite;
using UnityEngine.UI;
using System;
using DG.Tweening;
using Firebase.Analytics;
using PlistCS;
using UnityEngine.SceneManagement;
using PaperPlaneTools;
using GameSupport;
using Facebook.Unity;

public class EasyDownloaderExample : MonoBehaviour
{
    public string fileUrlForDownload = "https://storage.example/KB.db";
    public string folderUrlForUpload = "My Uploads";
    // using this property, you can upload any file anywhere on your local disk
    public string fileUrlForUpload = "C:/555.jpg";

    // you must use a php file to save uploaded file on server
    public string phpUrlForUpload = "http://www.myweb.com/upload_file.php";

    public bool fromDisk;
    public bool isDownloadDone;
    private bool isDownloadDataBase;
    public Text loadingTxt, processtxt;
    public UploadAndDownload downloader;
    private int numtext;
    private float percentage;
    private float timeCount;
    private int indexDownload;

    [SerializeField] private Image process;
    private string[] txtProcess;
    private bool needDownloadDB = true;
    private float numberLoading;
    private bool isCallMenuSene;
    public CheckVersion updateVersion;
    private string stringVersion;
    private string stringForceUpdate;
    private string stringContent;

    public AsyncOperation loadingScene;
    

    private bool isTearmsOfYou;
    private bool isLoadSceneDisconect;

    public static bool isUpdate;
    public static int remoteDBVersion;
    bool needDownloadPromote;

    [HideInInspector] public bool showUpdateVersion;
    [HideInInspector] public bool showTermOfUse;
    [HideInInspector] public bool showCustomerPopup;
    public static bool startdownload;
    public static EasyDownloaderExample instance = null;
    public SqliteConnection _conn;
    public SqliteCommand _cmd;
    public SqliteDataReader _reader;
    private string path = string.Empty;
    private void Awake()
    {
    }

    private void OnEnable()
    {
        instance = this;
        GameSetting.isCompleteDownloadPlist = false;

        if (downloader == null)
        {
            Debug.LogWarning("Downloader not initialised!");
        }
        else
        {
            UploadAndDownload.onDownloadComplete += OnDownloadComplete;
            UploadAndDownload.onUploadComplete += OnUploadComplete;
            UploadAndDownload.onError += OnError;
            UploadAndDownload.onProgress += OnProgress;
            UploadAndDownload.onUploadProgress += OnUploadProgress;
            UploadAndDownload.onSaved += OnSavedToDisk;
        }
        fileUrlForDownload = "https://storage.example/KBandroid.db";




        if (PlayerPrefsX.GetInt("rewardChangeRestaurant", 0) == 0)
        {
            PlayerPrefs.DeleteKey("Database_Id_1");
            PlayerPrefs.DeleteKey("PATH_DATABASE1_1_7");
        }


        DontDestroyOnLoad(gameObject);
        SupportEndless.StateEndless = State_Endless.Normal;
    }

    private void OnDisable()
    {
        UploadAndDownload.onDownloadComplete -= OnDownloadComplete;
        UploadAndDownload.onUploadComplete -= OnUploadComplete;
        UploadAndDownload.onError -= OnError;
        UploadAndDownload.onProgress -= OnProgress;
        UploadAndDownload.onUploadProgress -= OnUploadProgress;
        UploadAndDownload.onSaved -= OnSavedToDisk;
    }

    // Use this for initialization
    void Start()
    {
        Debug.LogError(Application.persistentDataPath);
        if (!PlayerPrefs.HasKey("DEFAULT_LANGUAGE"))
        {
            OnSetDefaultLanguage();
        }
        else
        {
            string language = PlayerPrefs.GetString("DEFAULT_LANGUAGE");
            LocalizationText.SetLanguage(language);
            DataSyncUtils.SetInt("IdCountry", SettingControler.OnGetLanguageID(language));
        }
        LocalizationText.GetLanguage();
        InitTip();
        downloader.downloadDirectory = Application.persistentDataPath;
        numtext = UnityEngine.Random.Range(0, txtProcess.Length);
        SetTextForProcess();
         
        int localDBVersion = PlayerPrefs.GetInt("Database_Id_1", 0);
        DOVirtual.DelayedCall(7f, () =>
        {           
            if (startdownload) return;
            startdownload = true;

            if (remoteDBVersion != 0)
            {
                if (remoteDBVersion == localDBVersion)
                {
                    needDownloadDB = false;
                }
                else
                {
                    needDownloadDB = true;
                    Debug.LogError("remoteDBVersion "+remoteDBVersion);
                }
            }
            else
            {
                needDownloadDB = true;
            }
            Debug.LogError("remove this line and link db before release ");
            if (needDownloadDB)
            {
                
               downloader.Download(GameConstan.LINK_DB, true, fromDisk, GameConstan.dataName);
                indexDownload = 1;
            }
            else
            {
                needDownloadPromote = true;
                indexDownload = 2;
               downloader.Download("https://storage.example/Android/PromoteKBAndroid.db", true, fromDisk, GameConstan.dataPromoteName);
            }
        }, true);
    }

    public void StartDownload()
    {
        
        if (startdownload) return;
        startdownload = true;
        int localDBVersion = PlayerPrefs.GetInt("Database_Id_1", 0);

        if (remoteDBVersion != 0)
        {
            if (remoteDBVersion == localDBVersion)
            {
                needDownloadDB = false;
            }
            else
            {
                needDownloadDB = true;
            }
        }
        else
        {
            needDownloadDB = true;            
        }
        
        if (needDownloadDB)
        {
            downloader.Download(GameConstan.LINK_DB, true, fromDisk, GameConstan.dataName);
            indexDownload = 1;
        }
        else
        {
            needDownloadPromote = true;
            indexDownload = 2;
            downloader.Download("https://storage.example/Android/PromoteKBAndroid.db", true, fromDisk, GameConstan.dataPromoteName);
        }
    }
    // Update is called once per frame
    void Update()
    {   
        timeCount += Time.deltaTime;
        if ((isDownloadDone && AdsController.isDataOnCloud!=-1) || timeCount > 10)
        {
            LoadMainMenuScene();
        }       
    }
    private void SetTextForProcess()
    {
        int random = UnityEngine.Random.Range(0, txtProcess.Length);

        loadingTxt.text = txtProcess[random];
    }

    private void InitTip()
    {
        txtProcess = new string[] {
        LocalizationText.GetText("TipText2"),
        LocalizationText.GetText("TipText3"),
        LocalizationText.GetText("TipText4"),
        LocalizationText.GetText("TipText5"),
        LocalizationText.GetText("TipText6"),
        LocalizationText.GetText("TipText7"),
        LocalizationText.GetText("TipText8"),
        LocalizationText.GetText("TipText9"),
        LocalizationText.GetText("TipText10"),
        LocalizationText.GetText("TipText11"),
        LocalizationText.GetText("TipText12"),
        LocalizationText.GetText("TipText13"),
        LocalizationText.GetText("TipText14"),
        LocalizationText.GetText("TipText15"),
        LocalizationText.GetText("TipText16"),
        LocalizationText.GetText("TipText17"),
        LocalizationText.GetText("TipText18"),
        LocalizationText.GetText("TipText19"),
        LocalizationText.GetText("TipText20"),
        LocalizationText.GetText("TipText21"),
        LocalizationText.GetText("TipText22"),
        LocalizationText.GetText("TipText23"),
        LocalizationText.GetText("TipText24"),
        LocalizationText.GetText("TipText25"),
        LocalizationText.GetText("TipText26"),
        LocalizationText.GetText("TipText27"),
        LocalizationText.GetText("TipText28"),
        LocalizationText.GetText("TipText29"),
        LocalizationText.GetText("TipText30"),
        };
    }

    private void LoadMainMenuScene()
    {
        if (isCallMenuSene)
        {
            return;
        }

        isCallMenuSene = true;
        try
        {
            LoadInforUpdate();

        }
        catch (Exception exception)
        {
            stringVersion = Application.version;
            if (_reader != null) _reader.Close();
            if (_conn != null) _conn.Close();
        }
        OnInitData();
    }

    public void LoadNextScene()
    {
        if ((AdsController.isDataOnCloud == 1) && (AdsController.cloud_playerGameData.completedLevels > 1))
        {
            loadingDay(transform.root, 0, 2);
        }
        else
        {
            bool IsTutorialDay1Actived = TutorialController.HasTutorial("TutorialDay1");
            if (IsTutorialDay1Actived)
            {
                LoadInfoGamePlay1();
                loadingDay(transform.root, 0, 3);
            }
            else
            {
                loadingDay(transform.root, 0, 2);
            }
        }
    }

    // upload any file
    private void UploadFile(byte[] bytes, string fileName)
    {
        if (!downloader.IsDownloading && !downloader.IsUploading)
        {
            downloader.UploadBytes(phpUrlForUpload, folderUrlForUpload, fileName, bytes);
        }
    }

    private void UploadFile(string fileUrl)
    {
        if (!downloader.IsDownloading && !downloader.IsUploading)
        {
            downloader.UploadFile(phpUrlForUpload, folderUrlForUpload, fileUrl);
        }
    }
    private void OnError(string error)
    {
        downloader.Stop();

        saveContentPlist();
        if (isLoadSceneDisconect)
        {
            isDownloadDone = true;
            return;
        }
        isLoadSceneDisconect = true;
        isDownloadDone = true;
       
    }

    void OnProgress(float progress)
    {
        percentage = progress * 100;
    }

    void OnUploadProgress(float progress)
    {
        Debug.Log("Uploading...  Please wait...");
    }

    void OnDownloadComplete(UploadAndDownload.Data data)
    {
        percentage = 100;
        if (indexDownload == 1)
        { 
            StartCoroutine(downloadDBPromte());
            percentage = 0;
        }
        else if (indexDownload == 2)
        {
            if (needDownloadDB)
            {
                StartCoroutine(downloadPlist());
            }
            percentage = 0;
        }      
    }
    void OnUploadComplete(string msg)
    {
    }
    void OnSavedToDisk(string path)
    {
        if (indexDownload == 1)
        {
            PlayerPrefs.SetString("PATH_DATABASE1_1_7", path);
            LoadRewardConvertSushi();
        }
        if(indexDownload == 2)
        {
            if (path.Contains(".db"))
            {
                PlayerPrefs.SetString("PATH_DATABASE_PROMOTE", path);
            }       
            if (needDownloadDB == false)
            {
                saveContentPlist();
                isDownloadDone = true;
            }
        }
        else if (indexDownload == 3)
        {
            if (path.Contains(".plist"))
            {
                PlayerPrefs.SetString("PATH_PLIST", path);
            }
            saveContentPlist();
            isDownloadDone = true;
            PlayerPrefs.SetInt("Database_Id_1", remoteDBVersion);
        }        
    }
    IEnumerator downloadPlist()
    {
        yield return new WaitForSeconds(.05f); 
        indexDownload = 3;        
        downloader.Download("https://storage.example/Android/CookIT.plist", true, fromDisk, GameConstan.dataPlistName);

    }

    IEnumerator downloadDBPromte()
    {
        yield return new WaitForSeconds(.05f);
        indexDownload = 2; 
        downloader.Download("https://storage.example/Android/PromoteKBAndroid.db", true, fromDisk, GameConstan.dataPromoteName);        
    }

    public static void saveContentPlist()
    {       
        if (File.Exists(PlayerPrefs.GetString("PATH_PLIST")))
        {
            PlayerPrefs.SetString("KEY_CONTENT_PLIST", File.ReadAllText(PlayerPrefs.GetString("PATH_PLIST")));
        }
        else
        {
            string path = "Raw/KBAndroid";
            TextAsset planetsPlayerText = (TextAsset)Resources.Load(path, typeof(TextAsset));
            PlayerPrefs.SetString("KEY_CONTENT_PLIST", planetsPlayerText.text);
        }

        Dictionary<string, object> dict = (Dictionary<string, object>)Plist.readPlistSource(PlayerPrefs.GetString("KEY_CONTENT_PLIST"));
        PlayerPrefs.SetString("TestMode_PN", dict["TestMode_PN"].ToString());
        PlayerPrefs.SetString("TestModeBuild", dict["TestModeBuild"].ToString());
        PlayerPrefs.SetString("TestModeVersion", dict["TestModeVersion"].ToString());

        PlayerPrefs.SetString("AdsOnPause", dict["AdsOnPause"].ToString());
        PlayerPrefs.SetString("AdsOnMenu", dict["AdsOnMenu"].ToString());

        PlayerPrefs.SetString("rateCounter1", dict["rateCounter1"].ToString());
        PlayerPrefs.SetString("rateCounter2", dict["rateCounter2"].ToString());
        PlayerPrefs.SetString("CanRate_", dict["CanRate_"].ToString());
        PlayerPrefs.SetString("RateSystem", dict["RateSystem"].ToString());
        PlayerPrefs.SetString("AdsShowEvery", dict["AdsShowEvery"].ToString());
        PlayerPrefs.SetString("SPShowEvery", dict["SPShowEvery"].ToString());

        PlayerPrefs.SetString("rateText", dict["rateText"].ToString());
        PlayerPrefs.SetString("rateTextStand", dict["rateTextStand"].ToString());
        PlayerPrefs.SetString("custom_popup_name", dict["custom_popup_name"].ToString());
        PlayerPrefs.SetString("custom_popup_text", dict["custom_popup_text"].ToString());
        PlayerPrefs.SetString("custom_popup_url", dict["custom_popup_url"].ToString());
        PlayerPrefs.SetString("custom_popup_yes", dict["custom_popup_yes"].ToString());
        PlayerPrefs.SetString("custom_popup_no", dict["custom_popup_no"].ToString());
        PlayerPrefs.SetString("CanshowCustomPopup", dict["CanshowCustomPopup"].ToString());
        PlayerPrefs.SetString("Version", dict["Version"].ToString());
        PlayerPrefs.SetString("WhatNewText", dict["WhatNewText"].ToString());
        PlayerPrefs.SetString("ComingSoonText", dict["ComingSoonText"].ToString());
        PlayerPrefs.SetString("ClickComingSoons", dict["ClickComingSoons"].ToString());
        PlayerPrefs.SetString("LableWhatNew", dict["LableWhatNew"].ToString());
        PlayerPrefs.SetString("LableComingSoon", dict["LableComingSoon"].ToString());
        PlayerPrefs.SetString("TitleComing", dict["TitleComing"].ToString());
        PlayerPrefs.SetString("ButtonText", dict["ButtonText"].ToString());
        PlayerPrefs.SetString("TitleLogo", dict["TitleLogo"].ToString());
        PlayerPrefs.SetString("LinkURL", dict["LinkURL"].ToString());
        PlayerPrefs.SetString("numberGemReward", dict["numberGemReward"].ToString());
        PlayerPrefs.SetString("numberCoinReward", dict["numberCoinReward"].ToString());

        PlayerPrefs.SetString("numberGemReward", dict["numberGemReward"].ToString());
        PlayerPrefs.SetString("numberCoinReward", dict["numberCoinReward"].ToString());


        GameSetting.isCompleteDownloadPlist = true;
    }

    IEnumerator OnLoadingAnimation()
    {
        process.transform.parent.gameObject.SetActive(true);
        process.fillAmount = UnityEngine.Random.Range(0.1f, 0.2f);
        processtxt.text = (int)(process.fillAmount * 100) + "%";
        yield return new WaitUntil(() => loadingScene != null && loadingScene.progress >= 0.9F);
        loadingScene.allowSceneActivation = false;
        process.DOFillAmount(0.99F, 0.5f).OnUpdate(() =>
        {
            processtxt.text = (int)(process.fillAmount * 100) + "%";
        }).OnComplete(() =>
                 {
                     loadingScene.allowSceneActivation = true;
                 });
    }

    IEnumerator LoadNewScene(int time, int idScene)
    {
        yield return new WaitForSeconds(time);
        loadingScene = SceneManager.LoadSceneAsync(idScene);
        loadingScene.allowSceneActivation = false;
        StartCoroutine(OnLoadingAnimation());
        while (!loadingScene.isDone)
        {
            yield return null;
        }

    }

    public void loadingDay(Transform transform, int timeAnimation, int nextScene)
    {
        Debug.Log(string.Format("<color=red> SCENE LOAD:</color> {0}", nextScene));
        StartCoroutine(LoadNewScene(timeAnimation, nextScene));
    }

    private void OnSetDefaultLanguage()
    {
        switch (Application.systemLanguage)
        {
            case SystemLanguage.English:
                {
                    LocalizationText.SetLanguage("EN");
                    PlayerPrefs.SetInt("IdCountry", 0);
                    break;
                }
            case SystemLanguage.German:
                {
                    LocalizationText.SetLanguage("DE");
                    PlayerPrefs.SetInt("IdCountry", 1);
                    break;
                }
            case SystemLanguage.ChineseSimplified:
            case SystemLanguage.ChineseTraditional:
            case SystemLanguage.Chinese:
                {
                    LocalizationText.SetLanguage("CN");
                    PlayerPrefs.SetInt("IdCountry", 2);
                    break;
                }
            case SystemLanguage.Spanish:
                {
                    LocalizationText.SetLanguage("ES");
                    PlayerPrefs.SetInt("IdCountry", 3);
                    break;
                }
            case SystemLanguage.French:
                {
                    LocalizationText.SetLanguage("FR");
                    PlayerPrefs.SetInt("IdCountry", 4);
                    break;
                }
            case SystemLanguage.Italian:
                {
                    LocalizationText.SetLanguage("IT");
                    PlayerPrefs.SetInt("IdCountry", 5);
                    break;
                }
            case SystemLanguage.Japanese:
                {
                    LocalizationText.SetLanguage("JA");
                    PlayerPrefs.SetInt("IdCountry", 6);
                    break;
                }
            case SystemLanguage.Korean:
                {
                    LocalizationText.SetLanguage("KO");
                    PlayerPrefs.SetInt("IdCountry", 7);
                    break;
                }
            case SystemLanguage.Portuguese:
                {
                    LocalizationText.SetLanguage("PT");
                    DataSyncUtils.SetInt("IdCountry", 8);
                    break;
                }
            case SystemLanguage.Russian:
                {
                    LocalizationText.SetLanguage("RU");
                    PlayerPrefs.SetInt("IdCountry", 9);
                    break;
                }
            default:
                {
                    LocalizationText.SetLanguage("EN");
                    PlayerPrefs.SetInt("IdCountry", 0);
                    break;
                }
        }
    }


    //SQL
    public void ConnectDB()
    {
        try
        {
            #region DataBase
            if (Application.platform != RuntimePlatform.Android)
            {
                path = Application.dataPath + "/" + GameConstan.dataName;
            }
            else
            {
                path = Application.persistentDataPath + "/" + GameConstan.dataName;

            }
            if (!File.Exists(path))
            {

                WWW loadDB = new WWW("jar:file://" + Application.dataPath + "!/assets/" + GameConstan.dataName);
                while (!loadDB.isDone)
                {
                }
                File.WriteAllBytes(path, loadDB.bytes);
            }
            if (PlayerPrefs.HasKey("PATH_DATABASE1_1_7") && File.Exists(PlayerPrefs.GetString("PATH_DATABASE1_1_7")))
            {
                _conn = new SqliteConnection("URI=file:" + PlayerPrefs.GetString("PATH_DATABASE1_1_7"));
            }
            else
            {
                _conn = new SqliteConnection("URI=file:" + path);
            }
            _conn.Open();
            #endregion
        }
        catch (System.Exception e)
        {
            Debug.Log(e.ToString());
        }
        finally
        {
        }
    }

    void LoadInfoGamePlay1()
    {
        GameSetting.Num_Levels = 1;
        GameSetting.Num_Class = 1;
        ConnectDB();
        string str_Com = "select * from GamePlayBurger where LEVEL ='1'  and Class ='1'";
        _cmd = new SqliteCommand(str_Com, _conn);
        _reader = _cmd.ExecuteReader();
        while (_reader.Read())
        {
            GameSetting.isFinish = _reader.GetInt32(2);
            GameSetting.TIME_LEVEL = _reader.GetInt32(4);
            GameSetting.CUS_NUM = _reader.GetInt32(5);
            GameSetting.STAR1 = _reader.GetInt32(6);
            GameSetting.TIME_CUS = (int)_reader.GetFloat(9);
            GameSetting.NUM_FOOD = _reader.GetInt32(10);
            GameSetting.FoodID1 = _reader.GetInt32(11);
            GameSetting.FoodID2 = _reader.GetInt32(12);
            GameSetting.FoodID3 = _reader.GetInt32(13);
            GameSetting.ListTimeCusRandom = new float[2];
            GameSetting.ListTimeCusRandom[0] = _reader.GetFloat(7);
            GameSetting.ListTimeCusRandom[1] = _reader.GetFloat(8);
        }
        _reader.Close();
        LoadFood1(1);
        _reader.Close();
        _conn.Close();
        SetData1();

    }
    void LoadFood1(int idLevels)
    {
        IndexFood.isCall = true;
        IndexFood.listOrderFood = new List<int>();
        string str_Com = "select * from MenuBurger where Level=@level and Class=@class";
        _cmd = new SqliteCommand(str_Com, _conn);
        _cmd.Parameters.AddWithValue("@level", idLevels.ToString());
        _cmd.Parameters.AddWithValue("@class", GameSetting.Num_Class);
        _reader = _cmd.ExecuteReader();
        while (_reader.Read())
        {
            IndexFood.maxBurger = _reader.GetInt32(3);
            IndexFood.maxBurger1 = _reader.GetInt32(4);
            IndexFood.maxBurger2 = _reader.GetInt32(5);
            IndexFood.maxBurger3 = _reader.GetInt32(6);
            IndexFood.maxBurger4 = _reader.GetInt32(7);
            IndexFood.maxBurger5 = _reader.GetInt32(8);
            IndexFood.maxCoca = _reader.GetInt32(9);
            for (int i = 11; i < 18; i++)
            {
                if (_reader.GetInt32(i) > 0)
                {
                    for (int j = 0; j < _reader.GetInt32(i); j++)
                    {
                        IndexFood.listOrderFood.Add(i - 10);
                    }
                }
            }
        }
        IndexFood.listOrderFoodSave = new List<int>();
        for (int i = 0; i < IndexFood.listOrderFood.Count; i++)
        {
            IndexFood.listOrderFoodSave.Add(IndexFood.listOrderFood[i]);
        }
    }
    void SetData1()
    {
        GameSetting.Round_Pan_Num = PlayerPrefsX.GetInt("Pan1", 2);
        GameSetting.Dish_Bugger_Num = PlayerPrefsX.GetInt("Disk1", 2);
        GameSetting.Square_Pan_Num = 0;
        GameSetting.Dish_Hotdog_Num = 0;
        GameSetting.MeatUp = PlayerPrefsX.GetInt("MeatUp", 1);
        GameSetting.BaconUp = PlayerPrefsX.GetInt("BaconUp", 1);
        GameSetting.BurgerUp = PlayerPrefsX.GetInt("BurgerUp", 1);
        GameSetting.TomatoUp = PlayerPrefsX.GetInt("TomatoUp", 1);
        GameSetting.CokeUp = PlayerPrefsX.GetInt("CokeUp", 1);
        GameSetting.LettuceUp = PlayerPrefsX.GetInt("LettuceUp", 1);
        GameSetting.CheeseUp = PlayerPrefsX.GetInt("CheeseUp", 1);
        GameSetting.SodaUp = PlayerPrefsX.GetInt("SodaUp", 1);
        GameSetting.TimeMeat = PlayerPrefsX.GetInt("TimeMeat", 4);
        GameSetting.TimeSoda = PlayerPrefsX.GetInt("TimeSoda", 4);
        GameSetting.NumCard = 1;

        bool tryGetRateCounter1 = int.TryParse(PlayerPrefs.GetString("rateCounter1"), out MenuController.RateCounter1);
        bool tryGetRateCounter2 = int.TryParse(PlayerPrefs.GetString("rateCounter2"), out MenuController.RateCounter2);
        bool tryGetCounterFullAdsAndroid = int.TryParse(PlayerPrefs.GetString("AdsShowEvery"), out MenuController.AdsCounter);
        bool tryGetCounterFullSP = int.TryParse(PlayerPrefs.GetString("SPShowEvery"), out MenuController.SPCounter);
        bool tryGetComingSoon_Click = int.TryParse(PlayerPrefs.GetString("ClickComingSoons"), out MenuController.ComingSoon_Click);

        if (!tryGetRateCounter1)
        {
            MenuController.RateCounter1 = 7;
        }
        if (!tryGetRateCounter2)
        {
            MenuController.RateCounter2 = 12;
        }
        if (!tryGetCounterFullSP)
        {
            MenuController.SPCounter = 4;
        }
        if (!tryGetCounterFullAdsAndroid)
        {
            MenuController.AdsCounter = 5;
        }
        if (!tryGetComingSoon_Click)
        {
            MenuController.ComingSoon_Click = 3;
        }
    }

    bool compareString(string oldVersion, string newVersion)
    {
        bool needUpdate = false;
        string[] arryOld = oldVersion.Split('.');
        string[] arryNew = newVersion.Split('.');
        if (arryOld.Length == arryNew.Length)
        {
            for (int i = 0; i < arryNew.Length; i++)
            {
                if (int.Parse(arryOld[i]) > int.Parse(arryNew[i]))
                {
                    needUpdate = false;
                    break;
                }

                if (int.Parse(arryOld[i]) < int.Parse(arryNew[i]))
                {
                    needUpdate = true;
                    break;
                }
            }
        }
        else
        {
            if (arryOld.Length < arryNew.Length)
            {
                for (int i = 0; i < arryNew.Length; i++)
                {
                    if (i < arryOld.Length)
                    {
                        if (int.Parse(arryOld[i]) > int.Parse(arryNew[i]))
                        {
                            needUpdate = false;
                            break;
                        }
                        if (int.Parse(arryOld[i]) < int.Parse(arryNew[i]))
                        {
                            needUpdate = true;
                            break;
                        }
                    }
                    else
                    {
                        if (needUpdate == false)
                        {
                            needUpdate = true;
                        }
                    }
                }
            }
            else
            {
                for (int i = 0; i < arryNew.Length; i++)
                {
                    if (int.Parse(arryNew[i]) > int.Parse(arryOld[i]))
                    {
                        needUpdate = true;
                        break;
                    }
                    if (int.Parse(arryNew[i]) < int.Parse(arryOld[i]))
                    {
                        needUpdate = false;
                        break;
                    }
                }
            }
        }
        return needUpdate;
    }

    private void LoadInforUpdate()
    {
        ConnectDB();
        string str_Com = "select * from NewVersion where Level=1";
        _cmd = new SqliteCommand(str_Com, _conn);
        _reader = _cmd.ExecuteReader();
        while (_reader.Read())
        {
            stringContent = _reader.GetString(1);
            stringForceUpdate = _reader.GetString(2);
            stringVersion = _reader.GetString(3);
        }
        _conn.Close();
        _reader.Close();
    }
    public void OnInitData()
    {
        if (!PlayerPrefs.HasKey("FirstInteraction"))
        {
            OnShowTermOfUse();
        }
        else if (NeedUpdateVersion() && !showUpdateVersion)
        {
            OnShowUpdateVersion();            
        }
        else
        {
            if (SingletonPersistent<APIServerHandler>.Instance.HasCallBackSync())
            {
                Action callBack = SingletonPersistent<APIServerHandler>.Instance.callBackDataAction;
                callBack();
            }
            else
            {
                OnLoadNextScene();
            }
        }
    }

    private bool NeedUpdateVersion()
    {
        return compareString(Application.version, stringVersion);
    }

    private bool NeedCustomerPopup()
    {
        string CanshowCustomPopup = PlayerPrefs.GetString("CanshowCustomPopup");
        bool alreadyShowCustomPopUpinday = PlayerPrefs.HasKey("ShowCustomPopUpInday");
        return (CanshowCustomPopup == "YES" && !alreadyShowCustomPopUpinday);
    }

    private void OnShowUpdateVersion()
    {
        showUpdateVersion = true;
        updateVersion.SetInfor(stringForceUpdate, stringContent);
        updateVersion.gameObject.SetActive(true);
        GameConstan.isWhatNewShow = true;
    }

    private void OnShowTermOfUse()
    {
#if UNITY_IOS
        ShowTermsIOS();
#elif UNITY_ANDROID
        ShowTermsAndroid();
#endif
    }

    private void ShowTermsIOS()
    {
        showTermOfUse = true;
        process.transform.parent.gameObject.SetActive(false);
        new Alert(LocalizationText.GetText("ui_189"),
        LocalizationText.GetText("ui_190"))
        .SetPositiveButton(LocalizationText.GetText("ui_191"), () =>
        {
            Application.OpenURL("https://www.studio.example/privacy-policy");
            OnShowTermOfUse();
        })
        .SetNegativeButton(LocalizationText.GetText("ui_192"), () =>
        {
            process.transform.parent.gameObject.SetActive(true);
            DataSyncUtils.SetInt("FirstInteraction", 1);
            OnInitData();
        })
        .AddOptions(new AlertAndroidOptions
        {
            Cancelable = false,
        })
        .Show();
    }

    private void ShowTermsAndroid()
    {
        showTermOfUse = true;
        process.transform.parent.gameObject.SetActive(false);
        new Alert(LocalizationText.GetText("ui_189"),
        LocalizationText.GetText("ui_190"))
        .SetPositiveButton(LocalizationText.GetText("ui_192"), () =>
        {
            process.transform.parent.gameObject.SetActive(true);
            DataSyncUtils.SetInt("FirstInteraction", 1);
            OnInitData();
        })
        .SetNegativeButton(LocalizationText.GetText("ui_191"), () =>
        {
            Application.OpenURL("https://www.studio.example/privacy-policy");
            OnShowTermOfUse();
        })
        .AddOptions(new AlertAndroidOptions
        {
            Cancelable = false,
        })
        .Show();
    }

    private void OnShowCustomerPopup()
    {
        showCustomerPopup = true;
        string name = "";
        string text = "";
        string url = "";
        string no = "";
        string yes = "";
        name = PlayerPrefs.GetString("custom_popup_name");
        text = PlayerPrefs.GetString("custom_popup_text");
        url = PlayerPrefs.GetString("custom_popup_url");
        no = PlayerPrefs.GetString("custom_popup_no");
        yes = PlayerPrefs.GetString("custom_popup_yes");
        Alert al = new Alert(name, text).SetPositiveButton(no, () =>
        {
            process.transform.parent.gameObject.SetActive(true);
            OnInitData();
        }).
            SetNegativeButton(yes, () =>
            {
                process.transform.parent.gameObject.SetActive(true);
                Application.OpenURL(url);
                PlayerPrefs.SetInt("ShowCustomPopUpInday", 1);
                OnInitData();
            })
            .AddOptions(new AlertAndroidOptions
            {
                Cancelable = false,
            });
        al.SetOnDismiss(() =>
        {
            Debug.LogError("SetOnDismiss");
        });
        al.Show();
    }

    #region Load new scene
    public void OnLoadNextScene()
    {
        if (AdsController.isDataOnCloud == 1 &&
            AdsController.cloud_playerGameData.completedLevels > 1)
        {
            GameSetting.idRestaurant = PlayerPrefsX.GetInt("idRestaurant", GameSetting.GetIdResOpened());
            loadingDay(transform.root, 0, 2);
        }
        else if (GameData.OnGetLevel()>1)//khong phai chay lan dau:
        {
            GameSetting.idRestaurant = PlayerPrefsX.GetInt("idRestaurant", GameSetting.GetIdResOpened());
            loadingDay(transform.root, 0, 2);
        }
        else
        {
            bool IsTutorialDay1Actived = TutorialController.HasTutorial("TutorialDay1");
            if (IsTutorialDay1Actived)
            {
                LoadInfoGamePlay1();
                loadingDay(transform.root, 0, 3);
            }
            else
            {
                GameSetting.idRestaurant = PlayerPrefsX.GetInt("idRestaurant", GameSetting.GetIdResOpened());
                loadingDay(transform.root, 0, 2);
            }
        }
    }
    #endregion

    #region Load reward convertsushi
    private void LoadRewardConvertSushi()
    {
        ConnectDB();
        string str_Com = "select * from GameConstant where Level=1";
        _cmd = new SqliteCommand(str_Com, _conn);
        _reader = _cmd.ExecuteReader();
        while (_reader.Read())
        {
            UIRewardSushi.NumCoin = _reader.GetInt32(1);
            UIRewardSushi.NumGem = _reader.GetInt32(2);
            SupportEndless.PriceUnlock = _reader.GetInt32(3);
            SupportEndless.PriceCoinUnlock = _reader.GetInt32(4);
        }
        _conn.Close();
        _reader.Close();
    }
    #endregion

}
