/*
 * Each time it is enabled, it passes the stored payload, the URL-escaped purchase token and the
 * listener's purSnt value to the network manager's second in-app pay step.
 */
using UnityEngine;

public class InappPaySender2 : MonoBehaviour {

	void OnEnable()
	{
		string p = NetworkManager.mPayLoad;
		string token = Prime31.GoogleIABEventListener.purToken;
		string snt = Prime31.GoogleIABEventListener.purSnt;
		string urlStr = WWW.EscapeURL(token);


		Debug.LogWarning("------------------InappPaySender 2 --------------------");
        Debug.LogWarning("payLoad===> :" + p);
        NetworkManager.Instance.InappPaySender2(2, 1, p, urlStr, snt);
	}
}
