/*
 * Declares an empty abstract base type meant only to be derived from.
 */
using Melvitor;
using System.Runtime.CompilerServices;

namespace ZalreRen.Models.EquipModels
{
	/// <summary>
	/// 装备额外信息，标记用
	/// </summary>
	public abstract class EquipExInfo
	{
		protected EquipExInfo()
		{

		}
	}
}
