/*
 * Plays sound through one source for effects, one looping source for music and a pool of extra
 * sources for clips that are tracked one by one. PlayClip takes a pooled source, adding one when
 * the pool is empty, and records when it started. While anything is tracked, IvkUpdateSource runs
 * every 0.1 seconds and returns a source to the pool once its clip length has passed; StopAll and
 * StopClip return sources early. Effect and music volumes come from LocalData, not from the
 * arguments. GetClip loads each clip from Resources once and caches it by name.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class SoundManager : MonoSingleton<SoundManager>
{
    static string[] INSTRUMENT_PATH = { "SecretGuitarOgg", "SecretGuitarOggVorbis" };

    /// <summary>
    /// Tracks one PlayClip playback; it expires at start_time + length.
    /// </summary>
    public class SoundData
    {
        public AudioSource source;
        public float length;
        public float start_time;
    }

    private AudioSource m_sourceSE;
    private AudioSource m_sourceBGM;
    private AndroidJavaObject m_activityObject;	//--> 액티비티 에 해당되는 클래스
    private AndroidJavaObject m_soundObject;		//--> 자바파일에 있는 Sound 클래스 불러옴

    List<SoundData> m_listActivated = new List<SoundData>();

    Queue<AudioSource> m_queueSourcePool = new Queue<AudioSource>();

    private AudioSource m_prevAudio;
    private AudioSource m_prevAudioBack;
    private AudioSource m_prevAudioBack1;

    private bool IsFadeOut  = false;
    private bool IsFadeOutBack = false;
    private bool IsFadeOutBack1 = false;

    private float m_fadeOut_SECONDS = 3.0f;

    private int m_serial;
    Queue<AudioSource> m_queueSource = new Queue<AudioSource>();
    /// <summary>
    /// GetClip reads and fills only index 1.
    /// </summary>
    Dictionary<string, AudioClip>[] m_dicAudioClipPool = { new Dictionary<string, AudioClip>(), new Dictionary<string, AudioClip>() };

    protected override void OnAwake()
    {
        base.OnAwake();

        // PlaySE may already have run LoadDefault, so sources are not added twice.
        if (m_sourceSE == null)
            LoadDefault();

        LoadResources();
    }

    void LoadDefault()
    {
        m_sourceSE  = gameObject.AddComponent<AudioSource>();
        m_sourceBGM = gameObject.AddComponent<AudioSource>();

        // Twenty sources are pooled up front; past that, PlayClip adds sources that FreeSource
        // later enqueues, so the pool grows to the most clips ever played at once.
        for (int i = 0; i < 20; ++i )
        {
            AudioSource source = gameObject.AddComponent<AudioSource>();
            source.playOnAwake = false;
            m_queueSourcePool.Enqueue(source);
        }
    }

    public void PlaySE(AudioClip clip, float volume)
    {
        if (m_sourceSE == null)
            LoadDefault();

        // The stored effect volume replaces the argument.
        volume = MonoSingleton<LocalData>.Instance.LoadFloat(LocalData.DataType.effectVolume);

        m_sourceSE.PlayOneShot(clip, volume);
    }

    public void StopAll()
    {
        // Stops the expiry check and every pooled clip, returning their sources to the pool.
        CancelInvoke("IvkUpdateSource");
        for (int loop = 0, max = m_listActivated.Count; loop < max; loop++)
            FreeSource(m_listActivated[loop].source);
        m_listActivated.Clear();
    }

    public void StopClip(AudioClip clip)
    {
        // FindAll returns an empty list, not null, when no source plays this clip.
        List<SoundData> list = m_listActivated.FindAll(r => r.source.clip == clip);

        if (list == null || list.Count == 0)
            return;

        for (int loop = 0, max = list.Count; loop < max; loop++)
        {
            FreeSource(list[loop].source);
            m_listActivated.Remove(list[loop]);
        }
    }

    public void PlayBGM(AudioClip clip, float volume)
    {
        if (m_sourceBGM == null)
            return;

        // The stored music volume replaces the argument.
        volume = MonoSingleton<LocalData>.Instance.LoadFloat(LocalData.DataType.BgmVolume);

        m_sourceBGM.loop = true;
        m_sourceBGM.clip = clip;
        m_sourceBGM.volume = volume;
        m_sourceBGM.Play();
    }

    public void RefreshBGM()
    {
        if (m_sourceBGM == null)
            return;

        // Applies the stored music volume to the current track without restarting it.
        m_sourceBGM.volume = MonoSingleton<LocalData>.Instance.LoadFloat(LocalData.DataType.BgmVolume);
    }

    public void PlayClip(AudioClip clip, float volume)
    {
        AudioSource source;

        if (m_queueSourcePool.Count > 0)
        {
            source = m_queueSourcePool.Dequeue();
        }
        else
        {
            source = gameObject.AddComponent<AudioSource>();
            source.playOnAwake = false;
        }

        source.clip = clip;
        source.volume = volume;
        source.Play();

        SoundData data = new SoundData();
        data.source = source;
        // Expiry is checked against clip length in game time, so a clip played at a pitch other
        // than 1 is released at the wrong moment.
        data.length = clip.length;
        data.start_time = Time.time;

        m_listActivated.Add(data);

        // Polling stops itself once the tracked list is empty.
        if (!IsInvoking("IvkUpdateSource"))
            InvokeRepeating("IvkUpdateSource", 0.0f, 0.1f);

        Debug.LogWarning("PlayClip " + Time.realtimeSinceStartup);
    }

    private void IvkUpdateSource()
    {
        float time = Time.time;
        List<SoundData>.Enumerator it = m_listActivated.GetEnumerator();
        while (it.MoveNext())
        {
            SoundData data = it.Current;
            // Example: a 1.2 s clip started at 10.0 is freed at the first tick at or after 11.2,
            // up to 0.1 s late.
            if (time - data.start_time >= data.length)
            {
                FreeSource(data.source);
                m_listActivated.Remove(data);
                // Removing invalidates the enumerator, so the scan restarts from the first
                // element.
                it = m_listActivated.GetEnumerator();
            }
        }

        if (m_listActivated.Count == 0)
            CancelInvoke("IvkUpdateSource");
    }

    private void FreeSource(AudioSource source)
    {
        // PlayClip sets the volume again when the source is reused.
        source.volume = 0.0f;
        source.Stop();
        m_queueSourcePool.Enqueue(source);
    }

    public void LoadResources()
    {
    }

    public AudioClip GetClip(string name)
    {
        AudioClip clip;
        // A missing resource is cached as null too, so it is not loaded again.
        if (!m_dicAudioClipPool[1].TryGetValue(name, out clip))
        {
            clip = Resources.Load(string.Format("{0}/{1}",INSTRUMENT_PATH[1] ,name)) as AudioClip;
            m_dicAudioClipPool[1].Add(name, clip);
        }

        return clip;
    }
}
