/*
 * Runs a server and two clients in one process to check entity syncing. The tests cover creation,
 * updates, removal and destruction reaching clients, and values set by one client's handler
 * reaching the others through the server. They also cover predictions rolling back unless
 * confirmed, and resends until a frame is acknowledged. LinkSyncLogic is the wire on both sides:
 * it collects a sync session into per-entity item lists and hands them on when the session ends.
 * Server lists go to each client's HandleDataDownload, and client lists are applied to server
 * entities with BatchSetValue.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Threading;
using Melvitor.EntitySystem;
using Melvitor.EntitySystem.Client;
using Melvitor.EntitySystem.Dispatching;
using Melvitor.EntitySystem.Networking;
using Melvitor.Networking;
using Xunit;

namespace Tests.EntitySystem
{
    /// <summary>The server simulates every entity.</summary>
    public class ServerEntity : NetworkEntity
    {
        /// <summary>
        /// Both members answer true for every entity and component, so the server treats all values
        /// as its own to handle.
        /// </summary>
        public override bool IsLocalUserHandled => true;
        public override bool GetIsLocalUserHandled(EntityComponent component) => true;
    }

    public class ServerManager : NetworkEntityManager<ServerEntity>
    {
        public ServerManager(NetworkEntityModel model) : base(model) { }
        /// <summary>
        /// The local clock; SyncRig passes it to clients with each download.
        /// </summary>
        public override DateTime GlobalUtcNow => DateTime.UtcNow;
    }

    static class GameComponents
    {
        /// <summary>Same synced components, same order, on both sides: the owner moves, the server decides health.</summary>
        public static void AddTo(EntityModel model)
        {
            // Items carry component.Index, so the indexes match only if both models add these
            // components in the same order. Position is sent per frame and set by its handler;
            // Health is sent per event, set by the server, predictable on clients, and can be
            // rolled back.
            model.AddComponent(new SyncedComponent<Position>(ValueSyncModes.Frame, ValueHandleModes.Handler));
            model.AddComponent(new SyncedComponent<Health>(ValueSyncModes.Event, ValueHandleModes.Server, ValuePredictModes.Predictable, canRollBack: true));
        }
    }

    public class ServerModel : NetworkEntityModel
    {
        public ServerModel(FrameDispatcherTypes dispatcher)
        {
            FrameDispatcherType = dispatcher;
            GameComponents.AddTo(this);
            AddComponent(new LocalEntityComponent<SimulationHandler>());
        }
    }

    public class GameClientModel : ClientEntityModel
    {
        public GameClientModel()
        {
            FrameDispatcherType = FrameDispatcherTypes.UdpPerDeliveryMethod;
            // A rollback span of 1 ms; the rollback test sleeps 20 ms so that unconfirmed
            // predictions are past it.
            ValueRollBackTimeSpan = TimeSpan.FromMilliseconds(1);
            GameComponents.AddTo(this);
        }
    }

    /// <summary>Values a client uploaded, sent by its user entity on the server.</summary>
    class UploadContext : ValueContext
    {
        readonly long _sender;
        public UploadContext(long sender) : base(SetValueIntent.Upload) { _sender = sender; }
        /// <summary>
        /// The uploading client's user entity on the server, used as the sender of the uploaded
        /// values.
        /// </summary>
        public override long SenderEntityId => _sender;
    }

    /// <summary>
    /// The in-process wire: turns each sync session into one list of EntityDataItem per entity
    /// (values copied, as bytes would be) and hands the lists to the other side when the session ends.
    /// </summary>
    class LinkSyncLogic : EntitySyncLogic
    {
        public delegate void Deliver(NetworkEntity target, long entityId, List<EntityDataItem> items, long senderId, long frameVersion);

        readonly Deliver _deliver;
        readonly bool _uploadOnly;
        readonly Dictionary<long, List<EntityDataItem>> _packet = new Dictionary<long, List<EntityDataItem>>();
        NetworkEntity _target;
        long _senderId;
        long _frameVersion;

        public LinkSyncLogic(Deliver deliver, bool uploadOnly)
        {
            _deliver = deliver;
            _uploadOnly = uploadOnly;
        }

        /// <summary>
        /// A handle to object.MemberwiseClone, which gives the receiver a shallow copy of each
        /// value so the two sides never hold the same object.
        /// </summary>
        static readonly MethodInfo Clone = typeof(object).GetMethod("MemberwiseClone", BindingFlags.Instance | BindingFlags.NonPublic);

        /// <summary>
        /// Returns the item list for an entity and creates it on first use; even an empty list
        /// makes the entity part of the packet.
        /// </summary>
        List<EntityDataItem> Items(long entityId)
        {
            if (!_packet.TryGetValue(entityId, out var items))
                _packet[entityId] = items = new List<EntityDataItem>();
            return items;
        }

        protected override void BeginFrame() { }
        protected override void EndFrame() { }

        protected override void BeginSync(long senderId, NetworkDeliveryMethods method, int channel, long frameVersion, NetworkEntity targetUserEntity)
        {
            // Delivers whatever the previous session left before the new sender, frame and target
            // replace the fields.
            EndSync();
            _senderId = senderId;
            _frameVersion = frameVersion;
            _target = targetUserEntity;
        }

        /// <summary>
        /// A created entity gets an empty list so the receiver hears of it even without values;
        /// upload-only sides send neither creation nor destruction.
        /// </summary>
        protected override void CreateEntity(NetworkEntity entity)
        {
            if (!_uploadOnly)
                Items(entity.Id);
        }

        protected override void DestroyEntity(NetworkEntity entity)
        {
            if (!_uploadOnly)
                Items(entity.Id).Add(new EntityDataItem { Index = IndexCode_EntityDestroy });
        }

        protected override void UpdateEntity(NetworkEntity entity, EntityComponent component, object value)
        {
            // A null value is passed on as a null item value; any other value is sent as a copy.
            Items(entity.Id).Add(new EntityDataItem { Index = component.Index, Value = value == null ? null : Clone.Invoke(value, null) });
        }

        protected override void UpdateEntity(NetworkEntity entity, IEnumerable<EntityComponent> components)
        {
            foreach (var component in components)
                UpdateEntity(entity, component, entity.GetValue(component));
        }

        protected override void EndSync()
        {
            // Every entity list goes out with the session's target, sender and frame version, and
            // the packet is then cleared for the next session.
            foreach (var pair in _packet.ToList())
                _deliver(_target, pair.Key, pair.Value, _senderId, _frameVersion);
            _packet.Clear();
        }
    }

    /// <summary>A server and two clients, alice and bob, joined in-process.</summary>
    class SyncRig
    {
        public readonly ServerManager Server;
        public readonly ClientEntityManager<ClientEntity> Alice;
        public readonly ClientEntityManager<ClientEntity> Bob;
        public readonly Entity AliceUser;
        public readonly Entity BobUser;
        public readonly List<(string client, long frameVersion, EntitySyncState state)> Downloads = new List<(string, long, EntitySyncState)>();

        public SyncRig(FrameDispatcherTypes serverDispatcher = FrameDispatcherTypes.AllReliable)
        {
            Server = new ServerManager(new ServerModel(serverDispatcher));
            Server.AddLogic(new LinkSyncLogic(ToClients, false));
            Server.Start();
            // One user entity per connected client, holding the queue of what it still has to get.
            AliceUser = Server.CreateEntity();
            AliceUser.SetValue(new UserSequenceQueue());
            BobUser = Server.CreateEntity();
            BobUser.SetValue(new UserSequenceQueue());

            Alice = StartClient("alice", AliceUser.Id);
            Bob = StartClient("bob", BobUser.Id);
        }

        ClientEntityManager<ClientEntity> StartClient(string userId, long userEntityId)
        {
            var client = new ClientEntityManager<ClientEntity>(new GameClientModel()) { LocalUserId = userId };
            // A client upload goes straight to the server entity with BatchSetValue, named as
            // coming from this client's user entity; an entity id the server does not know is
            // skipped.
            client.AddLogic(new LinkSyncLogic((target, entityId, items, senderId, frameVersion) =>
                Server.GetEntity(entityId)?.BatchSetValue(items, new UploadContext(userEntityId)), true));
            client.Start();
            return client;
        }

        void ToClients(NetworkEntity target, long entityId, List<EntityDataItem> items, long senderId, long frameVersion)
        {
            // A null target is a broadcast to both clients; otherwise only the client whose user
            // entity is the target gets the items. A client field that is still null while the rig
            // is being built is skipped.
            foreach (var (name, user, client) in new[] { ("alice", AliceUser, Alice), ("bob", BobUser, Bob) })
            {
                if (client == null || (target != null && target.Id != user.Id))
                    continue;
                var state = client.HandleDataDownload(entityId, items, Server.GlobalUtcNow, senderId, frameVersion);
                Downloads.Add((name, frameVersion, state));
            }
        }

        public void Frame()
        {
            // The server runs first, so clients get its downloads within the same frame; client
            // uploads land on server entities and are passed on in the server's next frame.
            Server.UpdateFrame();
            Alice.UpdateFrame();
            Bob.UpdateFrame();
        }
    }

    public class NetworkSyncTests
    {
        [Fact]
        public void ServerEntitiesAndValuesReachEveryClientUntilDestroyed()
        {
            var rig = new SyncRig();
            var ship = rig.Server.CreateEntity();
            ship.SetValue(new Health { Value = 10 });
            ship.SetValue(new Position { X = 3 });
            rig.Frame();

            foreach (var client in new[] { rig.Alice, rig.Bob })
            {
                var copy = client.GetEntity(ship.Id);
                Assert.Equal(10, copy.GetValue<Health>().Value);
                Assert.Equal(3, copy.GetValue<Position>().X);
                // Each client holds its own copy of a value, not the server's object.
                Assert.NotSame(ship.GetValue<Health>(), copy.GetValue<Health>());
            }

            ship.SetValue(new Health { Value = 8 });
            ship.RemoveValue<Position>();
            rig.Frame();
            Assert.Equal(8, rig.Bob.GetEntity(ship.Id).GetValue<Health>().Value);
            Assert.False(rig.Bob.GetEntity(ship.Id).ContainsValue<Position>());

            ship.Destroy();
            rig.Frame();
            Assert.Null(rig.Alice.GetEntity(ship.Id));
            Assert.Null(rig.Bob.GetEntity(ship.Id));
            Assert.All(rig.Downloads, d => Assert.Equal(EntitySyncState.Success, d.state));
        }

        [Fact]
        public void OwnerMovesReachOtherClientsNotTheOwnerAndOthersCannotMove()
        {
            var rig = new SyncRig();
            var ship = rig.Server.CreateEntity();
            ship.SetValue(new Position { X = 1 });
            rig.Frame();
            var aliceShip = (ClientEntity)rig.Alice.GetEntity(ship.Id);
            var bobShip = (ClientEntity)rig.Bob.GetEntity(ship.Id);
            // Both clients name alice as the ship's handler, so only alice's client may set its
            // Position; bob's attempt returns false and shows up once in refused.
            aliceShip.SetSimulationHandler("alice", ValuePredictModes.NotPredictable);
            bobShip.SetSimulationHandler("alice", ValuePredictModes.NotPredictable);
            var refused = new List<string>();
            rig.Bob.LocalValueUnhandled += (entity, component, context, mode, value, oldValue) => refused.Add(component.ValueType.Name);

            Assert.False(bobShip.SetValue(rig.Bob.GetComponent(typeof(Position)), new Position { X = 99 }));
            Assert.True(aliceShip.SetValue(rig.Alice.GetComponent(typeof(Position)), new Position { X = 5 }));
            rig.Downloads.Clear();
            rig.Frame(); // alice uploads
            rig.Frame(); // the server passes it on

            Assert.Equal(5, ship.GetValue<Position>().X);
            Assert.Equal(5, bobShip.GetValue<Position>().X);
            Assert.Equal(new[] { "Position" }, refused);
            // Only bob gets the passed-on value, because alice already has it.
            Assert.Equal(new[] { "bob" }, rig.Downloads.Select(d => d.client));
        }

        [Fact]
        public void UnconfirmedPredictionIsRolledBackAndAConfirmedOneStays()
        {
            var rig = new SyncRig();
            var ship = rig.Server.CreateEntity();
            ship.SetValue(new Health { Value = 10 });
            var rock = rig.Server.CreateEntity();
            rig.Frame();
            var aliceShip = (ClientEntity)rig.Alice.GetEntity(ship.Id);
            var aliceRock = (ClientEntity)rig.Alice.GetEntity(rock.Id);

            // Health is predictable, so the client sets it at once: 3 differs from the server's
            // 10, and rock had no Health on the server.
            aliceShip.SetValue(new Health { Value = 3 });
            aliceRock.SetValue(new Health { Value = 1 });
            Assert.Equal(3, aliceShip.GetValue<Health>().Value);
            // Sleeping past the 1 ms span lets the next frame find both predictions unconfirmed:
            // ship goes back to 10, rock loses Health, and no PredictRollBack marker remains.
            Thread.Sleep(20);
            rig.Frame();
            Assert.Equal(10, aliceShip.GetValue<Health>().Value);
            Assert.False(aliceRock.ContainsValue<Health>());
            Assert.False(aliceShip.ContainsValue<PredictRollBack>());
            Assert.Equal(10, ship.GetValue<Health>().Value);

            aliceShip.SetValue(new Health { Value = 4 });
            // The server sets the same 4, so its download confirms the prediction, and the value
            // stays after the span has passed.
            ship.SetValue(new Health { Value = 4 });
            rig.Frame();
            Thread.Sleep(20);
            rig.Frame();
            Assert.Equal(4, aliceShip.GetValue<Health>().Value);
            Assert.False(aliceShip.ContainsValue<PredictRollBack>());
        }

        [Fact]
        public void PerEntityDispatcherResendsUntilAcknowledgedAndClientsIgnoreOldFrames()
        {
            var rig = new SyncRig(FrameDispatcherTypes.UdpPerEntity);
            var ship = rig.Server.CreateEntity();
            ship.SetValue(new Position { X = 2 });
            // The frame version at the time Position was set; the per-entity dispatcher sends the
            // ship's state under it.
            var version = rig.Server.FrameVersion;
            rig.Downloads.Clear();

            rig.Frame();
            rig.Frame();
            rig.Server.MarkFrameReceived(rig.AliceUser.Id, ship.Id, version);
            rig.Frame();

            Assert.Equal(2, rig.Alice.GetEntity(ship.Id).GetValue<Position>().X);
            // In frame one both clients get Success, and in frame two the resends come as an old
            // version to both. After alice acknowledges, frame three resends only to bob.
            // Downloads with frame version 0 are left out of the comparison.
            Assert.Equal(new[]
            {
                ("alice", version, EntitySyncState.Success), ("bob", version, EntitySyncState.Success),
                ("alice", version, EntitySyncState.OldSequenceVersion), ("bob", version, EntitySyncState.OldSequenceVersion),
                ("bob", version, EntitySyncState.OldSequenceVersion),
            }, rig.Downloads.Where(d => d.frameVersion != 0));
        }
    }
}
