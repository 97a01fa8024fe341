/// <summary>
/// A text notice for Panel_MsgTips: TipMgr sends it through RexMapper.Global.Handle and
/// MsgTipsPanel, which provides the handler, queues strMsg for display.
/// </summary>
public class MsgTipsHandler
{
    public string strMsg;
}
