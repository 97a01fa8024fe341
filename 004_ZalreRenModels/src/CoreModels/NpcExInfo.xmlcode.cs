/*
 * Declares an empty abstract base type with no members, for other types to derive from.
 */
using Melvitor;
using Melvitor.Rex;
using ZalreRen.Models;
using ZalreRen.Models.CoreModels;


namespace ZalreRen.Models.CoreModels
{
	public abstract class NpcExInfo
	{
		protected NpcExInfo()
		{
		}
	}
}
