/*
 * Abstract base with a protected constructor; only subclasses create instances.
 */
using ZalreRen.Models.CoreModels;

namespace ZalreRen.Models.QuestModels
{
	public abstract class QuestExInfo
  {
    protected QuestExInfo() { }
  }
}
