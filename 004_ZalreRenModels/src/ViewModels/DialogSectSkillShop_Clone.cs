/*
 * Clones a node whose only field is the Shop string, into the given target or a new one.
 */
namespace ZalreRen.Models.ViewModels
{
	public partial class DialogSectSkillShop
	{
		public static object CloneDialogSectSkillShop(object source, object target, bool autoNew)
		{
			if (source == null)
			{
				if (autoNew)
				{
					// With no source, autoNew true returns a blank node and autoNew false returns
					// null.
					return new DialogSectSkillShop();
				}
				else
				{
					return null;
				}
			}
			else
			{
				DialogSectSkillShop __Source = (DialogSectSkillShop)source;
				DialogSectSkillShop __Target = target != null ? (DialogSectSkillShop)target : new DialogSectSkillShop();


				__Target.Shop = __Source.Shop;


				return __Target;
			}
		}
	}
}
