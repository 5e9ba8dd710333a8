/*
 * Plays clips from audioClipList chosen by a SoundName's integer value, and a background track
 * through BGM. AudioPlay fires a clip through NGUITools, while AudioPlayAlone plays it on an idle
 * AudioSource of the main camera, adding one when none is free, and records that source per sound
 * so AudioStop can stop it. The static audioValue sets one-shot volume for every instance.
 */
using UnityEngine;
using System.Collections.Generic;


/// <summary>
/// Each value indexes audioClipList, and PlayBGM compares the current clip's name with the member's
/// name, so the list's order and clip names must follow this enum.
/// </summary>
public enum SoundName
{
    login,
    main,
    battle,
    CardSell ,
    DarwCard,
}
/// <summary>
/// 音乐音效播放类
/// </summary>
public class PlaySound : MonoBehaviour 
{

    #region 成员变量

    //存储所有的音乐，要按SoundName的顺序来存储对应的音频
    public List<AudioClip> audioClipList;
    //场景中存在的所有的组件
    private AudioSource[] audioSources;
    //存储所有存在的播放音效的组件
    private Dictionary<int, AudioSource> audioSourceList = new Dictionary<int, AudioSource>();
    #endregion

    #region 
    [UnityEngine.HideInInspector]
	public static float audioValue = 1f;	// base audio volume

    #endregion

    #region 公共方法
    /// <summary>
    /// 背景音乐播放组件
    /// </summary>
    public AudioSource BGM;

    /// <summary>
    /// 播放对应ID的音频
    /// </summary>
    public void AudioPlay(SoundName name)
    {
        // A sound past the end of the list is skipped without error.
        if ((int)name < audioClipList.Count)
        {
            NGUITools.PlaySound(audioClipList[(int)name], audioValue, 1f);
        }
    }

    /// <summary>
    /// 播放音频
    /// </summary>
    /// <param name="name"></param>
    public void AudioPlayAlone(SoundName name)
    {
        //获取所有的音频播放组件
        if (audioSources == null)
        {
            audioSources = Camera.main.gameObject.GetComponents<AudioSource>();
       }

        //如果音频组件大于一个则遍历看是否有可播放的，如果没有就给她加一个新的
        if (audioSources.Length > 1)
        {
            //第一个是场景初始的用来播放BGM的组件所以这里是从1开始
            for (int i = 1; i < audioSources.Length; i++)
            {
                //查找到空闲的音频播放组建，并且播放音乐
                if (!audioSources[i].isPlaying)
                {
                    audioSources[i].pitch = 1F;
                    audioSources[i].PlayOneShot(audioClipList[(int)name],audioValue);
                    //添加进字典的链表
                    audioSourceList[(int)name] = audioSources[i];
                    return;
                }
            }
            //如果没有空闲的则添加一个
                audioSourceList[(int)name] = Camera.main.gameObject.AddComponent<AudioSource>();
                audioSourceList[(int)name].pitch = 1F;
                audioSourceList[(int)name].PlayOneShot(audioClipList[(int)name],audioValue);
                // Re-reading the components puts the new source in the array, so later calls can
                // reuse it once it is idle.
                audioSources = Camera.main.gameObject.GetComponents<AudioSource>();
        }
        else
        {
            //如果没有，则给她加一个
            audioSourceList[(int)name] = Camera.main.gameObject.AddComponent<AudioSource>();
            audioSourceList[(int)name].pitch = 1F;
            audioSourceList[(int)name].PlayOneShot( audioClipList[(int)name],audioValue);
            audioSources = Camera.main.gameObject.GetComponents<AudioSource>();
        }
        
    }
    
    /// <summary>
    /// 停止某种音效
    /// </summary>
    public void AudioStop(SoundName name)
    {
        if (audioSourceList.ContainsKey((int)name))
        {
            audioSourceList[(int)name].Stop();
        }
    }

    /// <summary>
    /// 设置开关
    /// </summary>
    /// <param name="on"></param>
    public void SetSoundOffOn(bool on)
    {
        if (on)
        {
            // Only BGM is affected; one-shot sounds keep using audioValue.
            BGM.volume=0.7F;
        }
        else
        {
            BGM.volume=0F;
        }
    }

    /// <summary>
    /// 播放背景音乐
    /// </summary>
    /// <param name="playName"></param>
    public void PlayBGM(SoundName playName)
    {
        // When the current clip already bears the requested name nothing changes, so PlayBGM(main)
        // while the main clip is set does not restart it.
        if (BGM.clip.name != playName.ToString())
        {
            BGM.enabled = false;
            BGM.clip = audioClipList[(int)playName];
            BGM.enabled = true;
        }
    }
    #endregion
}
