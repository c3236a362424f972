/*
 * From its second enable on, it shows the panel at full alpha, looks up the special aurora and its
 * level row, then waits and fades the panel by one alpha unit per second before deactivating
 * itself.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using Boomlagoon.JSON;

public class OoraSpecialActive : MonoBehaviour {

    [SerializeField]
    UIPanel uPanel;
    [SerializeField]
    int SpecialAuroraIdx;

    [SerializeField]
    bool first;

    void OnEnable()
    {
        if (first)
        {
            uPanel.alpha = 1.0f;
            JSONObject _spaurora = SpecialAurora.GetSpecialAurora(SpecialAuroraIdx);
            CsvRowAurora.Csv_Aurora _aurora = CsvRowAurora.GetRowLevelAurora(int.Parse(_spaurora["a_idx"].Str), int.Parse(_spaurora["a_level"].Str));

            StartCoroutine( Off() );
        }
        first = true;

        
    }
    
    IEnumerator Off()
    {
        // The delay scales with Time.timeScale: 1 at scale 1, 2 at scale 2.
        yield return new WaitForSeconds(1 * Time.timeScale);

        while ( uPanel.alpha > 0 )
        {
            uPanel.alpha -= Time.deltaTime;	
            yield return 0;
        }
        NGUITools.SetActive( gameObject, false );
    }
}
