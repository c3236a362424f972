/*
 * Tracks which bosses the player has collected, grouped into map buckets whose start values are
 * built by BossCollectionExp. BossCollectionExp must run first, because BossCollectionKey turns a
 * map position into the start of its bucket, and the update, state, star and percent lookups all
 * go through it. bossCollectionList holds one object per bucket with map_idx and the string flags
 * map_num0 to map_num4, where 1 means collected. BossCollectionUpdate sets a flag or adds a bucket
 * object, reports it through NetworkManager and refreshes sword damage.
 */
using UnityEngine;
using Boomlagoon.JSON;
using System.Collections.Generic;

public static class MonsterClass
{
	public static JSONArray bossCollectionList = new JSONArray();
    public static int getNmbsClctn = 0;
    public static int getDgNmbsClctn = 0;
    /// <summary>
    /// Bucket starts 0, 1, 2, 4, 7, 12, 21, 36, 60, 101, 169 and 284 once BossCollectionExp has
    /// run.
    /// </summary>
    public static List<int> bc_expMapRot = new List<int>();
    /// <summary>
    /// Matches mp_rot directly against map_idx; true when that entry's flag map_num{mp_num} is "1".
    /// </summary>
    public static bool BossCollection(int mp_rot, int mp_num)
    {
        for (int i = 0; i < bossCollectionList.Length; i++)
        {
            int map_rot = int.Parse(bossCollectionList[i].Obj["map_idx"].Str);
            if (map_rot == mp_rot)
            {
                int _state = int.Parse(bossCollectionList[i].Obj["map_num" + mp_num].Str);
                if (_state == 1)
                    return true;
            }
        }
        return false;
    }
    public static void BossCollectionUpdate(int mp_rot, int mp_num)
    {
        // Nothing happens when the flag is already set.
        bool _state = BossCollectionState(mp_rot, mp_num);
        if (_state) { }else
        {
            // mp_rot 역추출 해야한다
            int _mrot = BossCollectionKey(mp_rot);
            // A position past the last bucket start, or a call made before BossCollectionExp has
            // run, gives -1 and changes nothing.
            if(_mrot == -1)
            { return; }
            bool newMap = false;
            if (bossCollectionList.Length == 0) { newMap = true; }
            else
            {
                // newMap ends true only when no entry has this bucket, because a match sets it
                // false and breaks.
                for (int i = 0; i < bossCollectionList.Length; i++)
                {
                    int map_rot = int.Parse(bossCollectionList[i].Obj["map_idx"].Str);
                    if (map_rot == _mrot)
                    {
                        GameDatabase.sb.Remove(0, GameDatabase.sb.Length); string n_key = GameDatabase.sb.Append("map_num").Append(mp_num).ToString();
                        bossCollectionList[i].Obj[n_key] = "1";
                        NetworkManager.Instance.BossCollectionUpdate(bossCollectionList[i].Obj);
                        newMap = false;
                        break;
                    }
                    else { newMap = true; }
                }
            }

            if (newMap)
            {
                // A new bucket object gets all five flags, with only map_num{mp_num} set to 1.
                JSONObject new_obj = new JSONObject();
                new_obj.Add("map_idx", _mrot.ToString());
                for (int i = 0; i < 5; i++)
                {
                    GameDatabase.sb.Remove(0, GameDatabase.sb.Length); string n_key = GameDatabase.sb.Append("map_num").Append(i).ToString();
                    if (mp_num == i)
                    {
                        new_obj.Add(n_key, "1");
                    }else { new_obj.Add(n_key, "0"); }
                }
                bossCollectionList.Add(new_obj);
                // Rebuilds the list in bucket order by keying entries on map_idx. Entries whose
                // map_idx is not a bucket start are left out, and two entries with the same
                // map_idx would make Dictionary.Add throw.
                Dictionary<string, JSONObject> ddic = new Dictionary<string, JSONObject>();
                
                for (int i = 0; i < bossCollectionList.Length; i++)
                {
                    int map_rot = int.Parse(bossCollectionList[i].Obj["map_idx"].Str);
                    ddic.Add(map_rot.ToString(),bossCollectionList[i].Obj);
                }
                JSONArray arr = new JSONArray();
                for (int i = 0; i < bc_expMapRot.Count; i++)
                {
                    int bc_idx = bc_expMapRot[i];
                    if (ddic.ContainsKey(bc_idx.ToString()))
                    {
                        string idx = ddic[bc_idx.ToString()]["map_idx"].Str;
                        if (bc_idx.ToString() == idx)
                        {
                            arr.Add( ddic[idx]); ddic.Remove(bc_idx.ToString());
                        }
                    }
                }
                bossCollectionList = arr;
				// 수집정보에 저장.
				NetworkManager.Instance.BossCollectionInsert(new_obj);
            }
            // Runs for both an updated bucket and a new one, but not when the flag was already
            // set.
            GameDatabase.GetInstance().gInfoValue.SettingSwordDamage(0);
        }
    }
    public static bool BossCollectionState(int mp_rot, int mp_num)
    {
        // Unlike BossCollection, this matches on the bucket start, so every position within a
        // bucket reads the same flag. An mp_num outside 0 to 4 leaves the result false.
        int _mrot = BossCollectionKey(mp_rot);
        if (_mrot == -1) { return false; }
        bool _state = false;
        for (int i = 0; i < bossCollectionList.Length; i++)
        {
            JSONObject _obj = bossCollectionList[i].Obj;
            int _indx = int.Parse(_obj["map_idx"].Str);
            if (_indx == _mrot)
            {
                for (int j = 0; j < 5; j++)
                {
                    if (j == mp_num)
                    {
                        int _tNum = int.Parse(_obj["map_num"+j].Str);
                        if (_tNum == 1)
                        { _state = true; break; }
                        else { _state = false; break; }
                    }
                }
            }
        }
        return _state;
    }

