/*
 * A Toggle used as a dropdown entry that lazily fetches the shared DataManager from the global
 * mapper. Its selection handling is the base Toggle's.
 */
using Melvitor.Rex.Mapping;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class RefineDropdownItemCell : Toggle
{
    private DataManager _data;
    public DataManager Data
    {
        get
        {
            if (_data == null)
            {
                _data = RexMapper.Global.Get<DataManager>();
            }
            return _data;
        }
    }
    public override void OnSelect(BaseEventData eventData)
    {
        base.OnSelect(eventData);
    }
}
