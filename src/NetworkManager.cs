/*
 * Sends item, ingredient, consumable, map, illustration and in-app purchase requests to the game
 * server, and handles each reply. Every request is a JSONObject with a CMDG group, a CMD and
 * sometimes a CMDGSUB, passed to NetworkBase.create together with the method that receives the
 * reply. Each reply handler reads "result" and acts only when it equals 1, usually ending with
 * RecvCnt. In the Intro scene several handlers start the next request, forming a loading chain
 * such as MapInfoRecv to RankListSender, FieldItemListRecv to AuroraListSender, DayItemListRecv to
 * aFamilyListSender and ConsumeItemListRecv to SkillInfoListSender. The purchase flow shares the
 * fields inAppIdx, purId, mPayLoad and _payState between its senders and InappPayRecv, so the
 * order of its steps matters.
 */
using UnityEngine;
using Boomlagoon.JSON;
using System.Collections.Generic;
using Facebook.Unity;
using UnityEngine.SceneManagement;
using System;
using UnityEngine.Advertisements;

public partial class NetworkManager : MonoBehaviour
{
    // Aurora
    private void AuroraSpecialListRecv(JSONObject obj)
    {
        // Handles the special aurora list reply: on success it stores the AuroraSpList array in
        // SpecialAurora.json_special_aurora before deciding what to do next by scene.
        RecvLog(System.Reflection.MethodInfo.GetCurrentMethod().Name, obj);

        // result is read as a number and truncated to int; only 1 counts as success, and any other
        // value falls into the empty else, so nothing is stored or counted.
        int m_iResult = (int)obj["result"].Number;

        if (m_iResult == 1)
        {
            SpecialAurora.json_special_aurora = obj["AuroraSpList"].Array;

            // In Intro this reply is one step of the loading chain and fires MapInfoListSender; in
            // Game it only restarts the making list in the making popup.
            if (SceneManager.GetActiveScene().name == "Intro")
            {
                MapInfoListSender();
            }
            else if (SceneManager.GetActiveScene().name == "Game")
            {
                GameManager.making_popup.m_init.MakingListStart();
            }
            RecvCnt(System.Reflection.MethodInfo.GetCurrentMethod().Name);
        }
        else
        {
            
        }
    }

    // 아이템 이벤트 추가
    public void FieldItemInsertSender(int iIdx, long iNum)
    {
        // Inserts field item iIdx on the server; the reply is routed to FieldItemInsertRecv
        // through the callback given to NetworkBase.create.
        NetworkBase newNetWork = NetworkBase.create(FieldItemInsertRecv, this);

        JSONObject sendObj = new JSONObject();

        sendObj.Add("CMDG", "item");
        sendObj.Add("CMD", "ItemInsert");
        sendObj.Add("i_idx", iIdx);
        // i_num goes out as its decimal text, e.g. 1500 becomes "1500", whereas
        // FieldItemUpdateSender adds the long value itself.
        sendObj.Add("i_num", iNum.ToString());
        // InsertCount is raised once for each request sent through this method.
        InsertCount++;
        newNetWork.SendData(sendObj);
    }
    private void FieldItemInsertRecv(JSONObject obj)
    {
        RecvLog(System.Reflection.MethodInfo.GetCurrentMethod().Name, obj);

        int m_iResult = (int)obj["result"].Number;

        if (m_iResult == 1)
        {
            // Only in Game does a successful insert re-request the whole field item list; in Intro
            // the inserts are issued from FieldItemListRecv, so a re-list there would start that
            // handler again.
            if (SceneManager.GetActiveScene().name == "Game")
            {
                FieldItemListSender();
            }

            RecvCnt(System.Reflection.MethodInfo.GetCurrentMethod().Name);
        }
        else
        {
            
        }
    }

