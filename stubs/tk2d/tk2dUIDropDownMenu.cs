// Stand-in for 2D Toolkit's tk2dUIDropDownMenu (UI plug-in), with the game's public CollapseList: a list of items and the selected one shown in a text mesh.
// A click on dropDownButton opens the list below it: one tappable item each, named by its text without spaces (e.g. "1920x1080"); a click on one selects it.
using System.Collections.Generic;
using UnityEngine;

public class tk2dUIDropDownMenu : MonoBehaviour
{
    public tk2dTextMesh selectedTextMesh;

    public tk2dUIItem dropDownButton;

    [SerializeField]
    private List<string> m_ItemList = new List<string>();

    [SerializeField]
    private int m_Index;

    private readonly List<GameObject> shownItems = new List<GameObject>();

    public event System.Action OnSelectedItemChange;

    public List<string> ItemList
    {
        get { return m_ItemList ?? (m_ItemList = new List<string>()); }
        set { m_ItemList = value ?? new List<string>(); }
    }

    public int Index
    {
        get { return m_Index; }
        set { m_Index = value; }
    }

    private void Start()
    {
        dropDownButton.OnClick += () =>
        {
            if (shownItems.Count > 0)
            {
                CollapseList();
            }
            else
            {
                ExpandList();
            }
        };
    }

    public void SetSelectedItem()
    {
        ShowSelected();
        OnSelectedItemChange?.Invoke();
    }

    public void UpdateList()
    {
        ShowSelected();
    }

    public void CollapseList()
    {
        foreach (GameObject item in shownItems)
        {
            Destroy(item);
        }
        shownItems.Clear();
    }

    private void ExpandList()
    {
        for (int i = 0; i < ItemList.Count; i++)
        {
            int index = i;
            GameObject go = new GameObject(ItemList[i].Replace(" ", ""));
            go.transform.parent = transform;
            go.transform.localPosition = new Vector3(0f, -0.4f * (i + 1), -0.5f);
            go.AddComponent<BoxCollider>().size = new Vector3(2f, 0.4f, 0.1f);
            go.AddComponent<tk2dTextMesh>().text = ItemList[i];
            go.AddComponent<tk2dUIItem>().OnClick += () =>
            {
                m_Index = index;
                SetSelectedItem();
                CollapseList();
            };
            shownItems.Add(go);
        }
    }

    private void ShowSelected()
    {
        if (selectedTextMesh != null && m_Index >= 0 && m_Index < ItemList.Count)
        {
            selectedTextMesh.text = ItemList[m_Index];
        }
    }
}
