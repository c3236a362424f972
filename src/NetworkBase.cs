/*
 * Sends JSON strings to a fixed server endpoint as a form field, using coroutines run on a host
 * MonoBehaviour and sending NetworkManager's session cookie as request headers. A PHPSESSID cookie
 * in the response replaces the stored one, and a reply that parses is passed to the callback given
 * to create. After an error the same data is sent again until the failure count reaches three.
 * DoFail then either runs the game's no-internet handling once and sets m_failed, which stops
 * later sends, or shows an intro notice.
 */
using UnityEngine;
using System.Collections;
using System.Threading;
using Boomlagoon.JSON;
using System;
using System.Collections.Generic;
using System.Linq;

public class NetworkBase : MonoBehaviour {
    public const string m_appVer = "http://203.0.113.10/appInit/180321_1appInit.json.txt";
    public const string m_connUrl = "https://203.0.113.10/protocol.php";
    const int MAX_FAILCOUNT = 3;
    TReceiveJson m_jsonFunc;
    int m_failCnt;
    MonoBehaviour m_game;
   
    NetworkBase(TReceiveJson func, MonoBehaviour mono) {
        this.m_jsonFunc = func;
        this.m_game = mono;
    }

    public static string my_test_gId = "g00000000000000000000";
    public static NetworkBase create(TReceiveJson func, MonoBehaviour mono) {
        return new NetworkBase(func,mono);
    }
    public void SendData(JSONObject jsonObj ) {
        SendData(jsonObj.ToString());
    }

    public void SendData(string jsonData ) {
        if ( m_failed ) {
            return;
        }
        this.m_game.StartCoroutine(SendTo(jsonData));        
    }

    /// <summary>
    /// Every key and value is cast to K and V, so an entry of another type makes the cast throw.
    /// </summary>
    public Dictionary<K, V>  HashtableToDictionary<K, V>(Hashtable table)
    {
        return table
          .Cast<DictionaryEntry>()
          .ToDictionary(kvp => (K)kvp.Key, kvp => (V)kvp.Value);
    }

    IEnumerator SendTo(string jsonData ) {
        if ( m_failed ) {
            yield break;
        }
        WWWForm form = new WWWForm();
        form.AddField("data",jsonData);

        Dictionary<string, string> headers = this.HashtableToDictionary<string, string>(NetworkManager.Instance.SessionCookie);

        WWW www = new WWW(NetworkBase.m_connUrl, form.data, headers);

        if ( m_failed ) {
            yield break;
        }
        yield return www;
        if ( m_failed ) {
            yield break;
        }

        // Only the first segment that starts with phpsessid, in any case, is stored; for example,
        // "PHPSESSID=abc; path=/" stores "PHPSESSID=abc".
        if ( www.responseHeaders.ContainsKey("SET-COOKIE") ) {
            char[] splitter = { ';' };
            string[] v = www.responseHeaders["SET-COOKIE"].Split(splitter);
            foreach (string s in v) {
                if ( string.IsNullOrEmpty(s)) {
                    continue;
                }
                if ( s.Length >= 9 && s.Substring(0,9).ToLower().Equals("phpsessid")) {
                    NetworkManager.Instance.ClearSessionCookie();
                    NetworkManager.Instance.SetSessionCookie(s);
                    break;
                }
            }
        }

        if ( m_failed ) {
            yield break;
        }

        // The count is kept per instance and reset only in DoRecieve. For example, with m_failCnt
        // at 2, one more error makes it 3 and calls DoFail instead of sending again.
        if ( www.error != null ) {
            m_failCnt++;
            if ( m_failCnt >= NetworkBase.MAX_FAILCOUNT ) {
                DoFail(www,jsonData);
            } else {
                Thread.Sleep( 100 );
                Debug.Log(string.Format("Fail retry {0}  -- {1}",jsonData, m_failCnt));
                this.m_game.StartCoroutine(SendTo(jsonData));
            }
        }  else if ( www.isDone ) {
            DoRecieve(jsonData, www.text);
        }
    }

    private void DoRecieve(string sendString, string recieveData) {
        this.m_failCnt = 0;
        lock ( this ) {

            // A null parse result throws into the empty catch, as do exceptions from the callback,
            // so an unparsable reply reaches no callback.
            JSONObject parseJSON = JSONObject.Parse(recieveData);
            
            try {
                if( parseJSON != null)
                {
                    if ( this.m_jsonFunc != null )
                    {
                        this.m_jsonFunc(parseJSON);
                    } else {
                    }
                }
                else
                {
                    throw new System.Exception("cannot paser");
                }
            } catch( Exception ) {
            }
        }
    }

    /// <summary>
    /// Once this is true, SendData and every pending SendTo stop early; no shown code sets it back
    /// to false.
    /// </summary>
    bool m_failed = false;

    private void DoFail(WWW www,string data ) {
        Debug.Log("DoFail !!");


        if(UnityEngine.SceneManagement.SceneManager.GetActiveScene().name== "Game")
        {
            if (!m_failed)
            {
                GameManager.gm.InternetNo();
                m_failed = true;
            }
        }
        else if(UnityEngine.SceneManagement.SceneManager.GetActiveScene().name == "Intro")
        {
            GameDatabase.GetInstance().IntroNotic(10, null, false, ButtonTag.AppQuit, ButtonTag.IntroNetworkError);
        }
    }

}