    /// <summary>
    /// Pushes the current count of field item iIdx; MkItemInfoUpdateSender calls it once for each
    /// slot with a positive count.
    /// </summary>
    public void FieldItemUpdateSender(int iIdx, long iNum)
    {
        NetworkBase newNetWork = NetworkBase.create(FieldItemUpdateRecv, this);

        JSONObject sendObj = new JSONObject();

        sendObj.Add("CMDG", "item");
        sendObj.Add("CMD", "ItemUpdate");
        sendObj.Add("i_idx", iIdx);
        sendObj.Add("i_num", iNum);
        InsertCount++;

        newNetWork.SendData(sendObj);
    }
    private void FieldItemUpdateRecv(JSONObject obj)
    {
        RecvLog(System.Reflection.MethodInfo.GetCurrentMethod().Name, obj);

        int m_iResult = (int)obj["result"].Number;

        if (m_iResult == 1)
        {
            // Game에서의 경우 별도로 Sender를 매번 보내지 않는다.
            if (SceneManager.GetActiveScene().name == "Intro")
            {
                // In Intro a successful update re-requests the list, and FieldItemListRecv then
                // also runs MakingCountRefresh and AuroraListSender.
                FieldItemListSender();
            }
            RecvCnt(System.Reflection.MethodInfo.GetCurrentMethod().Name);
        }
        else
        {
            
        }
    }

    // 일일던전
    // 재료 Insert
    public void DayItemInsert(int idx, string cnt)
    {
        // Index and count are kept in fields so DayItemInsertRecv can resend the same values as an
        // update; only one pending pair is held, so a second call before the reply replaces it.
        daydg_inIdx = idx;
        // int.Parse throws on non-numeric text in cnt, before anything is sent.
        daydg_inCnt = int.Parse(cnt);
        // The flag array is created on first use with 25 slots, indexes 0 to 24, and
        // DayItemInsertRecv writes to it at daydg_inIdx.
        if(quriArrFailCnt == null)
        {
            quriArrFailCnt = new bool[25];
        }

        NetworkBase newNetWork = NetworkBase.create(DayItemInsertRecv, this);

        JSONObject sendObj = new JSONObject();

        sendObj.Add("CMDG", "item");
        sendObj.Add("CMDGSUB", "ingredient");
        sendObj.Add("CMD", "ItemInsert");
        sendObj.Add("i_idx", idx);
        sendObj.Add("i_num", cnt);

        newNetWork.SendData(sendObj);
    }
    private void DayItemInsertRecv(JSONObject obj)
    {
        RecvLog(System.Reflection.MethodInfo.GetCurrentMethod().Name, obj);
        int m_iResult = (int)obj["result"].Number;

        // Result 1 needs no work; on result 0 the ingredient is flagged in quriArrFailCnt, the
        // same index and count are resent as an ItemUpdate, and the stored pair is reset to 0;
        // other results are ignored and RecvCnt is never called here.
        switch (m_iResult)
        {
            case 1:
                break;
            case 0:
                quriArrFailCnt[daydg_inIdx] = true;
                // The count goes back to text because DayItemUpdateSender takes i_num as a string,
                // e.g. "12" parsed to 12 and sent again as "12".
                Instance.DayItemUpdateSender(daydg_inIdx, daydg_inCnt.ToString());
                daydg_inIdx = 0;
                daydg_inCnt = 0;
                break;
        }
    }

    // 재료 Update
    public void DayItemUpdateSender(int idx, string cnt)
    {
        NetworkBase newNetWork = NetworkBase.create(DayItemUpdateRecv, this);

        JSONObject sendObj = new JSONObject();

        sendObj.Add("CMDG", "item");
        sendObj.Add("CMDGSUB", "ingredient");
        sendObj.Add("CMD", "ItemUpdate");
        sendObj.Add("i_idx", idx);
        sendObj.Add("i_num", cnt);

        newNetWork.SendData(sendObj);
    }
    private void DayItemUpdateRecv(JSONObject obj)
    {
        RecvLog(System.Reflection.MethodInfo.GetCurrentMethod().Name, obj);

        int m_iResult = (int)obj["result"].Number;

        // Only the log line has an effect: result 1 just breaks and no other value has a case, so
        // no RecvCnt follows.
        switch (m_iResult)
        {
            case 1:
                break;
        }
    }

    // 재료 Delete
    public void DayItemDeleteSender(int idx)
    {
        // Deletes ingredient idx; no count is sent and the reply is only logged.
        NetworkBase newNetWork = NetworkBase.create(DayItemDeleteRecv, this);

        JSONObject sendObj = new JSONObject();

        sendObj.Add("CMDG", "item");
        sendObj.Add("CMDGSUB", "ingredient");
        sendObj.Add("CMD", "ItemDelete");
        sendObj.Add("i_idx", idx);

        newNetWork.SendData(sendObj);
    }
    private void DayItemDeleteRecv(JSONObject obj)
    {
        RecvLog(System.Reflection.MethodInfo.GetCurrentMethod().Name, obj);

        int m_iResult = (int)obj["result"].Number;

        switch (m_iResult)
        {
            case 1:
                break;
        }
    }

