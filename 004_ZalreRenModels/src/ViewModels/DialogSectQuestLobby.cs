/*
 * Dialog node holding only a Sect string, which is looked up as a SectInfo in the shared data
 * storage.
 */
using ZalreRen.Models.SectModels;
namespace ZalreRen.Models.ViewModels
{
    public partial class DialogSectQuestLobby : DialogBase
    {
        public string Sect;

        public SectInfo GetSectObject()
        {
            return (Melvitor.DataStorage.GetObject(Sect, typeof(SectInfo)) as SectInfo);
        }

    }
}
