/*
 * Dialog node that names a quest and an NPC by string and looks both up in the shared data
 * storage, as a QuestInfo and a CharacterInfo.
 */
using ZalreRen.Models.CoreModels;
using ZalreRen.Models.QuestModels;
namespace ZalreRen.Models.ViewModels
{
    public partial class DialogQuestTalkToNpc : DialogBase
    {
        public DialogInfo Info;
        public DialogBase Next;
        public string Quest;
        public string Npc;

        public QuestInfo GetQuestObject()
        {
            // The as cast returns null, rather than throwing, when the stored object is not a
            // QuestInfo.
            return (Melvitor.DataStorage.GetObject(Quest, typeof(QuestInfo)) as QuestInfo);
        }
        public CharacterInfo GetNpcObject()
        {
            // The same lookup for Npc, which returns null when the object found is not a
            // CharacterInfo.
            return (Melvitor.DataStorage.GetObject(Npc, typeof(CharacterInfo)) as CharacterInfo);
        }
    }
}