    // 재료 list
    public void DayItemListSender()
    {
        // Requests the full ingredient list; the reply updates the day dungeon item table and, in
        // Intro, continues the loading chain.
        NetworkBase newNetWork = NetworkBase.create(DayItemListRecv, this);

        JSONObject sendObj = new JSONObject();

        sendObj.Add("CMDG", "item");
        sendObj.Add("CMDGSUB", "ingredient");
        sendObj.Add("CMD", "ItemList");
        InsertCount++;

        newNetWork.SendData(sendObj);

    }
    private void DayItemListRecv(JSONObject obj)
    {
        RecvLog(System.Reflection.MethodInfo.GetCurrentMethod().Name, obj);

        int m_iResult = (int)obj["result"].Number;

        if (m_iResult == 1)
        {
            // Server counts are merged into the local table only in Intro; in other scenes the
            // reply is still saved and counted without merging.
            if (SceneManager.GetActiveScene().name == "Intro")
            {
                //분해 아이템 리스트
                for (int i = 0; i < obj["ItemList"].Array.Length; i++)
                {
                    int i_idx = int.Parse(obj["ItemList"].Array[i].Obj["i_idx"].Str);
                    string i_number = obj["ItemList"].Array[i].Obj["i_num"].Str;

                    // Each server row is compared with every entry of the DayDungeonItem Item
                    // array, so an index with no local entry is skipped and every entry with a
                    // matching i_idx receives the count.
                    for (int j = 0; j < GameDatabase.GetInstance().gInfoValue.DayDungeonItem["DayDungeonItem"].Obj["Item"].Array.Length; j++)
                    {
                        int itemIdx = (int)GameDatabase.GetInstance().gInfoValue.DayDungeonItem["DayDungeonItem"].Obj["Item"].Array[j].Obj["i_idx"].Number;
                        if (itemIdx == i_idx)
                        {
                            // i_cnt is overwritten with the server text as is, so the server value
                            // always replaces the local one, unlike FieldItemListRecv, which keeps
                            // the larger count.
                            GameDatabase.GetInstance().gInfoValue.DayDungeonItem["DayDungeonItem"].Obj["Item"].Array[j].Obj["i_cnt"] = i_number;
                        }
                    }
                }
            }
            // The table is saved through GPGServiceDataManager in every scene once the result is
            // 1.
            GPGServiceDataManager.DayDungeonItemClaSave();
            if (SceneManager.GetActiveScene().name == "Intro")
            {
                aFamilyListSender();
            }

            RecvCnt(System.Reflection.MethodInfo.GetCurrentMethod().Name);
        }
        else
        {
            
        }
    }

    // User Item
    public void FieldItemListSender()
    {
        // Requests the user's field items; the missing CMDGSUB is what separates this ItemList
        // request from the ingredient and consumable lists that send the same CMD.
        NetworkBase newNetWork = NetworkBase.create(FieldItemListRecv, this);

        JSONObject sendObj = new JSONObject();

        sendObj.Add("CMDG", "item");
        sendObj.Add("CMD", "ItemList");
        InsertCount++;

        newNetWork.SendData(sendObj);

    }
    private void FieldItemListRecv(JSONObject obj)
    {
        RecvLog(System.Reflection.MethodInfo.GetCurrentMethod().Name, obj);

        int m_iResult = (int)obj["result"].Number;

        if (m_iResult == 1)
        {
            if (SceneManager.GetActiveScene().name == "Intro")
            {
                // Collects every index the server returned, so the slots it lacks can be inserted
                // below.
                List<int> listedIdx = new List<int>();

                JSONArray itemList = obj["ItemList"].Array;

                for (int index = 0; index < itemList.Length; index++)
                {
                    int i_idx = int.Parse(itemList[index].Obj["i_idx"].Str);

                    string i_my_number = itemList[index].Obj["i_num"].Str;

                    // Larger count wins: local 40 and server 55 stores "55", local 60 and server
                    // 55 keeps 60; long.Parse throws if either value is not numeric.
                    long data = long.Parse(GameDatabase.GetInstance().DictionaryGetData("userData13", i_idx));

                    if (data < long.Parse(i_my_number))
                    {
                        GameDatabase.GetInstance().DictionarySetData("userData13", i_idx, i_my_number);
                    }
                    listedIdx.Add(i_idx);
                }

                // Slots 0 to 25 are checked against the returned indexes, and each one the server
                // did not list is sent an insert with count 0.
                for (int i = 0; i < 26; i++)    //25까지만 있는거타
                {
                    bool exists = false;
                    for (int j = 0; j < listedIdx.Count; j++)
                    {
                        if (i == listedIdx[j])
                        {
                            exists = true;
                            break;
                        }                        
                    }

                    if (exists == false)
                    {
                        // Each insert reply reaches FieldItemInsertRecv, which in Intro does not
                        // re-request the list, so these inserts do not loop back into this
                        // handler.
                        FieldItemInsertSender(i, 0);
                    }
                }
            }
            // 인트로에서 On. 인게임시에는 별도로 제어.
            if (SceneManager.GetActiveScene().name == "Intro")
            {
                // MakingCountRefresh runs only after the merge above, and AuroraListSender then
                // continues the Intro chain.
                GameDatabase.GetInstance().MakingCountRefresh();

                AuroraListSender();
            }

            RecvCnt(System.Reflection.MethodInfo.GetCurrentMethod().Name);
        }
        else
        {
            
        }
    }