    /// <summary>
    /// With 12 bucket starts this is 11*5 = 55: five flags per bucket, with the last start not
    /// counted.
    /// </summary>
    public static int BossCollectionCount() { return (bc_expMapRot.Count - 1) * 5; }
    public static int BossMapRotGet(int idx) { return bc_expMapRot[idx]; }
    public static void BossCollectionExp()
    { float exponent = 0.5f;
        for (int i = 0; i < 12; i++)
        {
            // i=0 adds 0 without advancing x. Later entries use e^x from x=0.5 in steps of 0.515:
            // e^0.5 = 1.65 gives 1, e^1.015 = 2.76 gives 2, and the twelfth, e^5.65 = 284.3, gives
            // 284.
            int getBc = (int)Mathf.Exp(exponent);
            if (i == 0) { getBc = 0; }
            if(i>0)
            {
                bc_expMapRot.Add(getBc);
                exponent += 0.515f;
            }else { bc_expMapRot.Add(0); }
        }
    }
    public static int BossCollectionKey(int mp_rot)
    {
        // Returns the last bucket start not above mp_rot: 50 first meets 60 and returns 36, and 0
        // returns 0. An mp_rot of 284 or more returns -1, and a negative mp_rot reads index -1.
        for(int i=0;i<bc_expMapRot.Count;i++)
        {
            int bc_idx = bc_expMapRot[i];
            if (mp_rot < bc_idx)
            {
                return bc_expMapRot[i-1];
            }
        }
        return -1;
    }

    // 해금된 보스 맵 위치 반환
    // mp_rot = 현재 위치, mp_num = 보스마다 MAX 값 체크
    public static List<int> ClearCollectionRandom(int mp_rot, int mp_num)
    {
        List<int> _bosKeyList = new List<int>();
        List<int> r_bosKeyList = new List<int>();
        // Collects the bucket starts whose map_num{mp_num} flag is 1, then turns each into its
        // position in bc_expMapRot; a map_idx that is not a bucket start yields nothing.
        for (int j = 0; j < bossCollectionList.Length; j++)
        {
            GameDatabase.sb.Remove(0, GameDatabase.sb.Length); string _mKey = GameDatabase.sb.Append("map_num").Append(mp_num).ToString();
            int _mState = int.Parse(bossCollectionList[j].Obj[_mKey].Str);
            if (_mState == 1)
            {
                int _indx = int.Parse(bossCollectionList[j].Obj["map_idx"].Str);
                r_bosKeyList.Add(_indx);
            }
        }
        for(int i=0;i<r_bosKeyList.Count;i++)
        {
            for(int j=0;j<bc_expMapRot.Count;j++)
            {
                if(r_bosKeyList[i] == bc_expMapRot[j])
                {
                    _bosKeyList.Add(j);
                }
            }
        }

        return _bosKeyList;
    }

    public static int BossCollectionIdx(int bKey_rot)
    {
        // Gives the position of a bucket start in bc_expMapRot, or -1 for any other value.
        switch(bKey_rot)
        {
            case 0:
                return 0;
            case 1:
                return 1;
            case 2:
                return 2;
            case 4:
                return 3;
            case 7:
                return 4;
            case 12:
                return 5;
            case 21:
                return 6;
            case 36:
                return 7;
            case 60:
                return 8;
            case 101:
                return 9;
            case 169:
                return 10;
        }
        return -1;
    }
    public static int[] BossCollectionStar_Percent(int mp_rot, int mp_num)
    {
        int[] idx = new int[2];
        // Returns {bucket position, percent}, or null past the last bucket; 50 falls in bucket 36
        // and gives {7, 9}.
        int bKey_rot = BossCollectionKey(mp_rot);
        if (bKey_rot == -1) { return null; }
        switch (bKey_rot)
        {
            case 0:
                idx[0] = 0; idx[1] = 100;
                break;
            case 1:
                idx[0] = 1; idx[1] = 80;
                break;
            case 2:
                idx[0] = 2; idx[1] = 65;
                break;
            case 4:
                idx[0] = 3; idx[1] = 50;
                break;
            case 7:
                idx[0] = 4; idx[1] = 35;
                break;
            case 12:
                idx[0] = 5; idx[1] = 25;
                break;
            case 21:
                idx[0] = 6; idx[1] = 15;
                break;
            case 36:
                idx[0] = 7; idx[1] = 9;
                break;
            case 60:
                idx[0] = 8; idx[1] = 4;
                break;
            case 101:
                idx[0] = 9; idx[1] = 2;
                break;
            case 169:
                idx[0] = 10; idx[1] = 1;
                break;
            default:
                idx[0] = 0; idx[1] = 0; break;
        }
        return idx;
    }

    // 현재 rot 가 clear 됨, 못함 여부 반환
    public static int BossCollectionClearCheck(int mp_rot, int mp_num)
    {
        // Matches map_idx against mp_rot directly, with no bucketing; returns the stored flag, or
        // 0 when no entry matches.
        for (int i = 0; i < bossCollectionList.Length; i++)
        {

            int _indx = int.Parse(bossCollectionList[i].Obj["map_idx"].Str);
            if(_indx == mp_rot)
            {
                GameDatabase.sb.Remove(0, GameDatabase.sb.Length); string n_key = GameDatabase.sb.Append("map_num").Append(mp_num).ToString();
                return int.Parse(bossCollectionList[i].Obj[n_key].Str);
            }
        }
        return 0;
    }

}
