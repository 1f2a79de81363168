/*
 * Plays a one-shot sound chosen by the inspector-set item type when the object starts, then
 * schedules the object's own removal two seconds later.
 */
using UnityEngine;

public class Effect_Destroy : MonoBehaviour {
    public ITEM_TYPE itemType;

	// Use this for initialization
	void Start () {
        // BOMB and BLIND share one sound, as do STAR and TIME; an item type without a case plays
        // nothing but is still destroyed.
        switch (itemType)
        {
            case ITEM_TYPE.BALL:
                Singleton<SoundManager>.Instance.play(SoundManager.SoundID.SOUND_06);
                break;
            case ITEM_TYPE.BOMB:
                Singleton<SoundManager>.Instance.play(SoundManager.SoundID.SOUND_02);
                break;
            case ITEM_TYPE.BLIND:
                Singleton<SoundManager>.Instance.play(SoundManager.SoundID.SOUND_02);
                break;
            case ITEM_TYPE.STAR:
                Singleton<SoundManager>.Instance.play(SoundManager.SoundID.SOUND_01);
                break;
            case ITEM_TYPE.TIME:
                Singleton<SoundManager>.Instance.play(SoundManager.SoundID.SOUND_01);
                break;
            case ITEM_TYPE.SPEED:
                Singleton<SoundManager>.Instance.play(SoundManager.SoundID.SOUND_03);
                break;
            case ITEM_TYPE.EXPLODE:
                Singleton<SoundManager>.Instance.play(SoundManager.SoundID.SOUND_05);
                break;
        }

        // The delay is fixed, so the effect object lives for two seconds whichever sound played.
        Destroy(gameObject, 2f);
	}
}
