/*
 * Drives the Tnk ad plugin. TnkStart initialises it and sets the user name to the MD5 of
 * "mobsPlayer" plus the encoded user id. TnkAdOpenAdList records the chosen station in
 * EventHandler.stationsName, then opens the matching ad list.
 */
using UnityEngine;
using TnkAd;

/// <summary>
/// Singleton reached through GetInstance: the scene's component once it has woken (Awake), else
/// one created with new.
/// </summary>
public class TnkFactoryMng : TnkAd.EventHandler
{
	static TnkFactoryMng m_Instance = null;
	public static TnkFactoryMng GetInstance()
	{
		if(m_Instance == null)
		{
			m_Instance = new TnkFactoryMng();
		}
		return m_Instance;
	}
	
	void Awake()
	{
		// Surviving scene loads keeps GetInstance returning this component.
		DontDestroyOnLoad(this);
		m_Instance = this;
    }

	public void TnkStart()
	{
        string md5UId = "mobsPlayer" + GameDatabase.EncodeString(NetworkManager.Instance.UserId());
        Debug.Log("tnk userId 암호값 :" + EncryptedPlayerPrefs.Md5(md5UId) + ", 기본값 :" + md5UId);
        Plugin.Instance.initInstance ();
        Plugin.Instance.setUserName(EncryptedPlayerPrefs.Md5(md5UId));
		Plugin.Instance.showVideoCloseButton(false);
	}

	// Free충전소 
	public void TnkAdOpenAdList(string tapType)
	{
        // Any tapType other than "potion" or "ston" opens nothing.
        if (tapType == "potion")
        {
            EventHandler.stationsName = "potion";
            Plugin.Instance.popupAdList("물약 충전소!", "mobs_brilator_handler");
        }
        else if (tapType == "ston")
        {
            EventHandler.stationsName = "ston";
            Plugin.Instance.popupAdList("강화석 충전소!", "mobs_brilator_handler");
        }
	}
}
