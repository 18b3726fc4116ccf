/*
 * Loads card textures from asset bundles under a platform data directory, downloading one bundle
 * at a time. LoadAsset records each request under its bundle name in m_dicReserve and queues the
 * bundle. LoadNext starts the LoadFromAssetBundle coroutine for the head of the queue, and when
 * the download ends CheckReserve hands each waiting caller its texture. Requests with an empty
 * texture name count as preloads, whose bundles stay in m_dicLoadedAsset so later GetGameCard
 * calls read them synchronously. SetTargetDirectoryType must run first so paths have a root.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Common;

public class ResourceManager : MonoSingleton<ResourceManager>
{
    private const string DEFAULT_CARD_TEXTURE = "frame_card_blank";
    private const string DEFAULT_ADMIN_ICON = "IconProject";

    /// <summary>
    /// 친구 초대 보상 텍스쳐.
    /// </summary>
    private const string DEFAULT_INVATE_REWARD = "FriendInvite";

    // 게임카드 이미지
    private const string CARD_ASSET_AB_NAME = "CardImage";
    /// <summary>
    /// 배틀 결과에서 사용되는 카드 이미지.
    /// </summary>
    private const string CARD_OUT_ASSET_AB_NAME = "OutCardImage";

    /// <summary>
    /// 카드 이미지 기본값.
    /// </summary>
    Texture m_texDefaultCardImage;

    /// <summary>
    /// 기본 관리자 아이콘 설정.
    /// </summary>
    Texture m_texDefaultAdminIcon;

    /// <summary>
    /// 기본 친구초대 보상 텍스쳐.
    /// </summary>
    Texture m_texDefaultInvate_Reward;


    public enum AssetType
    {
        CardThumbnail,
        SkillIcon,
        Store,

        /// <summary>
        /// 게임카드 이미지.
        /// 파일명 : CardGame_[카드번호]
        /// </summary>
        CardImage,
        /// <summary>
        /// [CardImage]를 기반으로 함
        /// 파일명 : [카드번호]
        /// </summary>
        OutCardImage,


        // 최대 예약
        Preload_Max,

        StageAtlas,
    }

    public enum PathType
    {
        Temporary,      // 캐쉬
        Persistent,     // 저장소
    };
    /// <summary>
    /// Null until SetTargetDirectoryType runs.
    /// </summary>
    private static string m_defaultRootPath;

    private bool m_bDefaultLoaded;

    /// <summary>
    /// (key, CardImg_[카드번호]), (Value, texture)  리스트 값.
    /// </summary>
    private Dictionary<string, Texture> m_dicText;

    // 활성화 된 어셋.
    private KeyValuePair<AssetType, string> m_activatedTarget;
    // 로드 대기중인 리스트.
    private List<KeyValuePair<AssetType, string>> m_listToLoad;

    // 예약 몰록.
    private Dictionary<string, List<KeyValuePair<string, delegateObjLoading>>> m_dicReserve;

    /// <summary>
    /// (Key, CardImg_[카드번호]), (Value, AssetBundle)
    /// </summary>
    private Dictionary<string, AssetBundle> m_dicLoadedAsset;
    private Dictionary<string, AssetBundle> m_dicLoadedAtlasAsset;

    /// <summary>
    /// One slot per AssetType below Preload_Max; LoadFromAssetBundle fills the CardThumbnail,
    /// SkillIcon and Store slots.
    /// </summary>
    private AssetBundle[] m_LoadedAsset;
    private List<AssetBundle> m_ActivatedSongAsset;

    /// <summary>
    /// A pair whose Value is null; m_activatedTarget equal to it means no download is running.
    /// </summary>
    static KeyValuePair<AssetType, string> DEFAULT_VALUE = new KeyValuePair<AssetType, string>();

    public ResourceManager()
    {
        m_activatedTarget = DEFAULT_VALUE;

        m_listToLoad = new List<KeyValuePair<AssetType, string>>();
        m_dicReserve = new Dictionary<string, List<KeyValuePair<string, delegateObjLoading>>>();

        m_dicLoadedAsset = new Dictionary<string, AssetBundle>();
        m_dicLoadedAtlasAsset = new Dictionary<string, AssetBundle>();

        m_LoadedAsset = new AssetBundle[(int)AssetType.Preload_Max];
        m_ActivatedSongAsset = new List<AssetBundle>();

        m_dicText = new Dictionary<string, Texture>();
    }

    /// <summary>
    /// 보유 자원을 해제시킨다.
    /// </summary>
    public void Clear()
    {
        ClearData();        
        // Reset so the next LoadDefaultData reloads the textures and queues the preloads again.
        m_bDefaultLoaded = false;
    }

    /// <summary>
    /// 기본 리소스(UnitType) 초기화
    /// </summary>
    public void LoadDefaultData()
    {
        if (m_bDefaultLoaded)
            return;

        m_texDefaultCardImage       = Resources.Load<Texture>(DEFAULT_CARD_TEXTURE);
        m_texDefaultAdminIcon       = Resources.Load<Texture>(DEFAULT_ADMIN_ICON);
        m_texDefaultInvate_Reward   = Resources.Load<Texture>(DEFAULT_INVATE_REWARD);

        // Queues a preload for every card image bundle listed by XtsDataManager.
        RefreshDefaultGameCard();
        m_bDefaultLoaded = true;
    }

    // 게임 카드 불러오기
    public void GetGameCard(string data_name, delegateObjLoading callback)
    {
        // An empty name is answered at once with null instead of being queued.
        if (string.IsNullOrEmpty(data_name))
        {
            if (callback != null)
                callback(null);
            return;
        }

        // Example: CardImg_12_3 gives bundle CardImg_12 and texture CardImgIn_12.
        string asset_name = GetAssetName(AssetType.CardImage, data_name);
        string tex_name = GetAssetDataName(data_name); 

        // A preloaded bundle answers before this method returns.
        if (m_dicLoadedAsset.ContainsKey(asset_name))
        {
            if (callback != null)
            {
                Texture tex = m_dicLoadedAsset[asset_name].LoadAsset(tex_name) as Texture;
                callback(tex);
            }
            return;
        }

        // Otherwise the callback fires later from the coroutine, or never if the download fails or
        // CancelReserve removes it.
        LoadAsset(AssetType.CardImage, asset_name, tex_name, callback);
    }

    // 게임 카드 아웃성 불러오기
    public void GetOutGameCard(string data_name, delegateObjLoading callback)
    {
        if (string.IsNullOrEmpty(data_name))
        {
            if (callback != null)
                callback(null);
            return;
        }

        // Out images use the data name itself as the bundle name.
        string asset_name = data_name;
        string tex_name = GetAssetDataName(data_name);

        if (m_dicLoadedAsset.ContainsKey(asset_name))
        {
            if (callback != null)
            {
                Texture tex = m_dicLoadedAsset[asset_name].LoadAsset(tex_name) as Texture;
                callback(tex);
            }
            return;
        }

        LoadAsset(AssetType.OutCardImage, asset_name, tex_name, callback);
    }

    public void AddLISTText(string id, Texture texture)
    {
        if (m_dicText.ContainsKey(id))
        {
            m_dicText[id] = texture;
        }
        else
        {
            m_dicText.Add(id, texture);
        }
    }

    public Texture TryGetTexture(string id)
    {
        Texture tex = null;
        if (m_dicText.TryGetValue(id, out tex))
        {
            return tex;
        }

        // Whatever the lookup returns, null included, is cached so each id is resolved once.
        tex = AccountCardInfoManager.Instance.PTFullPath(id);

        AddLISTText(id, tex);

        return tex;
    }

    public Texture GetDefaultImage { get { return m_texDefaultCardImage; } }

    /// <summary>
    /// 백그라운드 작업을 시도하는 Provider의 Pacth 디렉토리를 가지고 온다.
    /// </summary>
    public static string GetTargetDirectory()
    {
        return m_defaultRootPath;
    }

    public static void SetTargetDirectoryType(PathType type)
    {
        // Any value other than Temporary selects the persistent data path.
        m_defaultRootPath = type == PathType.Temporary ? Application.temporaryCachePath : Application.persistentDataPath;
    }

    /// <summary>
    /// 게임 카드 기본 데이터 갱신
    /// </summary>
    public void RefreshDefaultGameCard()
    {
        List<BaseCard> listCard = MonoSingleton<XtsDataManager>.Instance.listBaseCard();

        // 1. 쓰지 않는 리소스 해제
        Dictionary<string, AssetBundle>.Enumerator it1 = m_dicLoadedAsset.GetEnumerator();
        // bNotExist is true when some card still uses this bundle; bundles no card matches are
        // unloaded together with their textures.
        while (it1.MoveNext())
        {
            string asset_name = it1.Current.Key;
            bool bNotExist = false;

            for (int i = 0, max = listCard.Count; i < max; ++i)
            {
                if (asset_name.Equals(GetAssetName(AssetType.CardImage, listCard[i].CardImage)))
                {
                    bNotExist = true;
                    break;
                }
            }

            if (!bNotExist)
            {
                AssetBundle bundle = it1.Current.Value;
                bundle.Unload(true);
                m_dicLoadedAsset.Remove(asset_name);
                // Removing invalidates the enumerator, so the scan restarts from the start; each
                // restart follows a removal, so the loop ends.
                it1 = m_dicLoadedAsset.GetEnumerator();
            }
        }

        // 2. 새로운 리소스 적용
        for (int i = 0, max = listCard.Count; i < max; ++i)
        {
            string asset_name = GetAssetName(AssetType.CardImage, listCard[i].CardImage);
            string tex_name = GetAssetDataName(listCard[i].CardImage);

            if (m_dicLoadedAsset.ContainsKey(asset_name))
                continue;

            // The empty texture name makes this a preload, so the finished bundle is kept in
            // m_dicLoadedAsset.
            LoadAsset(AssetType.CardImage, asset_name, string.Empty, null);
        }
    }

    private void ClearData()
    {
        // Emptying the reserve means callbacks still waiting are dropped without being called.
        Dictionary<string, List<KeyValuePair<string, delegateObjLoading>>>.Enumerator it1 = m_dicReserve.GetEnumerator();
        while (it1.MoveNext())
        {
            List<KeyValuePair<string, delegateObjLoading>> list = it1.Current.Value;
            list.Clear();
        }
        m_dicReserve.Clear();
        m_listToLoad.Clear();
        // Stopping by name works because LoadNext starts the coroutine by the same string.
        StopCoroutine("LoadFromAssetBundle");
        m_activatedTarget = DEFAULT_VALUE;

        for (int i = 0, max = m_LoadedAsset.Length; i < max; ++i)
        {
            if (m_LoadedAsset[i] != null)
            {
                m_LoadedAsset[i].Unload(true);
                m_LoadedAsset[i] = null;
            }
        }

        {
            Dictionary<string, AssetBundle>.Enumerator it2 = m_dicLoadedAsset.GetEnumerator();
            while (it2.MoveNext())
            {
                // Unload(true) also destroys textures already handed out from these bundles.
                it2.Current.Value.Unload(true);
            }
            m_dicLoadedAsset.Clear();
        }

        {
            Dictionary<string, AssetBundle>.Enumerator it2 = m_dicLoadedAtlasAsset.GetEnumerator();
            while (it2.MoveNext())
            {
                it2.Current.Value.Unload(true);
            }
            m_dicLoadedAtlasAsset.Clear();
        }
    }

    private void LoadAsset(AssetType type, string asset_name, string data_name, delegateObjLoading callback)
    {
        if (!m_dicReserve.ContainsKey(asset_name))
        {
            List<KeyValuePair<string, delegateObjLoading>> list = new List<KeyValuePair<string, delegateObjLoading>>();
            m_dicReserve.Add(asset_name, list);
        }

        // The entry is recorded before the busy and queue checks, so a request for a bundle
        // already downloading or queued is still served when that download ends.
        m_dicReserve[asset_name].Add(new KeyValuePair<string, delegateObjLoading>(data_name, callback));

        // 현재 이거 로딩중이면..
        if (!string.IsNullOrEmpty(m_activatedTarget.Value) &&
            m_activatedTarget.Value == asset_name)
            return;

        // Pair equality compares type and name, so the same bundle under another AssetType queues
        // separately.
        KeyValuePair<AssetType, string> to_load = new KeyValuePair<AssetType, string>(type, asset_name);

        // 로딩 대기열에 이미 있으면...
        if (m_listToLoad.Contains(to_load))
            return;

        m_listToLoad.Add(to_load);
        LoadNext();
    }

    private void LoadNext()
    {
        // 로딩중인 놈이 있으면..
        if (!string.IsNullOrEmpty(m_activatedTarget.Value))
            return;

        if (m_listToLoad.Count == 0)
            return;

        // A non-empty m_activatedTarget marks the single loader busy; every end of
        // LoadFromAssetBundle resets it and calls back here for the next queued bundle.
        m_activatedTarget = m_listToLoad[0];
        m_listToLoad.RemoveAt(0);
        StartCoroutine("LoadFromAssetBundle");
    }

    public void CancelReserve(delegateObjLoading callback)
    {
        // Removes each entry holding this callback across all bundles; a running download still
        // completes, and with no entries left its bundle is unloaded.
        Dictionary<string, List<KeyValuePair<string, delegateObjLoading>>>.Enumerator it1 = m_dicReserve.GetEnumerator();

        while (it1.MoveNext())
        {
            List<KeyValuePair<string, delegateObjLoading>> list = it1.Current.Value;
            List<KeyValuePair<string, delegateObjLoading>>.Enumerator it2 = list.GetEnumerator();
            while (it2.MoveNext())
            {
                KeyValuePair<string, delegateObjLoading> data = it2.Current;
                if (data.Value == callback)
                {
                    list.Remove(data);
                    // Restarts after a removal because changing a list invalidates its enumerator.
                    it2 = list.GetEnumerator();
                }
            }
            if (list.Count == 0)
            {
                m_dicReserve.Remove(it1.Current.Key);
                it1 = m_dicReserve.GetEnumerator();
            }
        }
    }

    private string GetAssetName(AssetType type, string name)
    {
        switch (type)
        {
            case AssetType.CardImage:
                {
                    // The search begins past the first eight characters, the length of CardImg_,
                    // so CardImg_12_3 becomes CardImg_12 and CardImg_12 stays unchanged.
                    int pos = name.IndexOf('_', "CardImg_".Length);
                    if (pos >= 0)
                        name = name.Substring(0, pos);
                }
                break;
            case AssetType.OutCardImage:
                break;
        }

        return name;
    }

    private string GetAssetDataName(string name)
    {

        // Takes the second underscore-separated part; a name without an underscore throws
        // IndexOutOfRangeException.
        string[] lstrTempData = name.Split('_');
        return "CardImgIn_" + lstrTempData[1];
    }

    private string GetAssetPath(ref KeyValuePair<AssetType, string> data)
    {
        string path = "file:///" + GetTargetDirectory();

        switch (data.Key)
        {
            case AssetType.CardImage:
                path = string.Format("{0}/image/{1}.ab", path, data.Value);
                break;
            case AssetType.OutCardImage:
                path = string.Format("{0}/image/Out/{1}.ab", path, data.Value);
                break;
        }

        return path;
    }

    IEnumerator LoadFromAssetBundle()
    {

        // m_activatedTarget stays fixed while this runs because LoadNext starts no second
        // coroutine.
        string _path = GetAssetPath(ref m_activatedTarget);
        using (WWW www = new WWW(_path))
        {
            yield return www;

            // On failure the waiting entries stay in m_dicReserve uncalled, and the next queued
            // bundle starts.
            if (www.error != null)
            {
                m_activatedTarget = DEFAULT_VALUE;
                LoadNext();
                yield break;
            }

            AssetBundleCreateRequest _req = AssetBundle.LoadFromMemoryAsync(www.bytes);

            yield return _req;

            if (_req.assetBundle != null)
            {
                _req.assetBundle.name = m_activatedTarget.Value;

                bool _is_preload = false;
                // CheckReserve serves the waiting callbacks and reports whether any entry was a
                // preload.
                bool _loaded = CheckReserve(m_activatedTarget.Value, _req.assetBundle, ref _is_preload);

                if (_loaded == false)
                {
                    // No entries were waiting, so the bundle and its loaded textures are dropped.
                    _req.assetBundle.Unload(true);
                }
                else
                {
                    switch (m_activatedTarget.Key)
                    {
                        case AssetType.CardThumbnail:
                        case AssetType.SkillIcon:
                        case AssetType.Store:
                            m_LoadedAsset[(int)m_activatedTarget.Key] = _req.assetBundle;
                            break;
                        case AssetType.CardImage:
                            // Preloads are kept for synchronous reads; otherwise Unload(false)
                            // frees the bundle but leaves textures already handed out alive.
                            if (_is_preload)
                                m_dicLoadedAsset.Add(m_activatedTarget.Value, _req.assetBundle);
                            else
                                _req.assetBundle.Unload(false);
                            break;
                        case AssetType.OutCardImage:
                            if (_is_preload)
                                m_dicLoadedAsset.Add(m_activatedTarget.Value, _req.assetBundle);
                            else
                                _req.assetBundle.Unload(false);
                            break;
                    }
                }
            }
        }

        // Clears the busy marker and moves on to the next queued bundle.
        m_activatedTarget = DEFAULT_VALUE;
        LoadNext();
    }

    private bool CheckReserve(string asset_name, AssetBundle bundle, ref bool is_preload, bool isNullCallback = false)
    {
        is_preload = false;

        if (string.IsNullOrEmpty(asset_name))
        {
            return false;
        }

        if (!m_dicReserve.ContainsKey(asset_name))
        {
            return false;
        }

        // A null bundle drops all waiting entries uncalled, unless isNullCallback asks for null
        // callbacks instead.
        if (bundle == null)
        {
            Debug.LogError("Not Exist >> " + asset_name);
            if (isNullCallback == false)
            {
                m_dicReserve.Remove(asset_name);
                return false;
            }
        }

        List<KeyValuePair<string, delegateObjLoading>> list = m_dicReserve[asset_name];
        List<KeyValuePair<string, delegateObjLoading>>.Enumerator it = list.GetEnumerator();
        while (it.MoveNext())
        {
            KeyValuePair<string, delegateObjLoading> data = it.Current;

            UnityEngine.Object _obj;

            if (isNullCallback == false)
            {
                // Preload entries stay in the list; they only mark the bundle for keeping.
                if (string.IsNullOrEmpty(data.Key))
                {
                    is_preload = true;
                    continue;
                }

                _obj = bundle.LoadAsset(data.Key);

                // A texture missing from the bundle leaves its entry reserved with no callback.
                if (_obj == null)
                {
                    continue;
                }

                if (data.Value != null)
                {
                    data.Value(_obj);
                }
            }
            else
            {
                if (data.Value != null)
                {
                    data.Value(null);
                }
            }

            // Each served entry is removed and the walk restarts; skipped entries are revisited,
            // but every restart follows a removal, so the loop ends.
            list.Remove(data);
            it = list.GetEnumerator();
        }
        if (list.Count == 0)
        {
            m_dicReserve.Remove(asset_name);
        }

        // True means a reservation existed, even if no callback received an object.
        return true;
    }

    public delegate void delegateObjLoading(UnityEngine.Object image);
}
