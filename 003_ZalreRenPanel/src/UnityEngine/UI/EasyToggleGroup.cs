/*
 * Keeps its own list of Toggles and makes one of them the only one turned on. Registering appends
 * the toggle with no duplicate check, and unregistering removes the first matching entry.
 * NotifyToggleOn sets isOn to false on every other registered toggle and sets it to true on the
 * given one when it is off. Because of this, a toggle that is not registered leaves every
 * registered toggle off.
 */
using Melvitor.UnityRex;
using System.Collections.Generic;
using UnityEngine;

namespace UnityEngine.UI
{
    public class EasyToggleGroup : ViewBehaviour
    {
        protected List<Toggle> m_Toggles = new List<Toggle>();

        public void RegisterToggle(Toggle toggle)
        {
            m_Toggles.Add(toggle);
        }


        public void UnregisterToggle(Toggle toggle)
        {
            m_Toggles.Remove(toggle);
        }


        public void NotifyToggleOn(Toggle toggle, bool sendCallback = true)
        {
            for (int i = 0; i < m_Toggles.Count; i++)
            {
                // Each assignment goes through Toggle.isOn, so each toggle that actually changes
                // raises its own change event.
                if (m_Toggles[i] != toggle)
                    m_Toggles[i].isOn = false;
                else if(!m_Toggles[i].isOn)
                    m_Toggles[i].isOn = true;
            }
        }
    }
}