    // NetWork 스킬 재료 InsertSender
    public void ConsumeItemInsertSender(int iIdx, int iNum)
    {
        // Inserts a consumable row under CMDGSUB "use"; ConsumeItemListRecv calls it for slots the
        // server does not return.
        NetworkBase newNetWork = NetworkBase.create(ConsumeItemInsertRecv, this);

        JSONObject sendObj = new JSONObject();

        sendObj.Add("CMDG", "item");
        sendObj.Add("CMDGSUB", "use");
        sendObj.Add("CMD", "ItemInsert");
        sendObj.Add("i_idx", iIdx);
        sendObj.Add("i_num", iNum.ToString());
        InsertCount++;

        newNetWork.SendData(sendObj);
    }

    private void ConsumeItemInsertRecv(JSONObject obj)
    {
        RecvLog(System.Reflection.MethodInfo.GetCurrentMethod().Name, obj);

        int m_iResult = (int)obj["result"].Number;

        if (m_iResult == 1)
        {
            RecvCnt(System.Reflection.MethodInfo.GetCurrentMethod().Name);
        }
        else
        {
            
        }
    }

    // NetWork 스킬 재료 UpdateSender
    public void ConsumeItemUpdateSender(int iIdx, int iNum)
    {
        // Same fields as the consumable insert but with ItemUpdate; i_num again goes out as text.
        NetworkBase newNetWork = NetworkBase.create(ConsumeItemUpdateRecv, this);

        JSONObject sendObj = new JSONObject();

        sendObj.Add("CMDG", "item");
        sendObj.Add("CMDGSUB", "use");
        sendObj.Add("CMD", "ItemUpdate");
        sendObj.Add("i_idx", iIdx);
        sendObj.Add("i_num", iNum.ToString());
        InsertCount++;

        newNetWork.SendData(sendObj);
    }

    private void ConsumeItemUpdateRecv(JSONObject obj)
    {
        RecvLog(System.Reflection.MethodInfo.GetCurrentMethod().Name, obj);

        int m_iResult = (int)obj["result"].Number;

        if (m_iResult == 1)
        {
            RecvCnt(System.Reflection.MethodInfo.GetCurrentMethod().Name);
        }
        else
        {
            
        }
    }

    // NetWork 스킬 재료 List
    public void ConsumeItemListSender()
    {
        // Requests the consumable list; its reply reconciles slots 0 to 6 with the local
        // userData21 values.
        NetworkBase newNetWork = NetworkBase.create(ConsumeItemListRecv, this);

        JSONObject sendObj = new JSONObject();

        sendObj.Add("CMDG", "item");
        sendObj.Add("CMD", "ItemList");
        sendObj.Add("CMDGSUB", "use");
        InsertCount++;

        newNetWork.SendData(sendObj);
    }

