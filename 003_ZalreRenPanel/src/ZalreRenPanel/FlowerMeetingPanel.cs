/*
 * Lists the flower characters of one city in a fixed set of FlowerMeetingItem slots. Open looks up
 * the city by OpenParam.CityKey and closes if the city is not found. Character and city update
 * events refill the slots from the stored city.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Melvitor;
using Melvitor.Rex;
using ZalreRen.Models.CoreModels;
using ZalreRen.Models.CityModel;
using Melvitor.UnityRex;
namespace ZalreRenPanel
{
    public class FlowerMeetingPanel : BasePanel
    {
        public static string Name = "Panel_FlowerMeeting";

        [Header("FlowerMeetingPanel")]
        public FlowerMeetingItem[] meetingItems;

        public Button ShopBtn;

        PlayerCityItem currCityItem;

        public override void AddListeners()
        {
            base.AddListeners();
            Listeners += Rexes.CharacterUpdate.AsRexListener<ActionArgument<List<PlayerCharacterItem>>>().Subscribe((o) =>
            {
                UpdateInfo();
            });

            Listeners += Rexes.CityUpdate.AsRexListener<ActionArgument<Future<EmptyResult>>>().Subscribe((o) => {
                UpdateInfo();
            });
        }

        public override void Open(OpenParam openParam = null)
        {
            base.Open(openParam);
            string cityId = openParam?.CityKey;
            PlayerCityItem cItem = Data.GetCityData(cityId);
            if (cItem==null)
            {
                Close();
                return;
            }

            // Stored for the event handlers, which rebuild from this city rather than from a new
            // lookup.
            currCityItem = cItem;

            UpdateInfo();
        }


        public override void Close()
        {
            base.Close();
        }

        void UpdateInfo()
        {
            var tradeItems = Data.GetPlayerCharacters(currCityItem.FlowerCharacters, true);
            // Fills the slots in order and clears the rest with null; for example, 3 slots and 2
            // characters leave slot 2 empty.
            for (int i = 0; i < meetingItems.Length; i++)
            {
                if (i < tradeItems.Count)
                {
                    meetingItems[i].SetData(tradeItems[i]);
                }
                else meetingItems[i].SetData(null);
            }
        }

    }
}
