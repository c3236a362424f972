/*
 * Drives a companion animation that copies the main player's running and otherwise attacks on a
 * timer. Awake caches the player's Animation from GameManager.gm, and OnEnable loads the attack
 * interval from the game database. Update then either mirrors the run, or counts down, plays an
 * attack, deals damage and refills the countdown.
 */
using UnityEngine;
using ScottGarland;

public class SpAurora4Active : MonoBehaviour {
    [SerializeField]
    bool magfingerbuy_state;

    [SerializeField]
    Animation animation_Player;

    Animation mPlayAni; // 플레이어애니

    [SerializeField]
    float auto_atk_time = 1.0f;
    [SerializeField]
    float auto_atk_time2 = 1.0f;
    [SerializeField]
    float sp = 1.5f;

    void Awake() {
        // This is read in Awake, so GameManager.gm must already exist when this component wakes.
        mPlayAni = GameManager.gm.animation_Player;
    }

    void OnEnable() {
        int itmStage1 = 0;

        if (GameManager.gm.gType == GameType.DayDungeon) itmStage1 = 1;

        // auto_atk_time is the live countdown and auto_atk_time2 is the interval it is refilled
        // from, so both start from the same database value.
        auto_atk_time = GameDatabase.GetInstance().gInfoValue.mAutoAttackSpd;
        auto_atk_time2 = GameDatabase.GetInstance().gInfoValue.mAutoAttackSpd;

        auto_atk_time = GameDatabase.GetInstance().gInfoValue.mAutoAttackSpd;
        auto_atk_time2 = GameDatabase.GetInstance().gInfoValue.mAutoAttackSpd;
    }
    // Update is called once per frame
    void Update() {
        // While the main player runs, the attack countdown is frozen. The copy starts P_run only
        // when it isn't already running, and it copies the player's speed so both clips stay in
        // step.
        if (mPlayAni.IsPlaying("P_run") == true) {
            if (!animation_Player.IsPlaying("P_run")) {
                animation_Player.Play("P_run");
                animation_Player["P_run"].speed = mPlayAni["P_run"].speed;
            }
        } else {

            // Example: with an interval of 1.0 at 60 frames per second, about 60 frames pass
            // before the countdown drops below zero.
            auto_atk_time -= Time.deltaTime;
            if (auto_atk_time < 0) {

                // The pause check gates both the clip and the damage, but the countdown is
                // refilled either way, so an attack that falls during a pause is skipped rather
                // than queued.
                if (!GameManager.gm.ActionPauseCheck()) {
                    if (!animation_Player.IsPlaying("P_attack1")) {
                        animation_Player.Play("P_attack1");
                        animation_Player["P_attack1"].speed = 1.5f;
                    }
                }
                if (!GameManager.gm.ActionPauseCheck()) {
                    BigInteger tAttackDamage = GameManager.gm.attack_cri_Dmg;
                    GameManager.gm.MonsterAttackDamage(tAttackDamage, "aurora4", false);
                }

                auto_atk_time = auto_atk_time2;
            } else {
                // Idle is forced only when the map isn't moving and no attack clip is still
                // playing, so an attack finishes before idle replaces it.
                if (!GameManager.gm.MapMove && !animation_Player.IsPlaying("P_attack1") && !animation_Player.IsPlaying("P_idle")) {
                    animation_Player.Play("P_idle");
                    animation_Player["P_idle"].speed = 1f;
                }
                   
            }
        }
    }
}
