/*
 * Clones a node whose only field is the Shop string, into the given target or a new one.
 */
namespace ZalreRen.Models.ViewModels
{
	public partial class DialogSectShop
	{
		public static object CloneDialogSectShop(object source, object target, bool autoNew)
		{
			if (source == null)
			{
				if (autoNew)
				{
					return new DialogSectShop();
				}
				else
				{
					return null;
				}
			}
			else
			{
				DialogSectShop __Source = (DialogSectShop)source;
				DialogSectShop __Target = target != null ? (DialogSectShop)target : new DialogSectShop();


				// Strings are immutable, so copying the reference is enough.
				__Target.Shop = __Source.Shop;


				return __Target;
			}
		}
	}
}