    private void ConsumeItemListRecv(JSONObject obj)
    {
        RecvLog(System.Reflection.MethodInfo.GetCurrentMethod().Name, obj);

        int m_iResult = (int)obj["result"].Number;

        if (m_iResult == 1)
        {
            JSONArray itemList = obj["ItemList"].Array;

            // Seven slots, 0 to 6 inclusive, are reconciled, and for each one the whole server
            // list is scanned for a matching i_idx.
            for (int i = 0; i <= 6; i++)
            {
                bool overlap = false;
                for (int j = 0; j < itemList.Length; j++)
                {
                    int itemIdx = int.Parse(itemList[j].Obj["i_idx"].Str);
                    if (i == itemIdx)
                    {
                        string itemNum = itemList[j].Obj["i_num"].Str;
                        // Same larger-wins rule as field items but with int.Parse, so a count
                        // beyond int range throws; e.g. local 3 and server 5 stores "5".
                        int data = int.Parse(GameDatabase.GetInstance().DictionaryGetData("userData21", i));
                        if (data < int.Parse(itemNum))
                        {
                            GameDatabase.GetInstance().DictionarySetData("userData21", i, itemNum);
                        }
                        overlap = true;
                        break;
                    }
                }

                if (!overlap)
                {
                    // A slot the server lacks keeps its local count, which is written back
                    // unchanged and sent as an insert, e.g. local 4 at slot 2 sends i_idx 2 with
                    // i_num "4".
                    int storedNum = int.Parse(GameDatabase.GetInstance().DictionaryGetData("userData21", i));
                    GameDatabase.GetInstance().DictionarySetData("userData21", i, storedNum.ToString());
                    ConsumeItemInsertSender(i, storedNum);
                }
            }

            // 기존 로직 유지 [ 이전에 스킬재료 리스트 조회 오류 수정으로인해 리스트 조회만 옮겨서 넣어준다 ]
            if (SceneManager.GetActiveScene().name == "Intro")
            {
                // SkillInfoListSender runs only after the loop has queued every insert for the
                // missing slots.
                SkillInfoListSender();
            }

            RecvCnt(System.Reflection.MethodInfo.GetCurrentMethod().Name);
        }
        else
        {
            
        }
    }
    // [ IAP Log ] -------------------------------------------------------
    public void InappPayLogSender(string _payload, int _state)
    {
        // Logs a purchase step with the payload, a state code and a snapshot of the user data;
        // state 3 also adds InappPayCheck under CMD and sets _payState to 3, which InappPayLogRecv
        // reads.
        NetworkBase newNetWork = NetworkBase.create(InappPayLogRecv, this);

        JSONObject sendObj = new JSONObject();

        sendObj.Add("CMDG", "inapp");
        sendObj.Add("CMD", "InappPayLog");
        if(_state == 3)
        {
            sendObj.Add("CMD", "InappPayCheck");
            _payState = 3;
        }

        sendObj.Add("in_payload", _payload);
        sendObj.Add("in_state", _state);

        // All 45 userData0 values are attached as data0 to data44.
        for (int i = 0; i < 45; i++)
        {
            string data = GameDatabase.GetInstance().DictionaryGetData("userData0", i);
            sendObj.Add("data" + i, data);
        }

        newNetWork.SendData(sendObj);
    }
    void InappPayLogRecv(JSONObject obj)
    {
        RecvLog(System.Reflection.MethodInfo.GetCurrentMethod().Name, obj);

        Debug.Log("_payState [" + _payState + "], InappPayLogRecv :" + obj);

        int m_iResult = (int)obj["result"].Number;

        if (m_iResult == 1)
        {
            Debug.Log("[" + _payState + "], 결제 카운트 obj [pay_num].Str : " + obj["pay_num"].Str);
            // Only the reply to a state-3 log is examined: when pay_num is the text "1" a
            // FirstPurchase analytics event is sent, and _payState is reset to 0 so later logs do
            // not send it again.
            if (_payState == 3)
            {
                if (obj["pay_num"].Str == "1")
                {
                    GameDatabase.GetInstance().AnalyticsCustomEvent ("FirstPurchase");
                }
                _payState = 0;
            }
        }
        else
        {
            
        }
    }

