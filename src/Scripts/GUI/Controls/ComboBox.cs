using System;
using UnityEngine;

namespace Talmevia.uGUI
{
    /// <summary>
    /// <para>Combo box of the menus: keeps its items and the selected one. Nothing is drawn.</para>
    /// </summary>
    public class ComboBox : MonoBehaviour
    {
        private ComboBoxItem[] m_akItems = new ComboBoxItem[0];
        private int m_nSelectedIndex;
        private bool m_bInteractable = true;

        /// <summary>
        /// <para>Called with the index of an item the player selects</para>
        /// </summary>
        public Action<int> OnSelectionChanged;

        public ComboBoxItem[] Items
        {
            get
            {
                return m_akItems;
            }
        }

        /// <summary>
        /// <para>The selected item. Setting it only shows another item: its OnSelect isn't run</para>
        /// </summary>
        public int SelectedIndex
        {
            get
            {
                return m_nSelectedIndex;
            }
            set
            {
                if (value >= 0 && value < m_akItems.Length)
                {
                    m_nSelectedIndex = value;
                }
            }
        }

        public bool Interactable
        {
            get
            {
                return m_bInteractable;
            }
            set
            {
                m_bInteractable = value;
            }
        }

        /// <summary>
        /// <para>Appends items: a ComboBoxItem, or a string as its caption</para>
        /// </summary>
        public void AddItems(params object[] akItems)
        {
            ComboBoxItem[] akNewItems = new ComboBoxItem[m_akItems.Length + akItems.Length];
            m_akItems.CopyTo(akNewItems, 0);

            for (int i = 0; i < akItems.Length; i++)
            {
                if (akItems[i] is ComboBoxItem)
                {
                    akNewItems[m_akItems.Length + i] = (ComboBoxItem)akItems[i];
                }
                else if (akItems[i] is string)
                {
                    akNewItems[m_akItems.Length + i] = new ComboBoxItem((string)akItems[i]);
                }
            }

            m_akItems = akNewItems;
        }

        public void ClearItems()
        {
            m_akItems = new ComboBoxItem[0];
            m_nSelectedIndex = 0;
        }

        /// <summary>
        /// <para>Selects an item as the player does: runs its OnSelect, then OnSelectionChanged when the selection changes</para>
        /// </summary>
        public void SelectItem(int nIndex)
        {
            if (nIndex < 0 || nIndex >= m_akItems.Length)
            {
                return;
            }

            bool bChanged = nIndex != m_nSelectedIndex;
            m_nSelectedIndex = nIndex;

            if (m_akItems[nIndex].OnSelect != null)
            {
                m_akItems[nIndex].OnSelect();
            }

            if (bChanged && OnSelectionChanged != null)
            {
                OnSelectionChanged(nIndex);
            }
        }

        /// <summary>
        /// <para>Closes the list of items; it is never open here, nothing being drawn</para>
        /// </summary>
        public void HideItems()
        {
        }
    }
}
