/*
 * Sound options popup. Awake finds and wires the buttons, sets PAUSE and fetches the MultiSprite
 * components. Start then picks each button's sprite from the user's saved flags, with index 0
 * meaning enabled and 1 meaning disabled. Each toggle flips its flag on GameManager's User and
 * swaps the sprite; the BGM toggle also calls BgmPlay. Closing sets START and timeScale to 1, then
 * destroys the popup.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
public class OptionUI : MonoBehaviour, IPointerClickHandler
{
    private Transform trans;
    private Button effectSound;
    private Button bgmSound;
    private Button close;

    private MultiSprite effectSoundImage;
    private MultiSprite bgmSoundImage;

    void Awake()
    {
        Init();
    }

    /// <summary>
    /// Depends on Init having already set effectSoundImage and bgmSoundImage in Awake.
    /// </summary>
    private void Start()
    {
        if (!Singleton<GameManager>.Instance.User.enableEffectSound)
            effectSound.image.sprite = effectSoundImage.sprites[1];
        else
            effectSound.image.sprite = effectSoundImage.sprites[0];

        if (!Singleton<GameManager>.Instance.User.enablebgmSound)
            bgmSound.image.sprite = bgmSoundImage.sprites[1];
        else
            bgmSound.image.sprite = bgmSoundImage.sprites[0];
    }

    private void OnEnable()
    {
        
    }

    private void Init()
    {
        trans = GetComponent<Transform>();
        effectSound = trans.Find("EFFECTSound").GetComponent<Button>();
        bgmSound    = trans.Find("BGMSound").GetComponent<Button>();
        close       = trans.Find("closeButton").GetComponent<Button>();

        effectSound.onClick.AddListener(() => { EffectSoundButton(); });
        bgmSound.onClick.AddListener(() => { BgmSoundButton(); });
        close.onClick.AddListener(() => { CloseButton(); });

        Singleton<GameManager>.Instance.playerState = PLAYER_STATE.PAUSE;
        // Each button must carry a MultiSprite with at least two sprites, since indexes 0 and 1
        // are read.
        effectSoundImage = effectSound.GetComponent<MultiSprite>();
        bgmSoundImage    = bgmSound.GetComponent<MultiSprite>();
        
    }

    /// <summary>
    /// Clicks on the panel outside its buttons close it.
    /// </summary>
    public void OnPointerClick(PointerEventData eventData)
    {
        CloseButton();
    }

    void CloseButton()
    {
        Singleton<GameManager>.Instance.playerState = PLAYER_STATE.START;
        Time.timeScale = 1;
        Destroy(gameObject);
    }

    void EffectSoundButton()
    {
        if(!Singleton<GameManager>.Instance.User.enableEffectSound)
        {
            Singleton<GameManager>.Instance.User.enableEffectSound = true;
            effectSound.image.sprite = effectSoundImage.sprites[0];
        }
        else
        {
            Singleton<GameManager>.Instance.User.enableEffectSound = false;
            effectSound.image.sprite = effectSoundImage.sprites[1];
        }
            
    }

    /// <summary>
    /// In both branches, BgmPlay is called with the same clip only after the flag has changed.
    /// </summary>
    void BgmSoundButton()
    {
        if (!Singleton<GameManager>.Instance.User.enablebgmSound)
        {
            Singleton<GameManager>.Instance.User.enablebgmSound = true;
            Singleton<SoundManager>.Instance.BgmPlay("bgm_01");
            bgmSound.image.sprite = bgmSoundImage.sprites[0];
        }            
        else
        {
            Singleton<GameManager>.Instance.User.enablebgmSound = false;
            Singleton<SoundManager>.Instance.BgmPlay("bgm_01");
            bgmSound.image.sprite = bgmSoundImage.sprites[1];
        }
    }
}
