/*
 * Loads and caches card portrait textures by picture name. Each texture is read from a
 * StreamingAssets asset bundle, and the bundle's main asset is assigned to the requesting
 * UITexture. LoadTex serves a cached bundle directly. On a miss it queues the texture under the
 * name and calls LoadTexFromFile, which loads the bundle, stores it in CardTexDic, fills every
 * queued texture and then drops the queue. The file load is synchronous, so the queue entry is
 * removed before LoadTex returns.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class CardTexLoadManager : MonoBehaviour
{
    public Dictionary<string, TextureAsset> CardTexDic = new Dictionary<string, TextureAsset>();
    public Dictionary<string, List<UITexture>> LoadingTex = new Dictionary<string,List<UITexture>>();
    void Start()
	{

	}

	// Update is called once per frame
	void Update()
	{

	}

	/// <summary>
	/// 加载武将立绘
	/// </summary>
	/// <param name="pic">Pic.</param>
	/// <param name="Tex">Tex.</param>
	public void LoadTex(string pic, UITexture Tex)
	{
        // On a cache hit, usecount rises by one for each texture assigned from the bundle; nothing
        // here lowers it.
        if (CardTexDic.ContainsKey(pic))
        {
            Tex.mainTexture = CardTexDic[pic].Asset.mainAsset as Texture2D;
            CardTexDic[pic].usecount++;
        }
		else
		{
			// Queues the texture if a load for the same name is already pending, so one bundle
			// serves every requester.
			if (LoadingTex.ContainsKey(pic))
			{
                LoadingTex[pic].Add(Tex);
			}
			else
			{
                // The queue must exist before LoadTexFromFile runs, because that method reads and
                // removes it.
                LoadingTex.Add(pic, new List<UITexture>());
                LoadingTex[pic].Add(Tex);
                LoadTexFromFile(pic);
			}
		}
	}

	/// <summary>
	/// 立绘加载的IEnumerator
	/// </summary>
	IEnumerator LoadTex(string pic)
	{
        WWW CardTex = WWW.LoadFromCacheOrDownload("file:///" + Application.streamingAssetsPath + "/" + pic + ".assetbundle",1);
        yield return CardTex;
        if (!string.IsNullOrEmpty(CardTex.error))
        {
            Debug.LogError(CardTex.error);
            yield break;
        }
        
        TextureAsset NewWWW = new TextureAsset(CardTex.assetBundle);
        CardTexDic.Add(pic, NewWWW);

        if (LoadingTex.ContainsKey(pic))
        {
            TextureAsset NewLod = CardTexDic[pic];
            foreach (UITexture Tex in LoadingTex[pic])
            {
                if(Tex == null)
                {
                    continue;
                }
                Tex.mainTexture = NewLod.Asset.mainAsset as Texture2D;
                NewLod.usecount++;
            }
            LoadingTex.Remove(pic);
        }
	}

    public void LoadTexFromFile(string pic)
    {
        Debug.LogError("file:///" + Application.streamingAssetsPath + "/" + pic + ".assetbundle");
        AssetBundle Temp = AssetBundle.CreateFromFile(Application.streamingAssetsPath + "/" + pic + ".assetbundle");
        // If the bundle can't be opened, the queue is dropped and the queued textures keep
        // whatever they showed before; a later LoadTex call for the name retries the load.
        if (Temp == null)
        {
            LoadingTex.Remove(pic);
            return;
        }
        TextureAsset NewWWW = new TextureAsset(Temp);
        CardTexDic.Add(pic, NewWWW);

        // Textures destroyed while queued compare equal to null and are skipped without counting a
        // use.
        if (LoadingTex.ContainsKey(pic))
        {
            TextureAsset NewLod = CardTexDic[pic];
            foreach (UITexture Tex in LoadingTex[pic])
            {
                if (Tex == null)
                {
                    continue;
                }
                Tex.mainTexture = NewLod.Asset.mainAsset as Texture2D;
                NewLod.usecount++;
            }
            LoadingTex.Remove(pic);
        }
    }

    
}

public class TextureAsset
{
    public int usecount;
    public AssetBundle Asset;

    public TextureAsset(AssetBundle NewAsset)
    {
        Asset = NewAsset;
    }
}
