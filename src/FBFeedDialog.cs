/*
 * Posts a Facebook feed story built from this object's string fields, and rewards the daily quest
 * when a share result is not a cancel. One shared instance comes from GetInstance. CallFBFeed
 * sends the post through FB.Feed with Callback as the result handler. FeedShareResult reads a
 * result string and calls ToDayQuestClass.DayQuestFBShareReward unless its first key is cancel.
 */
using UnityEngine;
using System.Collections.Generic;
using Boomlagoon.JSON;
using Facebook;

public class FBFeedDialog : ConsoleBase {

	static FBFeedDialog m_Instance;
	string FeedToId = string.Empty;
    string FeedLink = string.Empty;
    string FeedLinkName = string.Empty;
    string FeedLinkCaption = string.Empty;
    string FeedLinkDescription = string.Empty;
    string FeedPicture = string.Empty;
    string FeedMediaSource = string.Empty;
    string FeedActionName = string.Empty;
    string FeedActionLink = "https://www.page.example/GameFanPage/?hc_ref=NEWSFEED&fref=nf";
    string FeedReference = string.Empty;
    bool IncludeFeedProperties = false;
    Dictionary<string, string[]> FeedProperties = new Dictionary<string, string[]>();

    public FBFeedDialog(){ }

	public static FBFeedDialog GetInstance(){
		if (m_Instance == null) {
			m_Instance = new FBFeedDialog();
		}
		return m_Instance;
	}
    public void CallFBFeed()
    {
        // Properties go to FB.Feed only when IncludeFeedProperties is set; it starts false, so by
        // default null is passed.
        Dictionary<string, string[]> feedProperties = null;

        if (IncludeFeedProperties)
        {
            feedProperties = FeedProperties;
        }

        FB.Feed(
            toId: FeedToId,
            linkCaption: FeedLinkCaption,
            picture: FeedPicture,
            mediaSource: FeedMediaSource,
            linkName: FeedLinkName,
            link: FeedLink,
            linkDescription: FeedLinkDescription,
            actionName: FeedActionName,
            actionLink: FeedActionLink,
            reference: FeedReference,
            properties: feedProperties,
            callback: Callback
        );
    }
	public void FeedShareResult(string result){
        char[] rs = result.ToCharArray();
		string json_type = string.Empty;
		string json_value = string.Empty;
		bool json_type_end = false;
		// Skips the first two characters and the last one, then collects the characters at
		// positions 2 to 7 into json_type until a colon is met. For {"cancel":"1"} that gives
		// cancel, but {"id":"5"} gives id": with the quote and colon included, which counts as a
		// share.
		for (int i = 2; i < rs.Length-1; i++) {
			if(!json_type_end){
				if(i <= 7){
					json_type += rs[i].ToString();
				}
				if(rs[i].ToString() == ":"){
					json_type_end = true;
				}
			}else if(json_type_end){
				if(rs[i].ToString()!="}"){
					if(rs[i].ToString()!=":"){
						json_value += rs[i].ToString();
					}
				}
			}
		}
		if(json_type != "cancel"){
			ToDayQuestClass.DayQuestFBShareReward();
		}
	}
}