    /// <summary>
    /// Starts a purchase: the product id is kept in purId and in
    /// Prime31.GoogleIABEventListener.nowId, inAppIdx is set so InappPayRecv takes the matching
    /// case, and mPayLoad is set to the text "null" until the server returns a payload.
    /// </summary>
    public void InappPaySender1(int idx, int s_idx, string pId)
    {
        string os = "A";

        os = "A";

        // When IsDeviceAppInstalled returns true, Hackprogram is called and nothing is sent; when
        // the network is unreachable the method also returns without sending.
        bool check = GameDatabase.GetInstance().IsDeviceAppInstalled();

        if (check == true)
        {
            GameDatabase.GetInstance().Hackprogram();
            return;
        }

        if (!InternetReachability())
        {
            return;
        }

        NetworkBase newNetWork = NetworkBase.create(InappPayRecv, this);

        JSONObject sendObj = new JSONObject();

        sendObj.Add("CMDG", "inapp");
        sendObj.Add("CMD", "InappPay");
        // inAppIdx chooses the branch in InappPayRecv, so it must be set before the reply arrives.
        inAppIdx = idx;
        purId = pId;
        Prime31.GoogleIABEventListener.nowId = pId;
        sendObj.Add("os", os);
        sendObj.Add("idx", idx);
        sendObj.Add("s_idx", s_idx);
        mPayLoad = "null";

        newNetWork.SendData(sendObj);
    }

    /// <summary>
    /// Sends the payload with its token and signature under the same InappPay command; the reply is
    /// handled by the case equal to idx.
    /// </summary>
    public void InappPaySender2(int idx, int s_idx, string payload, string token, string signature)
    {
        string os = "A";

        os = "A";

        NetworkBase newNetWork = NetworkBase.create(InappPayRecv, this);

        JSONObject sendObj = new JSONObject();

        sendObj.Add("CMDG", "inapp");
        sendObj.Add("CMD", "InappPay");
        inAppIdx = idx;
        sendObj.Add("os", os);
        sendObj.Add("idx", idx);
        sendObj.Add("in_payload", payload);
        sendObj.Add("in_token", token);
        sendObj.Add("in_signature", signature);

        newNetWork.SendData(sendObj);
    }

    /// <summary>
    /// Sends only the payload; case 2 of InappPayRecv calls it with idx 3, which leads to the
    /// closing case 3.
    /// </summary>
    public void InappPaySender3(int idx, int s_idx, string payload)
    {
        string os = "A";

        os = "A";

        NetworkBase newNetWork = NetworkBase.create(InappPayRecv, this);

        JSONObject sendObj = new JSONObject();

        sendObj.Add("CMDG", "inapp");
        sendObj.Add("CMD", "InappPay");
        inAppIdx = idx;
        sendObj.Add("os", os);
        sendObj.Add("idx", idx);
        sendObj.Add("in_payload", payload);

        newNetWork.SendData(sendObj);
    }

    /// <summary>
    /// inAppIdx selects the step, so one purchase flow is tracked at a time: cases 1, 2 and 3
    /// follow each other and any other value does nothing.
    /// </summary>
    void InappPayRecv(JSONObject obj)
    {
        RecvLog(System.Reflection.MethodInfo.GetCurrentMethod().Name, obj);
        Debug.Log(" [" + inAppIdx + "] InappPayRecv ->> " + obj);

        int m_iResult = (int)obj["result"].Number;

        if (m_iResult == 1)
        {
            switch (inAppIdx)
            {
                case 1:
                    Singleton<GPGSMng>.GetInstance.uADMng.ShowAdView = true;

                    // The server payload is kept in mPayLoad for later steps and logged with state
                    // 1 before the store purchase of purId starts.
                    mPayLoad = obj["payload"].Str;

                    InappPayLogSender(mPayLoad, 1);

                    if (Prime31.GoogleIABEventListener.InappPaySenderObject == null)
                    {
                        // The object to hide is looked up from ETC_GAMEOBJECT[13] only when none
                        // is set yet, then hidden before ProductPurchased runs.
                        Prime31.GoogleIABEventListener.InappPaySenderObject = GameManager.gm.ETC_GAMEOBJECT[13];
                    }
                    Prime31.GoogleIABEventListener.InappPaySenderObject.SetActive(false);
                    Prime31.InAppMng.ProductPurchased(purId);
                    break;
                case 2:
                    Debug.LogWarning("------------------InappPaySender 3 --------------------");

                    // On a successful reply the purchase is reported to analytics, its rewards are
                    // applied through purchaseSucceededSetData, state 3 is logged to check for a
                    // first purchase, and InappPaySender3 moves the flow on to case 3.
                    Singleton<GPGSMng>.GetInstance.uADMng.ShowAdView = false;
                    GameDatabase.GetInstance().AnalyticsBuySuccess (purId, Prime31.GoogleIABEventListener.purToken, Prime31.GoogleIABEventListener.purSnt);
                    GameManager.gm.purchaseSucceededSetData(purId, string.Empty);
                    InappPayLogSender(mPayLoad, 3);
                    InappPaySender3(3, 1, mPayLoad);
                    break;
                case 3:
                    Singleton<GPGSMng>.GetInstance.uADMng.ShowAdView = false;
                    // Consuming the product through GoogleIAB lets it be bought again, and the
                    // three shared fields are then cleared for the next purchase.
                    Prime31.GoogleIAB.consumeProduct(purId);
                    inAppIdx = 0;
                    mPayLoad = string.Empty;
                    purId = string.Empty;
                    break;
            }
        }
        else
        {

        }
    }
    // ------------------------------------------------------------------------------

