/*
 * On Awake, creates one child UI Image per sprite in icons, named icon0, icon1 and so on. The icon
 * field is left holding only the last one created.
 */
using UnityEngine;

public class IconPreview : MonoBehaviour
{
    public Sprite[]     icons;
    private GameObject  icon;
    private void Awake()
    {
        for (int i = 0; i < icons.Length; i++)
        {
            icon = new GameObject("icon" + i);
            icon.transform.SetParent(gameObject.transform);
            icon.AddComponent<RectTransform>();
            icon.AddComponent<UnityEngine.UI.Image>();
            icon.GetComponent<UnityEngine.UI.Image>().sprite = icons[i];
        }
    }

    private void Update()
    {
    }
}
