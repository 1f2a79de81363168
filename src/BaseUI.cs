/*
 * Keeps one static list of shown panels, shared by all subclasses, so Escape closes only the most
 * recently shown one. Show adds or removes entries without duplicates, and OnDestroy removes them.
 */
using System.Collections.Generic;
using UnityEngine;

public class BaseUI : MonoBehaviour
{
    protected static List<BaseUI> listBaseUI = new List<BaseUI>();

    void Start()
    {

    }


    protected virtual void Update()
    {
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            int count = listBaseUI.Count;

            // Every instance polls Escape in its own Update, but only the last entry acts, so one
            // press closes one panel.
            if (0 < count && this == listBaseUI[count - 1])
            {
                this.Close();
            }
        }
    }

    public virtual void OnDestroy()
    {
        int index = listBaseUI.FindIndex(data => data == this);

        if (0 <= index)
        {
            listBaseUI.RemoveAt(index);
        }
    }

    public virtual void Show(bool show)
    {
        gameObject.SetActive(show);
        int index = listBaseUI.FindIndex(data => data == this);

        if (show)
        {
            if (0 > index)
            {
                listBaseUI.Add(this);
            }
        }
        else
        {
            if (0 <= index)
            {
                listBaseUI.RemoveAt(index);
            }
        }
    }

    public virtual void Close()
    {

    }
}
