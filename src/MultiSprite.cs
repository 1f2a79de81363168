using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Swaps the sprite of an Image among a fixed array by index.
/// </summary>
public class MultiSprite : MonoBehaviour
{
    private Image multiImage;

    /// <summary>
    /// 변경할 스프라이트 담는 배열
    /// </summary>
    public Sprite[] sprites;
  
    void Awake()
    {
        
    }

    void Start()
    {
     
    }

    /// <summary>
    /// Resets to sprites[0] on every enable, so the array needs at least one entry before the
    /// object is enabled.
    /// </summary>
    void OnEnable()
    {
        multiImage = GetComponent<Image>();
        multiImage.sprite = sprites[0];
    }

    /// <summary>
    /// Image이미지와 sprites 배열을 초기화한다.
    /// </summary>
    /// <param name="im">초기화 할 Image</param>
    /// <param name="arrSp">초기화 할 sprites배열</param>
    public void ImageSetting(Image im, Sprite[] arrSp)
    {
        // Replaces both the target Image and the array; OnEnable will fetch the component's own
        // Image again.
        multiImage = im;
        sprites = arrSp;
    }

    /// <summary>
    /// 입력한 숫자로 스프라이틀 변경한다.
    /// </summary>
    /// <param name="num">설정할 스프라이트 번호</param>
    public void ChangeSprite(int num)
    {
        // num must be within 0..sprites.Length-1 or the array index throws.
        multiImage.sprite = sprites[num];
    }

    /// <summary>
    /// 스프라이틀 변경
    /// </summary>
    /// <param name="im">사용할 Image</param>
    /// <param name="sp">사용할 Sprite배열</param>
    /// <param name="num">설정할 숫자</param>
    public void ChangeSprite2(Image im, Sprite[] sp, int num)
    {
        // Uses only its arguments and never touches this component's fields.
        im.sprite = sp[num];
    }
}
