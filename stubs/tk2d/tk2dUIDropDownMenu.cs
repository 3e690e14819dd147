// Stand-in for 2D Toolkit's tk2dUIDropDownMenu (UI plug-in), with the game's public CollapseList: a list of items and the selected one shown in a text mesh; the list never opens.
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

    // Recorded only: nothing here ever opens the list.
#pragma warning disable CS0414
    [SerializeField]
    private bool m_Expanded;
#pragma warning restore CS0414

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
        m_Expanded = false;
    }

    private void ShowSelected()
    {
        if (selectedTextMesh != null && m_Index >= 0 && m_Index < ItemList.Count)
        {
            selectedTextMesh.text = ItemList[m_Index];
        }
    }
}
