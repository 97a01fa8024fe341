/*
 * Pooled ValueContext with the Download intent that carries the latency and sender entity id of
 * one server packet. Get reuses a pooled instance, or creates one, and overwrites both fields.
 * Recycle pushes it back, so a context must not be used after it is recycled. The pool is a single
 * static stack.
 */
using System;
using Melvitor.Collections;

namespace Melvitor.EntitySystem.Client
{
    /// <summary>
    /// 下载数据
    /// </summary>
    class DownloadValueContext : ValueContext
    {
        static readonly System.Collections.Generic.Stack<DownloadValueContext> _pool = [];

        TimeSpan _latency;
        long _senderEntityId;

        public override TimeSpan Latency => _latency;

        public override long SenderEntityId => _senderEntityId;

        public DownloadValueContext()
            : base(SetValueIntent.Download)
        {

        }

        public static DownloadValueContext Get(TimeSpan latency, long senderEntityId)
        {
            var context = _pool.PopOrCreate(() => new DownloadValueContext());
            context._latency = latency;
            context._senderEntityId = senderEntityId;

            return context;
        }

        public static void Recycle(DownloadValueContext context)
        {
            _pool.Push(context);
        }
    }
}
