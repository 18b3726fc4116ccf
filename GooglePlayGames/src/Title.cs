/*
 * Runs the title screen. On Start it creates the web socket, initialises Google Play Games,
 * connects to the proxy URL, subscribes to the login notifications and starts the background music
 * at the saved volume. A successful connection opens a popup to choose Google or guest login.
 * Platform login leads to Req_LogInEx either directly or after a login popup closes. A successful
 * Login, or a LoginEx with IsUserCreate, ends the title by loading default data and opening the
 * scene-loading panel for the main menu. Server and title buttons reconnect to a chosen URL or
 * start Google login.
 */
using AlphaCommon;
using UnityEngine;

public class Title : MonoSingleton<Title> {

    public UISlider sliderLoading;
    public UILabel lableState;
    public AudioClip bgmAudio = null;
    public GameObject btnProxyServer;
    public GameObject btnTestServer;
    public GameObject btnReleaseServer;
    public GameObject btnReleaseChina;
    public GameObject btnTouchTitle;

    /// <summary>
    /// Set by LogInSuccess. Loading01 measures elapsed time from this value.
    /// </summary>
    private float m_titleStartTime;
    private AlphaServer_ActionHandler m_actionHandler;
    /// <summary>
    /// While false, Update drives the slider from Loading01. It becomes false only in LogInSuccess.
    /// </summary>
    private bool m_IsStart = true;

    void Awake()
    {
        // Every button routes to OnClickFunction, which compares the sender to pick the action.
        UIEventListener.Get(btnProxyServer).onClick = OnClickFunction;
        UIEventListener.Get(btnTestServer).onClick = OnClickFunction;
        UIEventListener.Get(btnReleaseServer).onClick = OnClickFunction;
        UIEventListener.Get(btnReleaseChina).onClick = OnClickFunction;

        if (btnTouchTitle != null)
        {
            UIEventListener.Get(btnTouchTitle).onClick = OnClickFunction;
        }
    }

    void Start()
    {
        // The slider stays hidden until DataPatch first shows it.
        sliderLoading.gameObject.SetActive(false);
        m_IsStart = true;
        
        // The socket is created before Connect, and ConnentCheck receives the result of the
        // connection.
        MonoSingleton<TWebSocketClientManager>.Instance.SocketCreate();
        MonoSingleton<GPGSMng>.Instance.InitializeGPGS();
        MonoSingleton<TWebSocketClientManager>.Instance.Connect(ConnentCheck, TWebSocketClientManager.UrlType.ProxyUrl);
        btnProxyServer.SetActive(false);
        btnTestServer.SetActive(false);
        btnReleaseServer.SetActive(false);
        btnReleaseChina.SetActive(false);

        // If no handler is returned, no login notifications are subscribed.
        m_actionHandler = MonoSingleton<TWebSocketClientManager>.Instance.GetSubActionHandler();

        if (m_actionHandler != null)
        {
            m_actionHandler.AddEvent_PlatformLogin(OnPlatformLogin);
            m_actionHandler.AddEvent_Login(OnLogIn);
            m_actionHandler.AddEvent_LoginEx(OnLoginEx);
        }

        MonoSingleton<SoundManager>.Instance.PlayBGM(bgmAudio, MonoSingleton<LocalData>.Instance.LoadFloat(LocalData.DataType.BgmVolume, 1.0f));
    }

    private void OnPlatformLogin(PlatformLoginNotify notify)
    {
        // A nonzero error code is ignored, and no UI is shown for it.
        if (notify.ErrorCode == 0)
        {
            if (notify.IsUserCreate)
            {
                MonoSingleton<TWebSocketClientManager>.Instance.Req_LogInEx();
            }
            else
            {
                CreateLogIn();
            }
        }
    }

    private void OnLogIn(LoginNotify notify)
    {
        if (notify.ErrorCode == 0)
        {
            EndTitle();
        }
    }

    private void OnLoginEx(LoginExNotify notify)
    {
        if (notify.ErrorCode == 0)
        {
            if (notify.IsUserCreate)
            {
                EndTitle();
            }
            else
            {
                CreateLogIn();
            }
        }
    }

    #region GPGS
    /// <summary>
    /// Callback from LoginGPGS. On success, the Social local user id is sent for platform login.
    /// Otherwise the selection popup is shown again with only its Google handler reassigned.
    /// </summary>
    private void GoogleLogIn(bool isauthenticated)
    {
        if (isauthenticated)
        {
            MonoSingleton<TWebSocketClientManager>.Instance.Req_PlatformLogIn(UnityEngine.Social.localUser.id, ePlatFormType.TypeGoogle);
        }
        else
        {
            PanelPopupSelectType panelType = MonoSingleton<PopupUI>.Instance.GetPanel<PanelPopupSelectType>("PanelPopupSelectType");
            panelType.eventSelectGoogleLogInType = Req_GoogleLogIn;
            UIPopupPanelManager.PlayPopup(panelType);
        }
        
    }
    #endregion