    // Map Info
    public void MapInfoListSender()
    {
        // Requests the stored map progress; in Intro the reply fills userData1 and then sends
        // RankListSender.
        NetworkBase newNetWork = NetworkBase.create(MapInfoRecv, this);

        JSONObject sendObj = new JSONObject();

        sendObj.Add("CMDG", "member");
        sendObj.Add("CMD", "MapInfo");
        InsertCount++;

        newNetWork.SendData(sendObj);
    }
    void MapInfoRecv(JSONObject obj)
    {
        RecvLog(System.Reflection.MethodInfo.GetCurrentMethod().Name, obj);

        int m_iResult = (int)obj["result"].Number;

        if (m_iResult == 1)
        {
            if (SceneManager.GetActiveScene().name == "Intro")
            {
                JSONObject jsonObj = null;
                // A locally saved userAllData blob takes priority over the server reply; its
                // userData1.value object is used when the saved string is not empty.
                if(EncryptedPlayerPrefs.GetString("userAllData") != string.Empty)
                {
                    jsonObj = JSONObject.Parse(EncryptedPlayerPrefs.GetString("userAllData")).GetObject("userData1").GetObject("value");
                }
                
                if(jsonObj == null)
                {
                    // Whichever source is used, only keys data0 to data4 are copied into userData1
                    // slots 0 to 4, and absent keys are skipped.
                    for (int i = 0; i < 5; i++)
                    {
                        if (obj["MapInfo"].Obj["data" + i] != null)
                        {
                            string data = obj["MapInfo"].Obj["data" + i].Str;
                            GameDatabase.GetInstance().DictionarySetData("userData1", i, data);
                        }
                    }
                }
                else
                {
                    for (int i = 0; i < 5; i++)
                    {
                        if (jsonObj["data" + i] != null)
                        {
                            string data = jsonObj["data" + i].Str;
                            GameDatabase.GetInstance().DictionarySetData("userData1", i, data);
                        }
                    }
                }

                // Monster counts are initialized from the freshly copied map data before
                // RankListSender continues the Intro chain.
                GameDatabase.GetInstance().gInfoValue.InitFieldMonsterCount();
                RankListSender();
            }

            RecvCnt(System.Reflection.MethodInfo.GetCurrentMethod().Name);
        }
        else
        {
            
        }
    }

    // 아이템 
    public void MkItemInfoUpdateSender()
    {
        // Slots 0 to 26 inclusive are scanned and only positive counts are pushed, one request
        // each; e.g. three nonzero slots send three FieldItemUpdateSender requests.
        for (int i = 0; i <= 26; i++)
        {
            long a = long.Parse(GameDatabase.GetInstance().DictionaryGetData("userData13", i));
            if (a > 0)
            {
                FieldItemUpdateSender(i, a);
            }
        }
    }

    public void MapInfoUpdateSender()
    {
        NetworkBase newNetWork = NetworkBase.create(MapInfoUpdateRecv, this);

        JSONObject sendObj = new JSONObject();

        sendObj.Add("CMDG", "member");
        sendObj.Add("CMD", "MapUpdate");
        // MapUpdate carries userData1 slots 0 to 4 as data0 to data4, the same keys MapInfoRecv
        // reads back.
        for (int i = 0; i < 5; i++)
        {
            string data = GameDatabase.GetInstance().DictionaryGetData("userData1", i);
            sendObj.Add("data" + i, data);
        }
        InsertCount++;

        newNetWork.SendData(sendObj);
    }
    void MapInfoUpdateRecv(JSONObject obj)
    {
        RecvLog(System.Reflection.MethodInfo.GetCurrentMethod().Name, obj);

        int m_iResult = (int)obj["result"].Number;

        if (m_iResult == 1)
        {
            RecvCnt(System.Reflection.MethodInfo.GetCurrentMethod().Name);
        }
        else
        {

        }
    }
    //------------------------------------------- [ 일러스트 네트워크] ---------------------------------------------------
    public void IllustratorInsertSender(int ilIdx, int ilNum, int ilPt, int ireceive, int irelic)
    {
        // Inserts an illustration entry with every field sent as text; i_point is always "0"
        // whatever ilPt holds.
        NetworkBase newNetWork = NetworkBase.create(IllustratorInsertRecv, this);

        JSONObject sendObj = new JSONObject();

        sendObj.Add("CMDG", "illustrator");
        sendObj.Add("CMD", "IlluInsert");
        sendObj.Add("i_idx", ilIdx.ToString ());
        sendObj.Add("i_num", ilNum.ToString ());
        sendObj.Add("i_point", "0");
        sendObj.Add("i_receive", ireceive.ToString ());
        sendObj.Add("i_relic", irelic.ToString ());
        InsertCount++;
        newNetWork.SendData(sendObj);
    }
    private void IllustratorInsertRecv(JSONObject obj)
    {
        RecvLog(System.Reflection.MethodInfo.GetCurrentMethod().Name, obj);

        int m_iResult = (int)obj["result"].Number;

        if (m_iResult == 1)
        {
            RecvCnt(System.Reflection.MethodInfo.GetCurrentMethod().Name);
        }
        else
        {

        }
    }

    /// <summary>
    /// Same fields as the illustration insert, sent under IlluUpdate, with i_point again fixed at
    /// "0".
    /// </summary>
    public void IllustratorUpdateSender(int ilIdx, int ilNum, int ilPt, int ireceive, int irelic)
    {
        NetworkBase newNetWork = NetworkBase.create(IllustratorUpdateRecv, this);

        JSONObject sendObj = new JSONObject();

        sendObj.Add("CMDG", "illustrator");
        sendObj.Add("CMD", "IlluUpdate");
        sendObj.Add("i_idx", ilIdx.ToString ());
        sendObj.Add("i_num", ilNum.ToString ());
        sendObj.Add("i_point", "0");
        sendObj.Add("i_receive", ireceive.ToString ());
        sendObj.Add("i_relic", irelic.ToString ());
        InsertCount++;
        newNetWork.SendData(sendObj);
    }
    private void IllustratorUpdateRecv(JSONObject obj)
    {
        RecvLog(System.Reflection.MethodInfo.GetCurrentMethod().Name, obj);

        int m_iResult = (int)obj["result"].Number;

        if (m_iResult == 1)
        {
            RecvCnt(System.Reflection.MethodInfo.GetCurrentMethod().Name);
        }
        else
        {

        }
    }

    public void IllustratorDeleteSender(int ilIdx)
    {
        // The delete sends i_idx as a number, while the insert and update send it as text.
        NetworkBase newNetWork = NetworkBase.create(IllustratorDeleteRecv, this);

        JSONObject sendObj = new JSONObject();

        sendObj.Add("CMDG", "illustrator");
        sendObj.Add("CMD", "IlluDelete");
        sendObj.Add("i_idx", ilIdx);
        InsertCount++;
        newNetWork.SendData(sendObj);
    }
    private void IllustratorDeleteRecv(JSONObject obj)
    {
        RecvLog(System.Reflection.MethodInfo.GetCurrentMethod().Name, obj);
        int m_iResult = (int)obj["result"].Number;

        if (m_iResult == 1)
        {
            RecvCnt(System.Reflection.MethodInfo.GetCurrentMethod().Name);
        }
        else
        {

        }
    }

    public void IllustratorListSender()
    {
        // Requests the illustration list; the reply is handled by IllustratorListRecv.
        NetworkBase newNetWork = NetworkBase.create(IllustratorListRecv, this);

        JSONObject sendObj = new JSONObject();

        sendObj.Add("CMDG", "illustrator");
        sendObj.Add("CMD", "IlluList");
        InsertCount++;
        newNetWork.SendData(sendObj);
    }
}