    private void CreateLogIn()
    {
        PanelPopupLogIn panel = MonoSingleton<PopupUI>.Instance.GetPanel<PanelPopupLogIn>("PanelPopupLogIn");
        // Closing the login popup requests LogInEx.
        panel.eventStopPanel = LogInEx;
        UIPopupPanelManager.PlayPopup(panel);
    }

    #region Google Req
    private void LogInEx()
    {
        MonoSingleton<TWebSocketClientManager>.Instance.Req_LogInEx();
    }

    private void Req_GoogleLogIn()
    {
        MonoSingleton<GPGSMng>.Instance.LoginGPGS(GoogleLogIn);
    }
    #endregion

    private void GuestLogIn()
    {
        // A stored guest id is reused when present. Otherwise an empty id is sent.
        if (string.IsNullOrEmpty(MonoSingleton<LocalData>.Instance.LoadString(LocalData.DataType.Guest)) == false)
        {
            MonoSingleton<TWebSocketClientManager>.Instance.Req_PlatformLogIn(MonoSingleton<LocalData>.Instance.LoadString(LocalData.DataType.Guest), ePlatFormType.TypeGuest);
        }
        else
        {
            MonoSingleton<TWebSocketClientManager>.Instance.Req_PlatformLogIn(string.Empty, ePlatFormType.TypeGuest);
        }
    }

    /// <summary>
    /// Shows the slider on first use and sets its value and the state label from the caller.
    /// </summary>
    public void DataPatch(float value, string stateName)
    {
        if (sliderLoading.gameObject.activeSelf == false)
            sliderLoading.gameObject.SetActive(true);

        sliderLoading.value = value;
        lableState.text = stateName;
    }

    // 타이틀 종료
    private void EndTitle()
    {
        MonoSingleton<ResourceManager>.Instance.LoadDefaultData();
        
        // Loading01 is measured from m_titleStartTime, which only LogInSuccess sets.
        sliderLoading.value = Loading01;
        m_IsStart = true;

        PanelSceneLoading panel = MonoSingleton<PopupUI>.Instance.GetPanel<PanelSceneLoading>("PanelSceneLoading");
        panel.SetData(PanelSceneLoading.sceneType.Mainmenu);
        UIPopupPanelManager.Play(panel);
    }

    // 씬 체인지
    private void SceneChange()
    { 
    }

    void Update()
    {
        if (m_IsStart == false && Loading01 < 1.0f)
        {
            sliderLoading.value = Loading01;
        }
    }

    private void LogInSuccess()
    {
        m_titleStartTime = TimeHelper.time;
        m_IsStart = false;
    }

    private void ConnentCheck(bool success)
    {
        if (success)
        {
            MonoSingleton<XtsDataManager>.Instance.Initialize();

            // Only three server buttons lose their handlers. The China and title-touch buttons
            // keep theirs.
            UIEventListener.Get(btnProxyServer).onClick = null;
            UIEventListener.Get(btnTestServer).onClick = null;
            UIEventListener.Get(btnReleaseServer).onClick = null;

            PanelPopupSelectType panelType = MonoSingleton<PopupUI>.Instance.GetPanel<PanelPopupSelectType>("PanelPopupSelectType");
            panelType.eventSelectGoogleLogInType = Req_GoogleLogIn;
            panelType.eventSelectGuestLogInType = GuestLogIn;

            UIPopupPanelManager.PlayPopup(panelType);
        }
    }

    void OnClickFunction(GameObject go)
    {
        if (btnProxyServer == go)
        {
            MonoSingleton<TWebSocketClientManager>.Instance.Connect(ConnentCheck, TWebSocketClientManager.UrlType.ProxyUrl);
        }
        else if (btnReleaseServer == go)
        {
            MonoSingleton<TWebSocketClientManager>.Instance.Connect(ConnentCheck, TWebSocketClientManager.UrlType.ReleaseUrl);
        }
        else if (btnTestServer == go)
        {
            MonoSingleton<TWebSocketClientManager>.Instance.Connect(ConnentCheck, TWebSocketClientManager.UrlType.TestUrl);
        }
        else if (btnReleaseChina == go)
        {
            MonoSingleton<TWebSocketClientManager>.Instance.Connect(ConnentCheck, TWebSocketClientManager.UrlType.China);
        }
        else if (btnTouchTitle == go)
        {
            MonoSingleton<GPGSMng>.Instance.LoginGPGS(GoogleLogIn);
        }
    }

    public float Loading01
    {
        get
        {
            // Ramps from 0 to 1 over one second. For example, 0.25 s after the start it returns
            // 0.25, and after 1 s it stays at 1.
            return Mathf.Clamp01((TimeHelper.time - m_titleStartTime) / 1f);
        }
    }
}
